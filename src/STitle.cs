/*
 * Drives the title screen from login to the tap that leaves it. Awake resets shared UI and cache
 * state, then main advances step from 1 to 8: common panel, login, a fatal popup on error, the BGM
 * question for new players, loadAssetBundle, then the title set, ending with titleOk. checkBGM and
 * loadAssetBundle report back only through checkBGMOk and assetBundleOk, which main polls each
 * frame. Once titleOk is set, the first mouse-down starts gotoNext, which picks the next scene
 * from the login state.
 */
using System.Collections;

using UnityEngine;

using Boo.Lang;
using LitJson;

[System.Serializable]
public class STitle : NMHBehaviour {

	public string nextScene = "my_room";

	public GameObject loadingStar;
	public GameObject splashImage;
	public GameObject panelForTitle;

	public bool checkBGMOk;
	public bool titleOk;
	/// <summary>
	/// Set by OnGUI on the first mouse-down so later clicks don't start gotoNext again.
	/// </summary>
	public bool downloading;
	public bool assetBundleOk;

	/// <summary>
	/// Progress marker that main sets from 1 to 8, showing in the inspector how far startup got.
	/// </summary>
	public int step;

	/// <summary>
	/// Read by main, loadAssetBundle and gotoNext; assigned at step 2, so the other two rely on
	/// main having reached it.
	/// </summary>
	LoginContext context;

	int counter;

	GameObject titleImage;

	public void Awake () {

		// Resets loader, screen-state and equipment caches, and the current avatar below, before
		// the startup coroutine starts.
		UICamera.enableAll();

		ResourceLoader.Dispose();
		AppFlow.FlowBase2.clearAllScreenStates();
		ScreenEquipTop.ClearEquipCache();

		CurrentUIData d = CurrentUIData.Instance();
		if( d != null ) d.clearMyAvatar();

		StartCoroutine( main() );

	}

	public IEnumerator main () {

		if( loadingStar != null ) {
			loadingStar.SetActiveRecursively(false);
		}
		// Both stay hidden until the common panel UI exists; loadingStar is optional, hence its
		// null checks.
		splashImage.SetActiveRecursively(false);

		step = 1;
		while(SystemProgram.GetCommonPanelUI() == null)
		{
			yield return null;
		}
		SystemProgram.GetCommonPanelUI().disable();

		step = 2;
		if( loadingStar != null ) {
			loadingStar.SetActiveRecursively(true);
		}
		splashImage.SetActiveRecursively(true);
		context = LoginContext.Instance();
		// Polls each frame until login ends in one of three outcomes: logged in, error or not
		// registered.
		while( !context.wasLogin && !context.isError && !context.isNotRegistered ) {
			yield return null;
		}
		step = 3;
		if( context.isError ) {
			// A non-OK status gives a message built from that status, otherwise a fixed connection
			// message; yield break ends startup, so titleOk stays false and OnGUI never reacts.
			if( context.gameInitStatus != SyretixApiResponse.Status.OK ) {
				string msg = PopupBoard.errorMessage( context.gameInitStatus );
				PopupBoard.FatalError( "ログインエラー", msg );
			} else {
				PopupBoard.FatalError( "ログインエラー", "通信できませんでした。電波状況やネットワーク設定を確認してアプリを再起動してください。" );
			}
			yield break;
		}

		step = 4;
		if( !context.tutorialFinished ) {
			// 次回チュートリアル状態を強制初期化
			TutorialBase.SetTutorialState( 0 );
		}
		// Only unregistered players are asked about BGM, and main waits until checkBGM sets
		// checkBGMOk.
		if( context.isNotRegistered ) {
			StartCoroutine( checkBGM() );
			while( !checkBGMOk ) {
				yield return null;
			}
		}

		step = 5;
		if( loadingStar != null ) {
			loadingStar.SetActiveRecursively(false);
		}
		splashImage.SetActiveRecursively(false);

		// main polls assetBundleOk, which loadAssetBundle sets only at its very end.
		StartCoroutine( loadAssetBundle() );
		while( !assetBundleOk ) {
			yield return null;
		}

		step = 6;
		ResourceLoader.LoadTitleBundles();
		while( !ResourceLoader.IsTitleBundlesReady() ) {
			yield return null;
		}
		GameObject title = instantiateResource( "TitleSet" );
		if( title != null && panelForTitle != null ) {
			titleImage = title;
			ExtensionModule.SetParent( title, panelForTitle );
			title.transform.localPosition = new Vector3( 0, 0, 0 );
			title.transform.localScale = new Vector3( 1, 1, 1 );
		}

		step = 7;
		MobageMark mmark = MobageMark.Load();
		yield return null;
		yield return null;
		mmark.FixMarkPosition = true;

		step = 8;
		titleOk = true;

	}

