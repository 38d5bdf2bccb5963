/*
 * Runs the screen shown after character creation as one coroutine started from Start. It shows a
 * full-screen loading mask, renders the avatar when CurrentUIData holds no avatar PNG, and uploads
 * that image as base64. It then sends the post-charmake tutorial state to the server. Each async
 * step is awaited by polling a local flag or result once per frame. On an OK status, the responses
 * merge playerUpdate, player and userUpdate into UserData. Two tutorial sequences then play in
 * order before the scene switches to "s_pvp_fight". The smaller classes bind text and click
 * handlers to edit buttons and copy input text into a label.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class SAfterCharMake : NMHBehaviour
{
  /// <summary>
  /// キャラ作成後の導入チュートリアル/アイテム配布画面(アバター書き出し、基礎ステータス決定、導入チュートリアル)
  /// </summary>

  // 処理開始.
  public void Awake()
  {
  }

  public void Start()
  {
    // main has to run as a coroutine because it waits across frames for asset unloading, avatar
    // rendering, network callbacks and tutorials.
    StartCoroutine(this.main());
  }

  // アバター表示、基礎ステータス表示、作成チュートリアル
  // 前処理
  // 他画面から実行される想定.
  private IEnumerator main()
  {
    // The mask may be null, so the show here and the hide after the server exchange are both
    // guarded.
    FullNowLoadingMask fullld = SystemProgram.GetCommonPanelUI().FullNowLoading;
    if (fullld != null)
    {
      fullld.show ();
    }
    CurrentUIData cuid = CurrentUIData.Instance();
    UserData prx = UserData.Instance();
    yield return null;

    //アバター画像取得.
    byte[] avatarPng = null;
    // When a PNG is already stored, avatarPng stays null and the whole upload block below is
    // skipped.
    if (RuntimeServices.EqualityOperator(cuid.MyAvatarPng, null))
    {
      AsyncOperation unld = Resources.UnloadUnusedAssets();
      yield return unld;
      AvatarRenderingProcessor.Result pry = null;
      // The callback only assigns pry; the loop below resumes the coroutine once a non-null result
      // has arrived.
      AvatarRenderingProcessor.Instance ().startRendering (prx.avatar, null,
                                                           string.Empty, delegate(AvatarRenderingProcessor.Result r) {pry=r;});
      while (pry == null)
      {
        yield return null;
      }
      // The texture is kept in CurrentUIData, while the PNG bytes are used only for the upload
      // below.
      cuid.MyAvatarTexture = pry.texture;
      avatarPng = pry.pngData;
    }
    AsyncOperation unld_final = Resources.UnloadUnusedAssets();
    yield return unld_final;

    if (avatarPng != null)
    {
      // The raw PNG bytes go into the avatar_image request field as a base64 string.
      string img_base64 = Convert.ToBase64String(avatarPng);
      bool avatarimgset_isdone = false;
      bool avatarimgset_iserror = false;
      SyretixAvatarImageSetApiArgs avatarimgset = new SyretixAvatarImageSetApiArgs{avatar_image = img_base64, user_id = prx.mId};
      System.Action<SyretixApiResponse> onok_avatarimg = delegate(SyretixApiResponse respbody)
        {
          SyretixAvatarImageSetApiArgs args = avatarimgset;
          SysaTra.APIRespAvatarImageSet resp = new SysaTra.APIRespAvatarImageSet(respbody.result);

          //serverside error check
          SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
          // Both an OK and a non-OK status end by setting avatarimgset_isdone, so the wait loop
          // below exits either way.
          if (status == SyretixApiResponse.Status.OK)
          {
            //userid チェックなどはいらない
            prx = UserData.Instance ();

            //成功したら、残りの部分を書き換える.
            //playerUposdateをまずは書き換える.
            try{
              // Sections are applied in the order playerUpdate, player, userUpdate. Each has its
              // own try, so a missing or malformed section does not stop the others.
              LitJson.JsonData jdatrslts12 = respbody.result["playerUpdate"];
              if (jdatrslts12 != null)
              {
                prx.updatePlayerUpdate(jdatrslts12);
              }
            }
            catch(Exception e12){/* 核レベルの異常があったらなにもしない */}

            //byserverの場合、何もしない. userのみplayerがかえってくるので・・・.
            if("avatarImageSet" != "profileGet" && "avatarImageSet" != "battleStart" && "avatarImageSet" != "battleEnter")
            {
              // The enclosing check compares fixed strings, so for this call the player section is
              // always applied.
              try{
                LitJson.JsonData jdatrslts = respbody.result["player"];
                if (jdatrslts != null)
                {
                  prx.updatePlayer(jdatrslts);
                }
              }
              catch(Exception e){/* 核レベルの異常があったらなにもしない */}
            }

            //最後に毎回の更新を行う.
            try{
              LitJson.JsonData jdatrslts2 = respbody.result["userUpdate"];
              if (jdatrslts2 != null)
              {
                prx.updatePlayerUpdate(jdatrslts2);
              }
            }
            catch(Exception e2){/* 核レベルの異常があったらなにもしない */}

          }
          else
          {
            avatarimgset_iserror = true;
            string msg = new System.Text.StringBuilder().Append("failed to upload avatar image:").Append( status.ToString() ).ToString();
            NetLogger.AppLog( msg, "SAfterCharMake", 47);
            Debug.LogError ( msg );
          }

          avatarimgset_isdone = true;

        };
      // A transport failure logs the error and marks the upload done and failed, which also
      // releases the wait loop.
      System.Action<OsaError> onfailed_avatarimg = delegate(OsaError errcode)
        {
          string msg = new System.Text.StringBuilder().Append("failed to upload avatar image:").Append( errcode.ToString() ).ToString();
          NetLogger.AppLog( msg, "SAfterCharMake", 49);
          Debug.LogError ( msg );
          avatarimgset_isdone = true;
          avatarimgset_iserror = true;
        };
      SyretixApi.avatarImageSet(avatarimgset, onok_avatarimg, onfailed_avatarimg);
      while (!avatarimgset_isdone)
      {
        yield return null;
      }
      // Drops the reference to the PNG bytes once the upload has finished.
      avatarPng = null;
    }
    bool tutorialcheck_done = false;
    bool tutorialcheck_ok = true;
    bool tutorialcheck_connection_error = false;
    // Tells the server the player has reached the after-charmake tutorial state; the server's
    // reply supplies the state applied locally below.
    SyretixTutorialApiArgs ta = new SyretixTutorialApiArgs { tutorial_state = TutorialBase.TUTO_STATE_AFTER_CHARMAKE };
    System.Action<SyretixApiResponse> onok = delegate(SyretixApiResponse respbody)
      {
        SyretixTutorialApiArgs args = ta;
        SysaTra.APIRespTutorial resp = new SysaTra.APIRespTutorial(respbody.result);

        //serverside error check
        SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
        if (status == SyretixApiResponse.Status.OK)
        {
          //userid チェックなどはいらない
          prx = UserData.Instance ();

          //成功したら、残りの部分を書き換える.
          //playerUposdateをまずは書き換える.
          try{
            LitJson.JsonData jdatrslts12 = respbody.result["playerUpdate"];
            if (jdatrslts12 != null)
            {
              prx.updatePlayerUpdate(jdatrslts12);
            }
          }
          catch(Exception e12){/* 核レベルの異常があったらなにもしない */}

          //byserverの場合、何もしない. userのみplayerがかえってくるので・・・.
          if("tutorial" != "profileGet" && "tutorial" != "battleStart" && "tutorial" != "battleEnter")
          {
            try{
              LitJson.JsonData jdatrslts = respbody.result["player"];
              if (jdatrslts != null)
              {
                prx.updatePlayer(jdatrslts);
              }
            }
            catch(Exception e){/* 核レベルの異常があったらなにもしない */}
          }

          //最後に毎回の更新を行う.
          try{
            LitJson.JsonData jdatrslts2 = respbody.result["userUpdate"];
            if (jdatrslts2 != null)
            {
              prx.updatePlayerUpdate(jdatrslts2);
            }
          }
          catch(Exception e2){/* 核レベルの異常があったらなにもしない */}

          try
          {
            // The state returned by the server is stored locally. A failure here is logged and not
            // rethrown, so the flow continues.
            TutorialBase.SetTutorialState(resp.tutorial_state);
            tutorialcheck_ok = true;
          }
          catch(Exception e)
          {
            string msg = ("reqnmhspapi ok_block: " + e.ToString()).ToString();
            NetLogger.AppLog( msg, "SAfterCharMake", 11);
            Debug.LogError ( msg );
          }
        }
        else
        {
          //致命的エラー.
          tutorialcheck_connection_error = true;
          // The fatal popup is shown, but tutorialcheck_done is still set below, so the wait loop
          // ends after a server error too.
          PopupBoard.FatalError("通信エラー", "アプリを起動しなおしてください" + status);
        }

        tutorialcheck_done = true;
      };
    System.Action<OsaError> onfailed = delegate(OsaError errcode)
      {
        // A transport failure shows the same fatal popup and also releases the wait loop.
        PopupBoard.FatalError("通信エラー", "アプリを起動しなおしてください" + errcode.ToString());
        tutorialcheck_done = true;
        tutorialcheck_connection_error = true;
      };
      
    SyretixApi.tutorial (ta, onok, onfailed);
    while (!tutorialcheck_done)
    {
      yield return null;
    }

    if (!tutorialcheck_ok)
    {
      PopupBoard.FatalError("通信エラー", "アプリを起動しなおしてください");
      yield break;
    }

    if (fullld != null)
    {
      fullld.hide ();
    }

    //処理.
    TutorialBase.Start ("aftcharmake1");
    // Each sequence must finish, that is TutorialBase no longer busy, before the next starts, so
    // they play strictly in order.
    while (TutorialBase.IsBusy()) 
    {
      yield return null;
    }

    TutorialBase.Start ("mod1-aftcharmake1-2");
    while (TutorialBase.IsBusy()) 
    {
      yield return null;
    }

    //ロード画面解除.
    SystemProgram.GetCommonPanelUI().disable();

    // The scene change comes last, after both tutorials and after the common panel is disabled.
    SystemProgram.ChangeAlmighty("s_pvp_fight");
  }
}

