/*
 * Fetches ranking pages starting from the current user's own position. The first request after
 * construction or reset calls rankVicinityGet and remembers the bp_level the server reports for
 * the user. Later requests page through that level with rankListGet, using the caller's offset.
 * After any successful call only one of resp1st (vicinity) and resp2nd (page) is set, and getData,
 * firstOffset and titles read whichever is present; req is the completion flag that isDone
 * returns.
 */
using System;
using System.Linq;
using LitJson;

[System.Serializable]
public class RankingVicinityRetriever : RankingRetrieverBase {
	/// <summary>
	/// A non-null value means the latest data is the user's neighbourhood; the first successful
	/// page request clears it.
	/// </summary>
	protected SysaTra.APIRespRankVicinityGet resp1st;
	protected SysaTra.APIRespRankListGet resp2nd;
	/// <summary>
	/// Starts at -1 so titles shows the fallback entry until a vicinity response supplies a real
	/// level.
	/// </summary>
	protected int curBpLevel;
	protected int curOffset;
	/// <summary>
	/// False from the start of each request until its success callback stores data; errors leave it
	/// false.
	/// </summary>
	protected bool req;
	
	public RankingVicinityRetriever () {
		curBpLevel = -1;
		curOffset = -1;
	}

	public override void preRequest() {
	}

	// 初期化（自分の近くの順位を取るのを次回に戻す）
	public void reset() {
		// With both cleared, the next request call takes the vicinity branch again.
		resp1st = null;
		resp2nd = null;
	}
	
	// 指定したランキングページを取る
	public override void request(int tabIndex, int titleIndex, int sortIndex, int top, int num) {
		UserData user_nhe_ = UserData.Instance();
		int userId = user_nhe_.mId;
		req = false;
		// The vicinity branch runs only when neither response is held; holding a page response
		// alone keeps later calls on the list branch.
		if (resp1st==null && resp2nd==null) {
			//最初の1回は自分の近くを取る
			bool respCallback = false;
			bool errCallback = false;
			SyretixRankVicinityGetApiArgs reqbody = new SyretixRankVicinityGetApiArgs();
			reqbody.user_id = userId;
			// top is not used on this branch; the server picks the offset and returns it in the
			// response.
			reqbody.prev = 2;
			reqbody.limit = num;
			{respCallback = false;
			errCallback = false;
			SyretixRankVicinityGetApiArgs reqbody_nhf_ = reqbody;
			{Action<SyretixApiResponse>  onSuccessed_ngs_ = delegate(SyretixApiResponse respbody){
				SyretixRankVicinityGetApiArgs args = reqbody_nhf_;
				SysaTra.APIRespRankVicinityGet apiresp = new SysaTra.APIRespRankVicinityGet(respbody.result);
				SyretixApiResponse.Status status_nhc_ = (SyretixApiResponse.Status)respbody.status;
				switch (status_nhc_) {
					case SyretixApiResponse.Status.OK:
						user_nhe_ = UserData.Instance();
						try {
							JsonData pu = respbody.result["playerUpdate"];
							if (pu != null) user_nhe_.updatePlayerUpdate(pu);
						} catch (Exception e) {
						}
						try {
							if ("rankVicinityGet" != "profileGet" && "rankVicinityGet" != "battleStart" && "rankVicinityGet" != "battleEnter") {
								JsonData p = respbody.result["player"];
								if (p != null) user_nhe_.updatePlayer(p);
							}
						} catch (Exception e) {
						}
						try {
							JsonData pu = respbody.result["userUpdate"];
							if (pu != null) user_nhe_.updatePlayerUpdate(pu);
						} catch (Exception e) {
						}
						try {
							req = true;
							resp1st = apiresp;
							// The page branch reuses this bp_level, so paging stays on the level
							// where the user was found.
							curBpLevel = apiresp.bp_level;
							curOffset = apiresp.offset;
						} catch (Exception except) {
							String msg__ = "reqnmhspapi ok_block: " + except.ToString();
							NetLogger.AppLog(msg__, "RankingRetriever", 95);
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
			Action<OsaError>  onFailed_ngi_ = delegate(OsaError errcode){
				PopupBoard.CommunicationError(errcode, "my_room");
				respCallback = true;
				errCallback = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			};
			
			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.rankVicinityGet(reqbody, onSuccessed_ngs_, onFailed_ngi_);
			}};
		} else {
			//続きから取る
			bool respCallback = false;
			bool errCallback = false;
			SyretixRankListGetApiArgs reqbody = new SyretixRankListGetApiArgs();
			reqbody.bp_level = curBpLevel;
			reqbody.offset = top;
			reqbody.limit = num;
			{respCallback = false;
			errCallback = false;
			SyretixRankListGetApiArgs reqbody_ngx_ = reqbody;
			{Action<SyretixApiResponse>  onSuccessed_ngv_ = delegate(SyretixApiResponse respbody){
				SyretixRankListGetApiArgs args = reqbody_ngx_;
				SysaTra.APIRespRankListGet apiresp = new SysaTra.APIRespRankListGet(respbody.result);
				SyretixApiResponse.Status status_nhc_ = (SyretixApiResponse.Status)respbody.status;
				switch (status_nhc_) {
					case SyretixApiResponse.Status.OK:
						user_nhe_ = UserData.Instance();
						try {
							JsonData pu = respbody.result["playerUpdate"];
							if (pu != null) user_nhe_.updatePlayerUpdate(pu);
						} catch (Exception e) {
						}
						try {
							if ("rankListGet" != "profileGet" && "rankListGet" != "battleStart" && "rankListGet" != "battleEnter") {
								JsonData p = respbody.result["player"];
								if (p != null) user_nhe_.updatePlayer(p);
							}
						} catch (Exception e) {
						}
						try {
							JsonData pu = respbody.result["userUpdate"];
							if (pu != null) user_nhe_.updatePlayerUpdate(pu);
						} catch (Exception e) {
						}
						try {
							req = true;
							resp2nd = apiresp;
							// Clearing resp1st switches getData to this page and makes firstOffset
							// return -1.
							resp1st = null;
						} catch (Exception except) {
							String msg__ = "reqnmhspapi ok_block: " + except.ToString();
							NetLogger.AppLog(msg__, "RankingRetriever", 107);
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
			Action<OsaError>  onFailed_ngu_ = delegate(OsaError errcode){
				PopupBoard.CommunicationError(errcode, "my_room");
				respCallback = true;
				errCallback = true;
				SystemProgram.GetCommonPanelUI().endNowLoading();
			};
			
			SystemProgram.GetCommonPanelUI().startNowLoading();
			SyretixApi.rankListGet(reqbody, onSuccessed_ngv_, onFailed_ngu_);
			}};
		}
	}
	
	public override bool isDone() {
		return req;
	}

	public override int firstOffset() {
		// -1 unless the held data came from the vicinity request.
		return resp1st==null? -1: resp1st.offset;
	}

	public override object[] getData() {
		// Order of preference: the vicinity result, then the page result, then an empty array when
		// nothing has loaded.
		return resp1st==null? (resp2nd==null? (new object[0]): resp2nd.rankers.Cast<object>().ToArray()): resp1st.rankers.Cast<object>().ToArray();
	}

	public override System.String[] titles(int tabIndex){
		// Covers the initial -1 as well as zero; e.g. before any response, titles returns the
		// single fallback entry.
		if (curBpLevel<=0) return new string[]{"なし"};
		// The checked cast cannot overflow because the level is already positive; the second
		// element of the returned array becomes the only title.
		string[] rbp = MasterDB.getBpLevelText(checked((uint)curBpLevel));
		return new string[]{rbp[1]};
	}
}