	public void OnGUI() {
		if( !titleOk ) return;
		if( Event.current.type == EventType.MouseDown && !downloading ) {
			downloading = true;
			StartCoroutine( gotoNext() );
		}
	}

	IEnumerator checkBGM() {
		// 0 while waiting, 1 for ON, 2 for OFF; the button delegates capture and set k, and the
		// loop polls it each frame.
		int k = 0;
		PopupBoard popup = PopupBoard.Create();
		popup.Title = "ゲーム中のBGMの設定";
		popup.Text = ExtensionModule.WrapText( "ゲーム中のBGMをOFFにするとBGMは鳴らなくなりますが、ダウンロード時間は短くなります。", 16 );
		k = 0;
		popup.SetButton( 0, "ON", null, delegate(System.Object p) {
			k = 1;
		});
		popup.SetButton( 1, "OFF", null, delegate(System.Object p) {
			k = 2;
		});
		while( k == 0 ) {
			yield return null;
		}
		popup.destroyMe();
		GameData gross = GameData.instance();
		gross.bgm_enabled = ( k==1?true:false );
		string msg = new System.Text.StringBuilder("BGM = ").Append(k).Append("/").Append(gross.bgm_enabled).ToString().ToString();
		NetLogger.NetLog( msg );
		Debug.Log( msg );
		TestFlightSDK.Log( msg );
		// Saved before checkBGMOk is set, so the choice is stored before main moves on.
		gross.save();
		checkBGMOk = true;
	}