[Serializable]
public class SCharMaking : NMHBehaviour
{
}

[Serializable]
public class EditButton
{
  /// <summary>
  /// 0-編集コマンドボタンを制御する。ボタンそのものと文字列.
  /// </summary>
  public GameObject obj;

  public NMHLabel text;

  public NMHLabel subtext;

  /// <summary>
  /// Convenience overload that passes a null param to the full init.
  /// </summary>
  public void init(string s, string s2, System.Action<object> handler)
  {
    init(s, s2, null, handler);
  }

  /// <summary>
  /// obj, text and subtext are each optional and skipped when null. The handler is wired only when
  /// obj carries a UIMessageSender, with the Action adapted to that component's handler type.
  /// </summary>
  public void init(string s, string s2, object param, System.Action<object> handler)
  {
    if (obj != null)
    {
      UIMessageSender o = obj.GetComponent<UIMessageSender>();
      if (o != null)
      {
        o.SetHandler(param, CompilerGenerated.MessageHandlerFromObjectAction.Adapt(handler));
      }
    }
    if (text != null)
    {
      text.text = s;
    }
    if (subtext != null)
    {
      subtext.text = s2;
    }
  }
}

[Serializable]
public class EditBtn : WindowChild.Button
{
  /// <summary>
  /// Holds the secondary label, exposed read-only through the subtext property.
  /// </summary>
  public NMHLabel 説明テキスト;

