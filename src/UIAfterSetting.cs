/*
 * Fills in the screen shown after a PvP match. Start launches one coroutine that reads the match
 * responses kept in CurrentUIData. If a series-complete board was earned, it shows the board and
 * waits until the player closes it. It then fills the target collection panel, the gain labels and
 * the player and opponent panels, and wires the first button. In one tutorial step it plays two
 * tutorial sequences and moves to my_room. compBoard is shared by the coroutine and OnDestroy, so
 * an open board is removed if this object is destroyed first.
 */
using System;
using System.Collections;
using System.Linq;
using LitJson;
using UnityEngine;

[Serializable]
public class UIAfterSetting : NMHBehaviour
{
    public GameObject 表示全体ルート;

    public WindowChild 自分;

    public WindowChild 相手;

    public GameObject ターゲットコレクションルート;
    
    public NMHLabel ターゲットシリーズ名;
    
    public NMHLabel ターゲットコレクション名;
    
    public UISprite ターゲットコレクションアイコン;
    
    public GameObject プレーヤー勝ちロゴ;
    
    public GameObject プレーヤー負けロゴ;
    
    public GameObject 敵勝ちロゴ;
    
    public GameObject 敵負けロゴ;

    public NMHLabel 経験値;

    public NMHLabel お金;

    public NMHLabel RP値;

    public WindowChild.Button[] ボタン = new WindowChild.Button[0];

    public NMHLabel 結果詳細;

    /// <summary>
    /// Board created by main when the response carries a completed series; the close handler and
    /// OnDestroy both destroy it.
    /// </summary>
    private GameObject compBoard;
    
    public void Start()
    {
        // main is a coroutine because it must wait on the board closing, on avatar rendering and
        // on tutorial steps.
        StartCoroutine(main());
    }
    
    public void OnDestroy()
    {
	// Uses Unity's null comparison, so the board is destroyed here only if main created it and it
	// has not been destroyed already.
	if (compBoard != null) { destroyNoErr(compBoard); }
    }