	IEnumerator loadAssetBundle() {

		DownloadInfo di = DownloadInfo.Create();
		di.DescriptionText = "STARTUP DATA";
		// Each download phase polls its readiness check, copying request.progress to the bar, then
		// sets 1.0 and waits one frame.
		ResourceLoader.Request request = ResourceLoader.StartupCache();
		while( !ResourceLoader.IsStartupCacheFinished() ) {
			di.setProgress( request.progress );
			yield return null;
		}
		di.setProgress( 1.0f );
		yield return null;

		// Players who finished the tutorial also get the post-tutorial cache and every area of
		// every world the server reports.
		if( context.tutorialFinished ) {
			di.DescriptionText = "1ST GAME DATA";
			request = ResourceLoader.AfterTutorialCache();
			while( !ResourceLoader.IsAfterTutotirialCacheReady() ) {
				di.setProgress( request.progress );
				yield return null;
			}
			di.setProgress( 1.0f );
			yield return null;

			// マスターにある世界を列挙してDL
			di.DescriptionText = "CHECKING PROGRESS";
			int numWorlds = 0;
			bool wlGetOk = false;
			bool wlGetError = false;
			SyretixWorldListGetApiArgs wlGetArgs = new SyretixWorldListGetApiArgs();
			// Both callbacks set wlGetOk so the wait loop ends either way; on any failure
			// numWorlds stays 0 and the world loop is skipped.
			SyretixApi.worldListGet( wlGetArgs, delegate( SyretixApiResponse respbody ) {
				SysaTra.APIRespWorldListGet apiresp = new SysaTra.APIRespWorldListGet( respbody.result );
				int status = respbody.status;
				if( status == 0 ) {
					// playerUpdate
					UserData ud = UserData.Instance();
					// Each player field is applied separately, and an exception from one is
					// ignored so the others are still applied.
					try{
						JsonData p = respbody.result["playerUpdate"];
						if( p != null ) ud.updatePlayerUpdate( p );
					} catch( System.Exception e ) {
					}
					try{
						JsonData p = respbody.result["player"];
						if( p != null ) ud.updatePlayer( p );
					} catch( System.Exception e ) {
					}
					try{
						JsonData p = respbody.result["userUpdate"];
						if( p != null ) ud.updatePlayerUpdate( p );
					} catch( System.Exception e ) {
					}
					try {
						numWorlds = apiresp.num_worlds;
					} catch( System.Exception e ) {
						string msg = "reqnmhspapi ok_block: " + e.ToString();
						NetLogger.AppLog( msg, "STitle",    156 );
						Debug.LogError( msg );
					}
				} else {
					wlGetError = true;
				}
				wlGetOk = true;
			}, delegate( global::OsaError errcode ) {
				wlGetOk = true;
				wlGetError = true;
			});
			while( !wlGetOk ) {
				yield return null;
			}
			if( numWorlds > 0 ) {
				for( int i=0; i<numWorlds; ++i ) {
					// World numbers are zero-based and mapped to master IDs for the area request;
					// labels are one-based, e.g. index 0 shows as WORLD 1.
					int worldno = i;
					int worldid = MasterDBUtil.FindWorldMasterID( worldno );
					di.DescriptionText = "CHECKING PROGRESS WORLD " + (worldno+1);
					// Starts at -1 so a failed area request leaves it below 1 and skips that
					// world's downloads.
					int numAreas = -1;
					bool arGetOk = false;
					bool arGetError = false;
					SyretixAreaListGetApiArgs arGetArgs = new SyretixAreaListGetApiArgs();
					arGetArgs.world = worldid;
					SyretixApi.areaListGet( arGetArgs, delegate( SyretixApiResponse respbody ) {
						SysaTra.APIRespAreaListGet apiresp = new SysaTra.APIRespAreaListGet( respbody.result );
						int status = respbody.status;
						if( status == 0 ) {
							// playerUpdate
							UserData ud = UserData.Instance();
							try{
								JsonData p = respbody.result["playerUpdate"];
								if( p != null ) ud.updatePlayerUpdate( p );
							} catch( System.Exception e ) {
							}
							try{
								JsonData p = respbody.result["player"];
								if( p != null ) ud.updatePlayer( p );
							} catch( System.Exception e ) {
							}
							try{
								JsonData p = respbody.result["userUpdate"];
								if( p != null ) ud.updatePlayerUpdate( p );
							} catch( System.Exception e ) {
							}
							try {
								numAreas = apiresp.num_areas;
							} catch( System.Exception e ) {
								string msg = "reqnmhspapi ok_block: " + e.ToString();
								NetLogger.AppLog( msg, "STitle", 181 );
								Debug.LogError( msg );
							}
						} else {
							arGetError = true;
						}
						arGetOk = true;
					}, delegate( global::OsaError errcode ) {
						arGetOk = true;
						arGetError = true;
					});
					while( !arGetOk ) {
						yield return null;
					}
					if( numAreas > 0 ) {
						for( int j=0; j<numAreas; ++j ) {
							int areano = j;
							di.DescriptionText = "AREA " + (worldno+1) + "-" + (areano+1);
							// Areas load one at a time in order, e.g. AREA 2-1, 2-2 and so on for
							// world index 1.
							request = ResourceLoader.NextAreaCache( worldno, areano );
							while( !ResourceLoader.IsNextAreaCacheReady( worldno, areano ) ) {
								di.setProgress( request.progress );
								yield return null;
							}
							di.setProgress( 1.0f );
							yield return null;
						}
					}
				}
			}

		}

		// MCLインスタンス作成対策: MissionCharacterLogicで利用するモデルは事前に取得しておく
		ResourceLoader.LoadCommonBundles();
		while( !ResourceLoader.IsCommonBundlesReady() ) {
			yield return null;
		}

		// Removed only after the common bundles, so the dialog covers every phase.
		di.destroyMe();

		assetBundleOk = true;

	}

	/// <summary>
	/// Unregistered players go to character making first, those with the tutorial unfinished to
	/// s_after_charmake, everyone else to my_room.
	/// </summary>
	IEnumerator gotoNext() {
		titleImage.SetActiveRecursively(false);
		if( context.isNotRegistered ) {	// charmake未完了の場合はチュートリアル前にCharMakeを実行する
			SystemProgram.ChangeAlmighty( "s_charmake" );
			yield return null;
		} else if( !context.tutorialFinished ) {
			SystemProgram.ChangeAlmighty( "s_after_charmake" );
			yield return null;
		} else {
			SystemProgram.ChangeAlmighty( "my_room" );
			yield return null;
		}
	}
}
