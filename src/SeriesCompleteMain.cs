/*
 * Fills in a series-complete screen from master data, given a series id and a style from 0 to 2.
 * It sets the series title and a fixed avatar-type name for the style, and uses the equipment that
 * the style's hero slot names to show the new skill's name and thumbnail. It then puts each of the
 * series' collection thumbnails into the icon sprites in order. Any style outside 0 to 2 throws
 * MatchError.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LitJson;
using UnityEngine;

using Boo.Lang;

/// <summary>
/// シリーズコンプリート画面のメイン
/// </summary>
using Boo.Lang.PatternMatching;

[System.Serializable]
public class SeriesCompleteMain : MonoBehaviour
{
    /// <summary>
    /// シリーズのタイトルラベル
    /// </summary>
    public NMHLabel seriesTitle;
    
    /// <summary>
    /// アバタータイプのラベル（「アサシン」「ヒットマン」「グラップラー」）
    /// </summary>
    public NMHLabel avatarType;
    
    /// <summary>
    /// 新規能力名のラベル
    /// </summary>
    public NMHLabel specialSkillName;
    
    /// <summary>
    /// composition, einquadratの2回分のメッセージ受け取りがきます
    /// </summary>
    public UIMessageSender onClose;
    
    /// <summary>
    /// シリーズ内のアイテムのアイコン一覧
    /// </summary>
    public UISprite[] icons;

    /// <summary>
    /// 新規能力のスプライト
    /// </summary>
    public UISprite newSkill;
    
    /// <summary>
    /// アイコンの数. icons.Lengthでも同じですが、一応。
    /// </summary>
    protected static int ICON_MAX = 7;
    
    /// <summary>
    /// Starts icons as ICON_MAX empty slots; setSeries then fills them by collection position.
    /// </summary>
    public SeriesCompleteMain()
    {
        icons = new UISprite[ICON_MAX];
    }
    
    /// <summary>
    /// dataディレクトリ内のビルド済み情報から、シリーズIDのシリーズ情報を読み出し、
    /// 各種ラベル、アイコンを更新する。
    /// </summary>
    /// <param name="seriesId">
    /// シリーズID
    /// </param>
    /// <param name="style">
    /// スタイル（0=アサシン,1=ヒットマン,2=グラップラー）
    /// </param>
    public void setSeries(uint seriesId, int style)
    {
        CollectionSeriesMaster series = MasterDB.getCollectionSeriesMaster(seriesId);
        seriesTitle.text = MasterDBUtil.GetMasterTextJa((int)series.name_tmid);
        EquipMaster equip = null;
        // An invalid style throws here, after seriesTitle has already been updated and before any
        // equipment lookup.
        switch (style) {
        case 0:
            avatarType.text = "アサシン";
            break;
        case 1:
            avatarType.text = "ヒットマン";
            break;
        case 2:
            avatarType.text = "グラップラー";
            break;
        default:
            throw new MatchError(new StringBuilder("`style` failed to match `").Append(style).Append("`").ToString());
        }
        // Maps style 0, 1 and 2 to the equipment id of hero1, hero2 and hero3.
        switch (style) {
        case 0:
            equip = MasterDB.getEquipMaster(series.equip_master_id_hero1);
            break;
        case 1:
            equip = MasterDB.getEquipMaster(series.equip_master_id_hero2);
            break;
        case 2:
            equip = MasterDB.getEquipMaster(series.equip_master_id_hero3);
            break;
        default:
            throw new MatchError(new StringBuilder("`style` failed to match `").Append(style).Append("`").ToString());
        }
        // When the equipment lookup returns null, the skill name and sprite keep whatever they
        // showed before.
        if (null != equip) {
            specialSkillName.text = MasterDBUtil.GetMasterTextJa((int)equip.name_tmid);
            newSkill.SetSpriteImage(equip.thumb);
            newSkill.ShiftZ(-10);
        }
        IList thisResult = MasterDBUtil.GetCollectionsBySeriesID(seriesId);
        int index;
        CollectionMaster collect;
        // Pairs each position from 0 up to Count − 1 with the collection at that position, so the
        // third collection goes into icons[2]. Icons past the last collection keep their earlier
        // images.
        foreach (object[] o_184 in Boo.Lang.Builtins.zip(Boo.Lang.Builtins.range(thisResult.Count), thisResult)) {
            index = (int) o_184[0];
            collect = (CollectionMaster) o_184[1];
            icons[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(icons, (int)index)].SetSpriteImage(collect.thumb);
        }
    }
}
