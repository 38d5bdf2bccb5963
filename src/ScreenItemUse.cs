/*
 * Lets the player choose an item from one tab and use it. Open registers the item tab and a button
 * bound to the use coroutine. use asks for confirmation, refuses when the AP the item restores is
 * already full, and sends the item-use request. It then copies the returned player data into
 * UserData and shows a result popup before moving to the next screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;

[Serializable]
public class ScreenItemUse : ScreenItemSelectBase {
	public override void Open(){
		// The item list for the only tab comes from an ItemRetriever configured with setNoTicket.
		addTab("アイテム", new ItemRetriever().setNoTicket());
		// The second argument matches the name of the use coroutine below.
		setNormalButton("使う", "use");
		initAtOpen();
	}
	
	public IEnumerator use()
	{
		// The as cast gives null when nothing is selected or the selection has another type, and
		// that case ends in goHome at the bottom.
		SysaTra.APIRespItemListGetElement selitem = SelectedData as SysaTra.APIRespItemListGetElement;
		if (selitem != null)
		{
			// ret is shared with the button delegates: 0 while waiting, 1 for use and 2 for
			// cancel. The loop below polls it once per frame.
			int ret = 0;
			PopupBoard pop = Flow.openPopupBoard();
			pop.Title = "アイテムの使用";
			pop.Text = selitem.master.name + "を\n使いますか？";
			pop.SetButton(0, "使う", delegate { ret = 1; });
			pop.SetButton(1, "やめる", delegate {ret = 2;});
			while(ret == 0) yield return null;
			Flow.closePopupBoard(pop);
			
			if(ret == 1)
			{//OK
				//AP・APが満タンの時は使わない
				UserData ud = UserData.Instance();
				bool useless = false;
				// Effect 0 is useless only when mAp is full. Effect 1 is useless only when both
				// fAp and dAp are full, so fAp 10/10 with dAp 3/10 still goes ahead. Any other
				// effect value never blocks use.
				uint eff = selitem.master.effect;
				if(eff == 0u)
					useless = (ud.mApNow >= ud.mApMax);
				else if(eff == 1u)
					useless = (ud.fApNow >= ud.fApMax) && (ud.dApNow >= ud.dApMax);
				
				if(useless)
				{
					PopupBoard pop3 = Flow.openPopupBoard();
					pop3.Title = "最大値です";
					pop3.Text = "回復しているので\n使う必要はありません。";
					pop3.SetButton(0, "OK", delegate {
						gotoScreen("$$@");
					});
					while(ret == 0) yield return null;
					yield break;				
				}
				
				
				// These flags are set inside the API callbacks, and the coroutine waits on
				// finished before reading ok.
				bool finished = false;
				bool ok = false;
				bool ng = false;
				
				
                SyretixItemUseApiArgs arg = new SyretixItemUseApiArgs {
                    item_id = (int)selitem.master_id,
                };

				// Both the response callback and the error callback end this loading indicator.
				SystemProgram.GetCommonPanelUI().startNowLoading();
                SyretixApi.itemUse(arg, delegate (SyretixApiResponse respbody)
				{
					SysaTra.APIRespItemUse _resp = new SysaTra.APIRespItemUse(respbody.result);
					SyretixApiResponse.Status stat = (SyretixApiResponse.Status)respbody.status;
					// A status of 0 means success; any other status shows a communication error
					// and sets ng.
					if(respbody.status == 0)
					{
						UserData ud2 = UserData.Instance();
						try
						{
							// Each optional key is read in its own try, so a missing or malformed
							// one does not stop the others from being applied.
							LitJson.JsonData jd_playerUpdate = respbody.result["playerUpdate"];
							if(jd_playerUpdate != null)
								ud2.updatePlayerUpdate(jd_playerUpdate);
						}catch(System.Exception){}
						
						//初期情報取得とバトルはスキップ
						if("itemUse"=="profileGet" || 
                            "itemUse" == "battleStart" ||
                            "itemUse" == "battleEnter") { }
						else
						{
							try
							{
								LitJson.JsonData jd_player = respbody.result["player"];
								if(jd_player != null)
									ud2.updatePlayer(jd_player);
							}catch(System.Exception){}
						}
                        try
                        {
                            LitJson.JsonData jd_player = respbody.result["userUpdate"];
                            if (jd_player != null)
                                ud2.updatePlayerUpdate(jd_player);
                        }
                        catch (System.Exception) { }
						try
						{
							ok = true;
						}catch(System.Exception e)
						{
                            	string str = "reqnmhspapi ok_block: " + e;
								NetLogger.AppLog(str, "ScreenItemUse", 33);
								Debug.LogError(str);
						}
						SystemProgram.GetCommonPanelUI().endNowLoading();
					}
                    else
                    {
						SystemProgram.GetCommonPanelUI().endNowLoading();
						ng = true;
						PopupBoard.CommunicationError(stat, "my_room");
					}
					
					finished = true;
                }, delegate (OsaError errcode) {
					PopupBoard.CommunicationError(errcode, "my_room");
					finished = true;
					ng = true;
					SystemProgram.GetCommonPanelUI().endNowLoading();
				});

                while (!finished) yield return null;
				// ok is set only on status 0, so after any error the coroutine ends with no result
				// popup and no navigation.
				if(ok)
				{
					// ret is reset so the same variable can wait on the result popup's OK button.
					ret = 0;
					PopupBoard pop2 = Flow.openPopupBoard();
					pop2.Title = "アイテムの使用";
					pop2.Text = selitem.master.name + "を\n使いました";
					pop2.SetButton(0, "OK", delegate {ret = 1;});
					while(ret == 0) yield return null;

					gotoNextScreen();
				}
			}
			else if(ret == 2)
			{//NG
				// Cancelling reloads the screen instead of leaving it.
				reload();
			}
			else goHome();

		}
		else goHome();
	}

	public override void Close(){
	}
}
