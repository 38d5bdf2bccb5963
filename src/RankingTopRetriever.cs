/*
 * Fetches one page of a ranking for a fixed bp_level and keeps the parsed result for a list screen
 * to read. request shows the loading indicator and starts an asynchronous rankListGet call. On
 * success the callback refreshes the shared UserData from the response and stores the page, which
 * is what makes isDone return true. Callers poll isDone and only then call getData.
 */
using System;
using System.Linq;
using LitJson;

[System.Serializable]
public class RankingTopRetriever : RankingRetrieverBase {
	protected int bp_level;
	protected SysaTra.APIRespRankListGet response;
	
	public RankingTopRetriever(int bp_level) {
		this.bp_level = bp_level;
	}

	public override void preRequest() {
	}

	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num) {
		// Clearing the previous page first keeps isDone false until this request succeeds; after
		// an error status or a failure it stays null.
		response = null;
		bool respCallback = false;
		bool errCallback = false;
		SyretixRankListGetApiArgs reqbody = new SyretixRankListGetApiArgs();
		reqbody.bp_level = bp_level;
		// top and num pass straight through as offset and limit; e.g. top=20, num=10 asks for at
		// most ten entries from offset 20.
		reqbody.offset = top;
		reqbody.limit = num;
		{respCallback = false;
		errCallback = false;
		SyretixRankListGetApiArgs reqbody_nhd_ = reqbody;
		{Action<SyretixApiResponse>  onSuccessed_nha_ = delegate(SyretixApiResponse respbody){
			SyretixRankListGetApiArgs args = reqbody_nhd_;
			SysaTra.APIRespRankListGet apiresp = new SysaTra.APIRespRankListGet(respbody.result);
			SyretixApiResponse.Status status_nhc_ = (SyretixApiResponse.Status)respbody.status;
			switch (status_nhc_) {
				case SyretixApiResponse.Status.OK:
					UserData user_nhb_ = UserData.Instance();
					// Each update runs in its own try and its exception is discarded, so a failure
					// in one does not skip the later ones.
					try {
						JsonData pu = respbody.result["playerUpdate"];
						if (pu != null) user_nhb_.updatePlayerUpdate(pu);
					} catch (Exception e) {
					}
					try {
						// Both sides are fixed strings that differ, so this block always runs.
						if ("rankListGet" != "profileGet" && "rankListGet" != "battleStart" && "rankListGet" != "battleEnter") {
							JsonData p = respbody.result["player"];
							if (p != null) user_nhb_.updatePlayer(p);
						}
					} catch (Exception e) {
					}
					try {
						JsonData pu = respbody.result["userUpdate"];
						if (pu != null) user_nhb_.updatePlayerUpdate(pu);
					} catch (Exception e) {
					}
					try {
						response = apiresp;
					} catch (Exception except) {
						String msg__ = "reqnmhspapi ok_block: " + except.ToString();
						NetLogger.AppLog(msg__, "RankingRetriever", 49);
						UnityEngine.Debug.LogError(msg__);
					}
					SystemProgram.GetCommonPanelUI().endNowLoading();
					break;
				default:
					SystemProgram.GetCommonPanelUI().endNowLoading();
					errCallback = true;
					PopupBoard.CommunicationError(status_nhc_, "my_room");
					break;
			}
			respCallback = true;
		};
		Action<OsaError>  onFailed_ngj_ = delegate(OsaError errcode){
			PopupBoard.CommunicationError(errcode, "my_room");
			respCallback = true;
			errCallback = true;
			SystemProgram.GetCommonPanelUI().endNowLoading();
		};
		
		SystemProgram.GetCommonPanelUI().startNowLoading();
		SyretixApi.rankListGet(reqbody, onSuccessed_nha_, onFailed_ngj_);
		}};
	}

	public override bool isDone() {
		return response != null;
	}

	public override object[] getData() {
		// Precondition: isDone must be true, since response is null until then.
		return response.rankers.Cast<object>().ToArray();
	}

	public override System.String[] titles(int tabIndex){
		return  new String[] {"なし"};
	}
}
