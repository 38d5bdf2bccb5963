/*
 * Runs a PvP intro scene as a coroutine. It shows a loading mask, then loads and instantiates a
 * stage. It builds the two players' avatars and places each at its slot with a fixed yaw and
 * render layer. Each avatar starts an intro motion chosen by gender and style. Asset bundles are
 * loaded, polled once per frame until ready, and unloaded after use; once both avatars are posed,
 * the mask is hidden, the logo shown, and after scenePlayTime seconds the scene switches to
 * nextScene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SPvpIntro : NMHPVPTables
{
    public string bgprefab		= "Assets_3d/Model/Stage/STG0421";
    public string nextScene	= "s_pvp_fight";
    public AudioClip sound;
    public float scenePlayTime	= 2.0f;
    public GameObject logo;
    public Vector3[] positions	= {
        new Vector3( 0.10012f, 0.0f,  1.55337f ),
        new Vector3( 0.10012f, 0.0f, -0.446626f )
    };
    public float[] rotationY	= { 180.0f, 180.0f };
    public string[][] playMotionTable	= {
        new string[]{ "ken_intro", "ken_intro" },
        new string[]{ "gun_intro", "gun_intro" },
        new string[]{ "nage_intro", "nage_intro" }
    };
    public string[] layers	= { "1P", "2P" };
    /// <summary>
    /// Returns playMotionTable[style][gender] when gender is 0 or 1 and style is 0 to 2; for
    /// example, style 1 and gender 0 give "gun_intro". Any other value falls back to
    /// "mot_ready_idol".
    /// </summary>
    private string getPlayMotion( Gender gender, Style style )
    {
        if ((0 <= ((int)(gender))) 
                    && (((int)(gender)) < 2) 
                    && ((0 <= ((int)(style))) && (((int)(style)) < 3)))
        {
            string[][] table = playMotionTable;
            // The indices are already range-checked above, so NormalizeArrayIndex's negative-index
            // wrapping never applies here.
            string[] row = table[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(table, ((int)(style)))];
            return row[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(row, ((int)(gender)))];
        }
        return "mot_ready_idol";
    }

    public override void Start()
    {
        StartCoroutine(MainProg());
    }

    public IEnumerator MainProg()
    {
        // The logo stays hidden during loading and is re-enabled only after both avatars are
        // placed.
        if ((logo != null))
        {
            logo.SetActiveRecursively(false);
        }
        SystemProgram.GetCommonPanelUI().disable();
        CurrentUIData cui = CurrentUIData.Instance();
        UserData cud = UserData.Instance();
        FullNowLoadingMask fade = SystemProgram.GetCommonPanelUI().FullNowLoading;
        fade.show();
        int sid = PVPStageTable.Instance().setPvpStageIndex();
        ResourceLoader.LoadStageBundles(sid);
        // Polls once per frame until the stage bundles report ready.
        while (!ResourceLoader.IsStageBundlesReady(sid))
        {
            yield return null;
        }
        ResourceLoader.InstantiateStageMainAsset(sid);
        // The stage bundles are unloaded only after their main asset has been instantiated.
        ResourceLoader.UnloadStageBundles(sid);
        if ((sound != null))
        {
            AudioSource.PlayClipAtPoint(sound, Vector3.zero);
        }
        ResourceLoader.LoadCharWpnMotBundles();
        while (!ResourceLoader.IsCharWpnMotBundlesReady())
        {
            yield return null;
        }
        int i = 0;
        // There are two slots: index 0 takes the owner player's avatar and equipment, and index 1
        // takes the local user's avatar with the viewer equipment list. Each slot picks its
        // position, yaw and layer by the same index, so positions, rotationY and layers need at
        // least two entries.
        while (i < 2)
        {
            int j = i;
            i++;
            Vector3[] positionTable = positions;
            Vector3 pos = positionTable[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(positionTable, j)];
            float[] rotationTable = rotationY;
            float ry = rotationTable[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(rotationTable, j)];
            string[] layerTable = layers;
            string layer = layerTable[Boo.Lang.Runtime.RuntimeServices.NormalizeArrayIndex(layerTable, j)];
            SysaTra.APIRespAvatart avtr;
            SysaTra.APIRespEquipment[] eqs;
            if ((j == 1))
            {
                avtr = cud.avatar;
                eqs = cui.PvpPreResp.viewerEquipList;
            }
            else
            {
                avtr = cui.PvpPreResp.ownerPlayer.avatar;
                eqs = cui.PvpPreResp.ownerEquipList;
            }
            string mot = getPlayMotion((Gender)avtr.sex, (Style)avtr.job);
            CharModel cm = CharModel.CreateAvatar(avtr, eqs);
            // Each avatar is built and awaited in turn, so the second is created only after the
            // first is ready.
            while (!cm.isReady())
            {
                yield return null;
            }
            GameObject obj = cm.rootObject();
            NMHBehaviour.setLayerRecursively(obj, LayerMask.NameToLayer(layer));
            obj.transform.localPosition = pos;
            obj.transform.rotation = Quaternion.AngleAxis(
                ry,
                Vector3.up
            );
            cm.PlayAnimation(mot, false);
        }
        // Character, weapon and motion bundles are released only after both avatars are ready.
        ResourceLoader.UnloadCharWpnMotBundles();
        fade.hide();
        if ((logo != null))
        {
            logo.SetActiveRecursively(true);
        }
        float playTime = scenePlayTime;
        // A zero or negative scenePlayTime skips the wait and switches scene at once.
        if (!((playTime <= 0)))
        {
            yield return new WaitForSeconds(scenePlayTime);
        }
        SystemProgram.ChangeAlmighty(nextScene);
    }
}