  // 関数
  // サブtextを変数にいれる
  public NMHLabel subtext
  {
    get
    {
      return this.説明テキスト;
    }
  }

  public void init(string s, string s2, System.Action<object> handler)
  {
    init(s, s2, null, handler);
  }

  // サブTextをいれて、ボタンを初期化するようlabelに割り当てる↓
  public void init(string s, string s2, object param, System.Action<object> handler)
  {
    EditBtn self = this;

    // The base Button.set takes the main text, param and handler; only the subtext is handled
    // here, and only when assigned.
    self.set(s, param, handler);
    if (self.subtext != null)
    {
      self.subtext.text = s2;
    }
  }
}

[Serializable]
public class UITextInputUpdater : NMHBehaviour
{
  private UIInput inp;

  private NMHLabel label;

  /// <summary>
  /// Attaches the updater to the input's GameObject and records the input and label. Both fields
  /// start null, so this must run before OnSubmit.
  /// </summary>
  public static void init(UIInput i, NMHLabel l)
  {
    UITextInputUpdater obj = ExtensionModule.SetComponent<UITextInputUpdater>(i.gameObject);
    obj.inp = i;
    obj.label = l;
  }

  /// <summary>
  /// Copies the input's current text into the label each time OnSubmit is invoked.
  /// </summary>
  public void OnSubmit()
  {
    label.text = inp.text;
  }
}
