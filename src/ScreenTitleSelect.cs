/*
 * Lists the player's titles in a single tab. Choosing one runs onSelect, which sends that title's
 * ID through titleSet behind a loading indicator. On success it goes to the next screen, and on
 * failure it shows a communication error. When the selection is not a title, it goes straight on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ScreenTitleSelect : ScreenItemSelectBase
{
  public override void Open()
  {
    addTab("称号", new TitleRetriever());
    initAtOpen("onSelect");
  }
  public IEnumerator onSelect()
  {
		SysaTra.APIRespTitleData seltitle = SelectedData as SysaTra.APIRespTitleData;
		if (seltitle != null) {
			bool iscompleted = false;
			bool hasError = false;
			SyretixTitleSetApiArgs arg = new SyretixTitleSetApiArgs() { title_id = (int)seltitle.master.id };
			System.Action<SyretixApiResponse> onApiCompleted = new System.Action<SyretixApiResponse> ((SyretixApiResponse respbody) => {
				SysaTra.APIRespTitleSet resp = new SysaTra.APIRespTitleSet(respbody.result);
				SyretixApiResponse.Status status = (SyretixApiResponse.Status)respbody.status;
				// Status 0 is success. Player data from the response is stored before leaving, and
				// an exception from gotoNextScreen is only logged, so the loading indicator still
				// ends.
				if (respbody.status == 0) {
					respbody.markPlayerUpdateOrPlayer("titleSet");
					try
					{
						gotoNextScreen();
					}
					catch (Exception e)
					{
						String message = "reqnmhspapi ok_block: " + e.ToString();
						NetLogger.AppLog(message, "ScreenTitleSelect", 11);
						Debug.LogError(message);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading ();
				}else{
					SystemProgram.GetCommonPanelUI().endNowLoading ();
					hasError = true;
					PopupBoard.CommunicationError(status, "my_room");
				}
				iscompleted = true;
			});
			System.Action<OsaError> onApiFailed = new System.Action<OsaError> ((OsaError errcode) => {
				PopupBoard.CommunicationError(errcode, "my_room");
				iscompleted = true;
				hasError = true;
				SystemProgram.GetCommonPanelUI().endNowLoading ();
			});
			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.titleSet (arg, onApiCompleted, onApiFailed);
			// Polls each frame until either callback sets iscompleted. If neither callback is ever
			// called, this coroutine never ends.
			while (!iscompleted) {
				yield return null;
			}
		}else{
			gotoNextScreen();
		}
  }
}