    private IEnumerator main()
    {
        // Waits one frame, so everything below runs after Start has returned.
        yield return null;

        CurrentUIData  cui = CurrentUIData.Instance();
        cui.clearPvpTargetCollection();
        
        /* コレクション報酬 */
        SysaTra.APIRespPvpEnd result = cui.PvpEndResp;
        // With no end response, the else branch hides the collection panel and blanks the
        // experience and money labels.
        if (result != null)
        {
            int comp_series_id = result.comp_series;
            // A series id of zero or less means no series was completed, so no board is shown.
            if (comp_series_id > 0)
            {
                this.compBoard = instantiateResource("UI/mission/MissionCollectionBoard");
		float zValue;
		zValue = this.compBoard.transform.localPosition.z;
		zValue = -100;
		// Places the board at z -100 in local space and keeps its x and y.
		this.compBoard.transform.localPosition = new Vector3(this.compBoard.transform.localPosition.x, this.compBoard.transform.localPosition.y, zValue);
                SeriesCompleteMain scm = compBoard.GetComponent<SeriesCompleteMain>();
                scm.setSeries((uint)comp_series_id, UserData.Instance().avatar.job);
                // The close handler sets this flag, and the loop below holds the rest of the
                // screen until the player closes the board.
                bool isDestroyCompBoard = false;
                scm.onClose.SetHandler(() =>
                {
                    isDestroyCompBoard = true;
                    Destroy(this.compBoard);
                });
                while (!isDestroyCompBoard) { yield return null; }
            }

	    // The collection panel is shown only when the response has a collection; otherwise it is
	    // hidden.
	    if (TargetCollectionRoot != null) {
	    	    if (result.collection != null) {
	    	    	    TargetCollectionRoot.SetActiveRecursively(true);
			    CollectionMaster collection = result.collection;
			    TargetCollectionName.text = collection.name;
			    TargetSeriesName.text = collection.series.name;
			    TargetCollectionIcon.SetSpriteImage(collection.thumb);
			    TargetCollectionIcon.ShiftZ(-10);
	   	    } else { TargetCollectionRoot.SetActiveRecursively(false); }
	    }

            if (result.contains("playerUpdate"))
            {
                JsonData playInfo = result.Json["playerUpdate"];
                IDictionary data = playInfo;
                // Builds the signed text for one gain field. If exp_add is 25, the result is
                // "+25"; if it is -3, "-3"; if the field is missing, "+0". If the int cast throws,
                // the raw value is cast to string and shown as is.
                Func<string, string> getGain = field =>
                {
                    if (!data.Contains(field)) return "+0";
                    string s;
                    try
                    {
                        int gain = (int) playInfo[field];
                        s = gain >= 0 ? "+" + gain : "" + gain;
                    }
                    catch (Exception)
                    {
                        s = (string)playInfo[field];
                    }
                    return s;
                };
                if (Experience != null) Experience.text = "経験値: " + getGain("exp_add");
                if (LB != null) LB.text = "LB$: " + getGain("gold_add");
                if (RP != null) RP.text = "RP: " + getGain("bp_add");
            }
        }
        else
        {
	    if (TargetCollectionRoot != null) TargetCollectionRoot.SetActiveRecursively(false);
            if (Experience != null) Experience.text = "";
            if (LB != null) LB.text = "";
        }
        /* コレクション報酬終了 */
        
        /* 対戦相手情報 */
        UserData userdata = UserData.Instance();
        
        if (Me != null)
        {
            // The rank comes from the pre-match rank data when that response exists; otherwise -1
            // is passed.
            if (cui.PvpPreResp != null)
            {
                SysaTra.APIRespRankData rankdata = cui.PvpPreResp.rankdata;
                UIItemUtil.setPlayerItem(Me, userdata.avatar, false, rankdata.rank);
            }
            else
            {
                UIItemUtil.setPlayerItem(Me, userdata.avatar, false, -1);
            }
        }
        
        if (Opponent != null)
        {
            SysaTra.APIRespPvpPre pvpPreResp = cui.PvpPreResp;
            
            // In the tutorial, the opponent is built from TutorialEquipments data. Its avatar is
            // rendered asynchronously, and result2 is polled each frame until the callback sets
            // it, so the icon texture exists before it is assigned.
            if (TutorialBase.IsInTutorial()) {
                SysaTra.APIRespPlayerObject opodat = TutorialEquipments.GetPvpCharData(0, Style.ASSASSIN);
                AvatarRenderingProcessor arp = AvatarRenderingProcessor.Instance();
                AvatarRenderingProcessor.Result result2 = null;
		SysaTra.APIRespAvatart avatar = opodat.avatar;
		arp.startRendering(avatar, (SysaTra.APIRespEquipment[])null, string.Empty, r => result2 = r);
                while (result2 == null) yield return null;
                UIItemUtil.setFriendItem(Opponent, opodat);
                cui.setAvatarIcon(Opponent.UserIcon, result2.texture);
            } else {
                // Outside the tutorial, the panel shows the opponent chosen before the match.
                SysaTra.APIRespPlayerObject opponent = cui.PvpSelectedOpponent;
                UIItemUtil.setFriendItem(Opponent, opponent);
            }
            
        }
        /* 対戦相手情報終了 */
        
        if (Buttons.Length > 0)
        {
            // Only the first button gets a handler; it switches to world_area_select.
            WindowChild.Button button = Buttons[0];
            button.set(_ => SystemProgram.ChangeAlmighty("world_area_select"));
        }
        
        /* チュートリアル用処理 */
        if (TutorialBase.IsInTutorial() && TutorialBase.IsPassed("mod1-pvp1-5-3"))
	{
            // After this step has been passed in the tutorial, input is turned off. The code then
            // waits 1 second and plays pvp1-6. It waits 0.5 seconds and plays mod3-pvp1-6-2, each
            // time waiting until TutorialBase is no longer busy. After a final 0.5 seconds it
            // switches to my_room.
            TutorialBase.DisableUI();
            {
		float seconds = 1;
                if (seconds > 0) yield return new WaitForSeconds((float)1);
            }
            TutorialBase.Start("pvp1-6");
            while (TutorialBase.IsBusy()) { yield return null; }
            double duration2 = 0.5;
            if (!(duration2 <= 0)) yield return new WaitForSeconds((float)0.5);
            TutorialBase.Start("mod3-pvp1-6-2");
            while (TutorialBase.IsBusy()) { yield return null; }
            double duration3 = 0.5;
            if (!(duration3 <= 0)) yield return new WaitForSeconds((float)0.5);
            SystemProgram.ChangeAlmighty("my_room");
        }
        
        /* チュートリアル用処理終了 */
    }
    
    /// <summary>
    /// Read-only accessors for the serialized fields above; main reaches the panels and labels
    /// through these.
    /// </summary>
    public GameObject root
    {
        get { return 表示全体ルート; }
    }

    public WindowChild Me
    {
        get { return 自分; }
    }

    public WindowChild Opponent
    {
        get { return 相手; }
    }

    public GameObject TargetCollectionRoot
    {
        get { return ターゲットコレクションルート; }
    }
    
    public NMHLabel TargetSeriesName
    {
        get { return ターゲットシリーズ名; }
    }
    
    public NMHLabel TargetCollectionName
    {
        get { return ターゲットコレクション名; }
    }
    
    public UISprite TargetCollectionIcon
    {
        get { return ターゲットコレクションアイコン; }
    }
    
    public GameObject PlayerWinLogo
    {
        get { return プレーヤー勝ちロゴ; }
    }
    
    public GameObject PlayerLoseLogo
    {
        get { return プレーヤー負けロゴ; }
    }
    
    public GameObject EnemyWinLogo
    {
        get { return 敵勝ちロゴ; }
    }
    
    public GameObject EnemyLoseLogo
    {
        get { return 敵負けロゴ; }
    }

    public NMHLabel Experience
    {
        get { return 経験値; }
    }

    public NMHLabel LB
    {
        get { return お金; }
    }

    public NMHLabel RP
    {
        get { return RP値; }
    }

    public WindowChild.Button[] Buttons
    {
        get { return ボタン; }
    }

    public NMHLabel Detail
    {
        get { return 結果詳細; }
    }
}
