/*
 * Runs a mission scene as a state machine of coroutines on a ScenePlayer.Player. InitialState
 * names __start__, and each state ends by passing the next state's method name and label to
 * changeCurrent. __start__ loads music and the player avatar into character slot 0, then hands
 * control to __main__. __main__ waits for a queued event command and sends it to a short cutscene
 * state. Those states load enemies or props into slots 1 to 5 at the shared chrPos, play paired
 * motions and call missionEFFSE for hit, sound and coin effects. They then destroy the extra
 * characters and return to __main__, either directly or through __item_after__ or __play_after__.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ScenePlayer;

[System.Serializable]
public class mission1 : ScenePlayer.Player
{
	/// <summary>
	/// Local x, y, z shared by every character placed in this class. Each Vector3 built from it
	/// casts the doubles to float.
	/// </summary>
	protected double[] chrPos;

	/// <summary>
	/// Fills chrPos once per instance. The states read it each time they place a character, so a
	/// later change moves only characters placed after it.
	/// </summary>
	public mission1()
	{
		chrPos = new double[3]{ 18.86, 0, 13.36};

	}


	// 状態別初期化処理
	public override void awakeSub(){

	}

	//-----------------------------------------------

	public IEnumerator __start__()
	{
		print("start mission 1");
		// The stage runs at speed 5 while assets load. It is set to 0 once loading ends, so it
		// stays still until __main__ receives an event.
		GetStageControl().speed = 5;

		CurrentMissionData cmd = CurrentMissionData.Instance();
		// The same areaNo is used to load, poll and unload, so the bundle set released below is
		// the one that was loaded.
		int areaNo = cmd.areaNo;

		// ミッションワールドのBGMを読み込む
		ResourceLoader.LoadMissionBGMBundles(areaNo);
		while(ResourceLoader.IsMissionBGMBundlesReady(areaNo) == false) yield return null;

		// master dataからミッションのBGM名を取得
		string bgm_name = MasterDB.getMissionMaster((uint)cmd.missionID).bgm;
		// Replace drops every "Sounds/" in the master value, so a name without that prefix passes
		// through unchanged.
		bgm_name = bgm_name.Replace("Sounds/", string.Empty);
		
		// BGM再生用の物
		BgmStart(bgm_name, true);

		// BGMの読み込みが終わったのでもうアンロードしてOK
		ResourceLoader.UnloadMissionBGMBundles(areaNo);

		// 自キャラロード（装備している装備で最初に設定する）

		LoadPlayerAvatar(0);	// キャラは0

		while(getChar(0).isReady() == false) yield return null;

		// This runs only after isReady is true, because rootObject is read from the loaded avatar.
		// The 90-degree yaw matches the one given to every other slot.
		getChar(0).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		getChar(0).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);

		// アニメ実行
		PlayMotion(0, "mot_mission_run_loop", loop_:true);

		//カメラアニメ実行
		PlayCamera("cam_mission_loop");

		// メニュー有効化
		EnableCommonMenuForMission();

		// 何か読み込み中ダイアログを消しておく
		yield return null;
		
		// This point is reached one frame after the menu was enabled, and only then is the full
		// loading mask hidden.
		FullNowLoadingMask nlm = SystemProgram.GetCommonPanelUI().FullNowLoading;
		nlm.hide();

		// Stops the stage once loading is done. The first event that __main__ handles sets it back
		// to 5.
		GetStageControl().speed = 0;

		Style st;

		// The style picks both the weapon and the intro motion. Any style other than the three
		// named ones goes to the final branch.
		st = currentPlayerStyle();

		if(st == Style.ASSASSIN){

			LoadAndEquipAsPlayer(0, EquipmentType.WEAPON_ASSASSIN);
			PlayMotion(0, "ken_intro", loop_:true);

		}else if(st == Style.HITMAN){

			LoadAndEquipAsPlayer(0, EquipmentType.WEAPON_HITMAN);
			PlayMotion(0, "gun_intro", loop_:true);

		}else if(st == Style.GRAPPLER){

			LoadAndEquipAsPlayer(0, EquipmentType.WEAPON_GRAPPLER);
			PlayMotion(0, "nage_intro", loop_:true);

		}else{

			// まだ装備が実装されていないので、LoadAndEquipAsPlayerが使えない。
			LoadAndEquip(0, "WPN_R", "Weapon/Weapon_PLC/OBJ1004_s");	//装備するパーツ位置、装備したいモデル 装備させる
			// The final branch attaches the given model straight to the WPN_R part and reuses the
			// ken_intro motion of the ASSASSIN branch.
			PlayMotion(0, "ken_intro", loop_:true);
		}

		// eraseAllEffectAtGo is checked before every changeCurrent call in this class, so when it
		// is set, effects are cleared on every state change.
		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__main__", "main");

		yield break;
	}
	
	 
	/// <summary>
	/// Names the coroutine below that the state machine enters first.
	/// </summary>
	protected override string InitialState(){

		return "__start__";
	}
	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __main__()
	{
		print("tap wait");

		// Resetting timer and clearing the queue on every entry means that events queued while
		// another state was running are dropped here.
		timer = 0;
		EventClear();
		
		while(true){
			
			// The first event after a stop (from loading, __do100__ or __noenergy__) sets the
			// stage back to speed 5 before the command is handled.
			if(HasEvent()){

				// スタートしてなかったら今から始める

				if(GetStageControl().speed == 0) {
					GetStageControl().speed = 5;

				}
				// Only one event is popped per frame. Each known command maps to one state, and
				// break ends this loop, so the coroutine finishes right after changeCurrent.
				string command = PopEvent();

				if(command == "levelup"){

					if(eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__levelup__", "levelup"); break;

				}else if(command == "item"){

					if(eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__item__", "item"); break;

				}else if(command == "complete"){

					if(eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__complete__", "complete"); break;
					
				}else if(command == "slot"){

					if(eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__slot__", "slot"); break;

				}else if(command == "do100"){

					if(eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__do100__", "do100"); break;

				}else if(command == "noenergy"){

					if(eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__noenergy__", "noenergy"); break;

				}else if(command == "normal"){

					if(eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__play__", "play"); break;

				}else {

					print("event_get = " + PopEvent());

					if(eraseAllEffectAtGo) EraseAllEffects();
					// A command that matches none of the names above is handled like normal and
					// goes to __play__.
					changeCurrent("__play__", "play"); break;

				}

			}else{
				
				// With no event, once timer reaches 0.5 the state restarts itself. That resets
				// timer and clears the queue again.
				if(timer >= 0.5){

					if(eraseAllEffectAtGo) EraseAllEffects();
					changeCurrent("__main__", "main"); break;
				}
			}
			
			// Yields once per frame so the loop polls for events without blocking.
			yield return null;
		}
	}

	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __levelup__(){


		// Random.Range with int arguments excludes the upper bound, so Range(0, 2) gives 0 or 1,
		// and each enemy path is picked with even odds.
		string path;

		// 敵出現！

		if(UnityEngine.Random.Range(0, 2) == 0 ){

			path = "Character/Enemy/ENA001";	//これで装着できているね
			// Cuts path down to its file name without extension. Character/Enemy/ENA001 becomes
			// ENA001 after the slash cut, and with no dot the second cut changes nothing.
			int index1 = path.LastIndexOf("/");
			if (index1 >= 0) path = path.Substring(index1+1);
			int index2 = path.LastIndexOf(".");
			if (index2 >= 0) path = path.Substring(0, index2);
			// The first six characters choose the loader. ENA001 is not chrPLC, so LoadStandalone
			// runs. The name needs at least six characters or Substring throws, and the literal
			// path appears again in the load call, so both must change together.
			if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(1, "Character/Enemy/ENA001");}
			else LoadStandalone(1, "Character/Enemy/ENA001");	// 小物扱いにする。

		}else{

			path = "Character/Enemy/ENC002";	//これで装着できているね
			int index1 = path.LastIndexOf("/");
			if (index1 >= 0) path = path.Substring(index1+1);
			int index2 = path.LastIndexOf(".");
			if (index2 >= 0) path = path.Substring(0, index2);
			if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(1, "Character/Enemy/ENC002");}
			else LoadStandalone(1, "Character/Enemy/ENC002");	// 小物扱いにする。

		}


		// Slot 1 is read in the same frame as the load call, without the isReady wait that
		// __start__ uses for the avatar.
		getChar(1).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(1).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);

		// アニメは適当に一つ選ぶ

		int list_num = UnityEngine.Random.Range(0, 3) +1;


		// list_num above is 1, 2 or 3, since Range(0, 3) gives 0 to 2. For example, 1 with HITMAN
		// plays mot_mission_gun_1_N on the player and mot_mission_gun_1_Y on slot 1, and also
		// switches the camera to cam_mission_neko.
		Style st;
		st = currentPlayerStyle();

		if(st == Style.ASSASSIN){

			// 格闘スタイル
			PlayMotion(0, "mot_mission_attack_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_attack_" + list_num + "_Y", loop_:false);
			// missionEFFSE gets the player's _N motion name and matches it to the hit, sound and
			// coin effects on character 1.
			missionEFFSE("mot_mission_attack_" + list_num + "_N");

		}else if(st == Style.HITMAN){

			// 銃器スタイル
			PlayMotion(0, "mot_mission_gun_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_gun_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_gun_" + list_num + "_N");

			if( list_num == 1){
				PlayCamera("cam_mission_neko");
			}
			
		}else if(st == Style.GRAPPLER){

			// 打撃スタイル
			PlayMotion(0, "mot_mission_nage_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_nage_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_nage_" + list_num + "_N");
			
		}else{

			// 格闘スタイル
			PlayMotion(0, "mot_mission_attack_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_attack_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_attack_" + list_num + "_N");

		}

		if(traceWait){}	// 警告びよーん対策
		// Two seconds for the paired fight motions and their effects before the enemy is removed.
		yield return new WaitForSeconds(2F);

		// Clears slot 1 so the next fight state can load a new enemy into the same slot.
		destroyChar(1);

		// アニメ実行
		PlayMotion(0, "mot_mission_run_loop", loop_:true);

		//カメラアニメ実行
		PlayCamera("cam_mission_loop");

		// Empty callback handed to EmitEffect. The same empty-delegate pattern is used for every
		// effect in this class.
		Action eraebd = delegate {

		};
		// Attaches the level-up effect to the Root bone of character 0, then raises it 0.5 on y
		// through OffsetOnBone.
		EffectPlayer ef = EmitEffect("Prefabs/Eff_Mission_LevelUP", 0, "Root", false, 0, 1.5f, eraebd);
		(ef.OffsetOnBone) = new Vector3(0, 0.5f, 0);

		EmitSound("Mission/SubPIZZ_seikouA1", 0);

		if(traceWait){}	// 警告びよーん対策
		// Holds 1.5 seconds so the effect and sound play before __main__ takes over.
		yield return new WaitForSeconds(1.5F);

		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__main__", "main");
		
		yield break;
	}
	
	//-----------------------------------------------
	// アイテム獲得画面

	public IEnumerator __item__(){

		// Range(0, 3) gives 0, 1 or 2 with equal odds, one item cutscene each. Every outcome here
		// is an _ok state, while the _ng states are reached from __play__.
		int rnd4 = UnityEngine.Random.Range(0, 3);

		// ここで指定 中で抽出するなら、適切な形で抽出する

		if(rnd4 == 0){

			if(eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__car_ok__", "car_ok");

		}else if(rnd4 == 1){
			
			if(eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__neko_ok__", "neko_ok");

		}else {
			
			if(eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__hato_ok__", "hato_ok");

		}

		// This method has no yield, so it is not an iterator. The whole body runs when it is
		// called and the caller receives null.
		return null;
	}

	//-----------------------------------------------
	// アイテム獲得画面の終了と再開

	public IEnumerator __item_after__()
	{
		// アニメ実行
		PlayMotion(0, "mot_mission_run_loop", true);

		//カメラアニメ実行
		PlayCamera("cam_mission_loop");

		// Returns to __main__ after the run loop and loop camera above have replaced whatever the
		// item cutscene left playing.
		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__main__", "main");
		
		// Like __item__, this runs to the end when called and returns null.
		return null;
	}

	//-----------------------------------------------
	// インターバル画面

	public IEnumerator __complete__(){

		// Treated like the normal command: goes straight on to __play__, which has no yield
		// either.
		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__play__", "play");
		
		return null;
	}

	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __slot__()
	{
		
		// Starts from the run loop and loop camera. No extra character is loaded in this state.
		PlayMotion(0, "mot_mission_run_loop", loop_:true);
		PlayCamera("cam_mission_loop");

		// なんか特別な演出

		Action eraebd = delegate {

		};
		
		// The fever effect follows the SpineA bone of character 0 and is lifted 0.5 on y.
		EffectPlayer ef = EmitEffect("Prefabs/Eff_Mission_Fever", 0, "SpineA", false, 0, 1.5f, eraebd);
		(ef.OffsetOnBone) = new Vector3(0, 0.5f, 0);
		
		EmitSound("Mission/Ball_HIT_Success1", 0);
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(1.5F);

		if(eraseAllEffectAtGo) EraseAllEffects();

		changeCurrent("__main__", "main");

		yield break; }

	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __do100__()
	{
		// Same enemy spawn, random motion number and style split as __levelup__, followed by a win
		// sequence instead of the level-up effect.
		string path;

		// 敵出現！

		if(UnityEngine.Random.Range(0, 2) == 0 ){
			
			path = "Character/Enemy/ENA001";	//これで装着できているね
			int index1 = path.LastIndexOf("/");
			if (index1 >= 0) path = path.Substring(index1+1);
			int index2 = path.LastIndexOf(".");
			if (index2 >= 0) path = path.Substring(0, index2);
			if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(1, "Character/Enemy/ENA001");}
			else LoadStandalone(1, "Character/Enemy/ENA001");	// 小物扱いにする。
			
		}else{
			
			path = "Character/Enemy/ENC002";	//これで装着できているね
			int index1 = path.LastIndexOf("/");
			if (index1 >= 0) path = path.Substring(index1+1);
			int index2 = path.LastIndexOf(".");
			if (index2 >= 0) path = path.Substring(0, index2);
			if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(1, "Character/Enemy/ENC002");}
			else LoadStandalone(1, "Character/Enemy/ENC002");	// 小物扱いにする。
			
		}

		getChar(1).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(1).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);

		// アニメは適当に一つ選ぶ
		
		int list_num = UnityEngine.Random.Range(0, 3) +1;
	
		Style st;
		st = currentPlayerStyle();
		
		if(st == Style.ASSASSIN){
			
			// 格闘スタイル
			PlayMotion(0, "mot_mission_attack_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_attack_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_attack_" + list_num + "_N");
			
		}else if(st == Style.HITMAN){
			
			// 銃器スタイル
			PlayMotion(0, "mot_mission_gun_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_gun_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_gun_" + list_num + "_N");
			
			if( list_num == 1){
				PlayCamera("cam_mission_neko");
			}
			
		}else if(st == Style.GRAPPLER){
			
			// 打撃スタイル
			PlayMotion(0, "mot_mission_nage_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_nage_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_nage_" + list_num + "_N");
			
		}else{
			
			// 格闘スタイル
			PlayMotion(0, "mot_mission_attack_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_attack_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_attack_" + list_num + "_N");
			
		}

		// 勝利した

		if(traceWait){}	// 警告びよーん対策
		// 1.5 plus 0.5 seconds gives the same two-second fight window as __levelup__, with the win
		// sound placed between the two waits.
		yield return new WaitForSeconds(1.5F);
		
		EmitSound("Mission/You_Win1", 0);
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(0.5F);
		
		destroyChar(1);

		// アニメ実行
		PlayMotion(0, "mot_mission_run_loop", loop_:true);
		//カメラアニメ実行
		PlayCamera("cam_mission_loop");

		// Stops the stage for the win motion. It stays at 0 after the return to __main__ until the
		// next event sets it to 5.
		GetStageControl().speed = 0;
		
		// The style is read again here. The win motion follows the same three-way split, with
		// mot_win for ASSASSIN and for any other style.
		st = currentPlayerStyle();
		
		if(st == Style.ASSASSIN){
			
			PlayMotion(0, "mot_win", loop_:false);
			
		}else if(st == Style.HITMAN){
			
			PlayMotion(0, "mot_win_gun", loop_:false);
			
		}else if(st == Style.GRAPPLER){
			
			PlayMotion(0, "mot_win_nage", loop_:false);
			
		}else{
			
			PlayMotion(0, "mot_win", loop_:false);
		}

		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(1.5F);

		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__main__", "main");

		yield break;
	}
	
	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __noenergy__()
	{
		// Stops the stage. __main__ plays no motion itself, so the failed loop started below keeps
		// playing until a later state plays another motion.
		GetStageControl().speed = 0;

		// エネルギーがなかったらアニメを再生する
		PlayMotion(0, "mot_mission_failed_start", loop_:false);
		

		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(0.5F);
		
		// The start motion gets 0.5 seconds before the looping failed motion replaces it.
		PlayMotion(0, "mot_mission_failed_loop", loop_:true);
		
		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__main__", "main");

		yield break;
	}


	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __runloop__()
	{
		// アニメ実行
		PlayMotion(0, "mot_mission_run_loop", loop_:true);
		
		//カメラアニメ実行
		PlayCamera("cam_mission_loop");

		// Plays the run loop and camera and makes no changeCurrent call, so it stays in the
		// current state.
		return null;
	}

	//-----------------------------------------------
	// プレイに戻るのですが、

	public IEnumerator __play__()
	{
		// Range(0, 20) gives 0 to 19. The values 0, 1 and 2 each pick one _ng cutscene with 1 in
		// 20 odds, and the other 17 values (85 percent) go to __enemy__.
		int list_num = UnityEngine.Random.Range(0, 20);

		if(list_num == 0){

			if(eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__car_ng__", "car_ng");
			
		}else if(list_num == 1){
			
			if(eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__neko_ng__", "neko_ng");
			
		}else if(list_num == 2){
			
			if(eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__hato_ng__", "hato_ng");
			
		}else{


			if(eraseAllEffectAtGo) EraseAllEffects();
			changeCurrent("__enemy__", "enemy");

		}
		
		return null;
	}

	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __play_after__()
	{
		// アニメ実行
		PlayMotion(0, "mot_mission_run_loop", loop_:true);
		
		//カメラアニメ実行
		PlayCamera("cam_mission_loop");

		// Return point for __enemy__ and the three _ng cutscenes. It resets the run loop and loop
		// camera before __main__.
		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__main__", "main");
		
		return null;
	}

	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __enemy__()
	{
		// Same enemy spawn, style-based attack and missionEFFSE call as __levelup__, but with no
		// level-up effect.
		string path;
		
		// 敵出現！

		if(UnityEngine.Random.Range(0, 2) == 0 ){
			
			path = "Character/Enemy/ENA001";	//これで装着できているね
			int index1 = path.LastIndexOf("/");
			if (index1 >= 0) path = path.Substring(index1+1);
			int index2 = path.LastIndexOf(".");
			if (index2 >= 0) path = path.Substring(0, index2);
			if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(1, "Character/Enemy/ENA001");}
			else LoadStandalone(1, "Character/Enemy/ENA001");	// 小物扱いにする。
			
		}else{
			
			path = "Character/Enemy/ENC002";	//これで装着できているね
			int index1 = path.LastIndexOf("/");
			if (index1 >= 0) path = path.Substring(index1+1);
			int index2 = path.LastIndexOf(".");
			if (index2 >= 0) path = path.Substring(0, index2);
			if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(1, "Character/Enemy/ENC002");}
			else LoadStandalone(1, "Character/Enemy/ENC002");	// 小物扱いにする。

		}
		
		getChar(1).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(1).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);

		// アニメは適当に一つ選ぶ
		
		int list_num = UnityEngine.Random.Range(0, 3) +1;

		Style st;
		st = currentPlayerStyle();
		
		if(st == Style.ASSASSIN){
			
			// 格闘スタイル
			PlayMotion(0, "mot_mission_attack_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_attack_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_attack_" + list_num + "_N");
			
		}else if(st == Style.HITMAN){
			
			// 銃器スタイル
			PlayMotion(0, "mot_mission_gun_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_gun_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_gun_" + list_num + "_N");
			
			if( list_num == 1){
				PlayCamera("cam_mission_neko");
			}
			
		}else if(st == Style.GRAPPLER){
			
			// 打撃スタイル
			PlayMotion(0, "mot_mission_nage_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_nage_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_nage_" + list_num + "_N");
			
		}else{
			
			// 格闘スタイル
			PlayMotion(0, "mot_mission_attack_" + list_num + "_N", loop_:false);
			PlayMotion(1, "mot_mission_attack_" + list_num + "_Y", loop_:false);
			missionEFFSE("mot_mission_attack_" + list_num + "_N");
			
		}

		// ハートやぶれて格好いい感じのエフェクトが出るまで待つ
		if(traceWait){}	// 警告びよーん対策
		// After the two-second fight the enemy is destroyed and control goes to __play_after__
		// rather than straight to __main__.
		yield return new WaitForSeconds(2F);
		
		//プレイに戻る
		
		destroyChar(1);
		
		if(eraseAllEffectAtGo) EraseAllEffects();
		// The iterator ends after this call, with no further yield.
		changeCurrent("__play_after__", "play_after");

	}
	
	
	//-----------------------------
	
	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __car_ok__()
	{
		addLog("アイテム獲得のチャンス到来！");
		
		// Time.timeScale is global, so halving it slows all scaled time in the scene until it is
		// set back to 1 below.
		UnityEngine.Time.timeScale = 0.5f;

		string path;

		// キャラ指定
		path = "Car/CAR002";	//CAR002 ojama CAR006 envelope これで装着できているね

		// Same file-name cut and chrPLC test as the enemy loads. CAR002 does not start with
		// chrPLC, so LoadStandalone puts it in slot 2.
		int index1 = path.LastIndexOf("/");
		if (index1 >= 0) path = path.Substring(index1+1);
		int index2 = path.LastIndexOf(".");
		if (index2 >= 0) path = path.Substring(0, index2);
		if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(2, "Car/CAR002");}
		else LoadStandalone(2, "Car/CAR002");	// 小物扱いにする。

		getChar(2).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(2).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);

		// アニメ
		
		PlayMotion(0, "mot_mission_car_ok", loop_:false);
		PlayMotion(2, "mot_car", loop_:false);
		// Both car cutscenes pass the player's motion name to missionEFFSE. mot_mission_car_ok
		// adds the large coin effect on character 0.
		missionEFFSE("mot_mission_car_ok");
		
		// カメラは何でもいい
		
		PlayCamera("cam_mission_car");
		
		
		// ハートやぶれて格好いい感じのエフェクトが出るまで待つ
		
		if(traceWait){}	// 警告びよーん対策
		// WaitForSeconds counts scaled time, so at timeScale 0.5 this 0.5-second wait lasts about
		// one real second.
		yield return new WaitForSeconds(0.5F);

		// Normal rate is restored before the 1.5-second tail, so the tail takes 1.5 real seconds.
		UnityEngine.Time.timeScale = 1f;
		addLog("よしっ");
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(1.5F);
		
		// Frees slot 2 before __item_after__ restores the run loop.
		destroyChar(2);


		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__item_after__", "item_after");
		yield break;
		
	}

	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __car_ng__()
	{
		// Mirrors __car_ok__ with CAR007, the _ng motion names and a return through
		// __play_after__. Its second log line is written after the prop is destroyed.
		addLog("アイテム獲得のチャンス到来！");

		UnityEngine.Time.timeScale = 0.5f;

		string path;

		// キャラ指定
		path = "Car/CAR007";	//これで装着できているね

		int index1 = path.LastIndexOf("/");
		if (index1 >= 0) path = path.Substring(index1+1);
		int index2 = path.LastIndexOf(".");
		if (index2 >= 0) path = path.Substring(0, index2);
		if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(2, "Car/CAR007");}
		else LoadStandalone(2, "Car/CAR007");	// 小物扱いにする。

		getChar(2).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(2).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);

		// アニメ
		
		PlayMotion(0, "mot_mission_car_ng", loop_:false);
		PlayMotion(2, "mot_car", loop_:false);
		missionEFFSE("mot_mission_car_ng");
		
		// カメラは何でもいい
		
		PlayCamera("cam_mission_car");
		
		
		// ハートやぶれて格好いい感じのエフェクトが出るまで待つ
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(0.5F);

		UnityEngine.Time.timeScale = 1f;
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(1.5F);
		
		destroyChar(2);
		
		
		addLog("あぶなかったぜ");
		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__play_after__", "play_after");
		yield break;
		
	}

	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __neko_ok__()
	{
		// Same timing as __car_ok__, 0.5 seconds at half speed and then 1.5 at full speed, with
		// CAT001 in slot 3 and cam_mission_neko.
		addLog("アイテム獲得のチャンス到来！");

		UnityEngine.Time.timeScale = 0.5f;

		
		string path;
		
		// キャラ指定
		path = "Animal/CAT001";	//CAT001 neko これで装着できているね
		
		int index1 = path.LastIndexOf("/");
		if (index1 >= 0) path = path.Substring(index1+1);
		int index2 = path.LastIndexOf(".");
		if (index2 >= 0) path = path.Substring(0, index2);
		if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(3, "Animal/CAT001");}
		else LoadStandalone(3, "Animal/CAT001");	// 小物扱いにする。
		
		getChar(3).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(3).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		// アニメ
		
		PlayMotion(0, "mot_mission_neko_ok", loop_:false);
		PlayMotion(3, "mot_neko_ok", loop_:false);
		missionEFFSE("mot_mission_neko_ok");
		
		// カメラは何でもいい
		
		PlayCamera("cam_mission_neko");
		
		
		// ハートやぶれて格好いい感じのエフェクトが出るまで待つ
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(0.5F);

		UnityEngine.Time.timeScale = 1f;
		addLog("よしっ");
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(1.5F);
		
		destroyChar(3);

		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__item_after__", "item_after");
		yield break;
		
	}

	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __neko_ng__()
	{
		// Loads two models, CAT001 into slot 3 and TGR010 into slot 4, each through the same
		// chrPLC test. Both are destroyed before returning through __play_after__.
		addLog("アイテム獲得のチャンス到来！");
		
		
		UnityEngine.Time.timeScale = 0.5f;

		string path;
		
		// キャラ指定
		path = "Animal/CAT001";	//CAT001 neko これで装着できているね
		
		int index1 = path.LastIndexOf("/");
		if (index1 >= 0) path = path.Substring(index1+1);
		int index2 = path.LastIndexOf(".");
		if (index2 >= 0) path = path.Substring(0, index2);
		if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(3, "Animal/CAT001");}
		else LoadStandalone(3, "Animal/CAT001");	// 小物扱いにする。

		getChar(3).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(3).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		
		// path is reused for the second model. The cut and prefix test run again on Animal/TGR010,
		// which gives TGR010 and so LoadStandalone.
		path = "Animal/TGR010";	//TGR010 TORA
		
		int index01 = path.LastIndexOf("/");
		if (index01 >= 0) path = path.Substring(index01+1);
		int index02 = path.LastIndexOf(".");
		if (index02 >= 0) path = path.Substring(0, index02);
		if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(4, "Animal/TGR010");}
		else LoadStandalone(4, "Animal/TGR010");	// 小物扱いにする。
		
		getChar(4).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(4).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		// アニメ
		
		PlayMotion(0, "mot_mission_neko_ng", loop_:false);
		PlayMotion(3, "mot_neko_ng", loop_:false);
		PlayMotion(4, "mot_tora", loop_:false);
		missionEFFSE("mot_mission_neko_ng");
		
		// カメラは何でもいい

		PlayCamera("cam_mission_neko");
		
		
		// ハートやぶれて格好いい感じのエフェクトが出るまで待つ
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(0.5F);

		UnityEngine.Time.timeScale = 1f;
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(1.5F);
		
		destroyChar(3);
		destroyChar(4);
		
		addLog("あぶなかったぜ");
		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__play_after__", "play_after");
		yield break;
		
	}

	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __hato_ok__()
	{
		// Same flow as __neko_ok__ with PGA001 in slot 5 and cam_mission_hato.
		addLog("アイテム獲得のチャンス到来！");
		
		UnityEngine.Time.timeScale = 0.5f;

		string path;
		
		// キャラ指定
		path = "Animal/PGA001";	//PGA001 hato これで装着できているね
		
		int index1 = path.LastIndexOf("/");
		if (index1 >= 0) path = path.Substring(index1+1);
		int index2 = path.LastIndexOf(".");
		if (index2 >= 0) path = path.Substring(0, index2);
		if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(5, "Animal/PGA001");}
		else LoadStandalone(5, "Animal/PGA001");	// 小物扱いにする。
		
		getChar(5).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(5).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		// アニメ
		
		PlayMotion(0, "mot_mission_hato_ok", loop_:false);
		PlayMotion(5, "mot_hato_ok", loop_:false);
		missionEFFSE("mot_mission_hato_ok");
		
		// カメラは何でもいい
		
		PlayCamera("cam_mission_hato");
		
		
		// ハートやぶれて格好いい感じのエフェクトが出るまで待つ
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(0.5F);

		UnityEngine.Time.timeScale = 1f;
		addLog("よしっ");
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(1.5F);
		
		destroyChar(5);
		
		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__item_after__", "item_after");
		yield break;
		
	}
	
	//-----------------------------------------------
	// ワーク表示メイン画面

	public IEnumerator __hato_ng__()
	{
		// Uses PGA001 in slot 5 and PGA002 in slot 4. Slot 4 is also used by __neko_ng__, which
		// destroys its model before leaving.
		addLog("アイテム獲得のチャンス到来！");


		UnityEngine.Time.timeScale = 0.5f;

		
		string path;
		
		// キャラ指定
		path = "Animal/PGA001";	//PGA001 hato これで装着できているね
		
		int index1 = path.LastIndexOf("/");
		if (index1 >= 0) path = path.Substring(index1+1);
		int index2 = path.LastIndexOf(".");
		if (index2 >= 0) path = path.Substring(0, index2);
		if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(5, "Animal/PGA001");}
		else LoadStandalone(5, "Animal/PGA001");	// 小物扱いにする。

		getChar(5).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(5).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		
		path = "Animal/PGA002";
		
		int index01 = path.LastIndexOf("/");
		if (index01 >= 0) path = path.Substring(index01+1);
		int index02 = path.LastIndexOf(".");
		if (index02 >= 0) path = path.Substring(0, index02);
		if( path.Substring(0,6) == "chrPLC"){ LoadComponentModel(4, "Animal/PGA002");}
		else LoadStandalone(4, "Animal/PGA002");	// 小物扱いにする。
		
		getChar(4).rootObject().transform.localEulerAngles = new Vector3(0, 90, 0);
		getChar(4).rootObject().transform.localPosition = new Vector3((float)chrPos[0], (float)chrPos[1], (float)chrPos[2]);
		
		// アニメ
		
		PlayMotion(0, "mot_mission_hato_ng", loop_:false);
		// In this state slot 5 plays mot_hato_ok while slot 4 plays mot_hato_ng.
		PlayMotion(5, "mot_hato_ok", loop_:false);
		PlayMotion(4, "mot_hato_ng", loop_:false);
		missionEFFSE("mot_mission_hato_ng");
		
		// カメラは何でもいい
		
		PlayCamera("cam_mission_hato");
		
		
		// ハートやぶれて格好いい感じのエフェクトが出るまで待つ
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(0.5F);

		UnityEngine.Time.timeScale = 1f;
		
		if(traceWait){}	// 警告びよーん対策
		yield return new WaitForSeconds(1.5F);
		
		destroyChar(5);
		destroyChar(4);
		
		addLog("あぶなかったぜ");
		if(eraseAllEffectAtGo) EraseAllEffects();
		changeCurrent("__play_after__", "play_after");
		yield break;
		
	}


	//------------------------------------------------


	public void missionEFFSE(string motname){



		// Maps a player motion name to its effects and sounds. A name with no case in the switch
		// produces nothing.
		Action eraebd;
		EffectPlayer ef;


		// The fight cases target character 1, the enemy slot. The car, neko and hato cases target
		// character 0, the player.
		switch(motname){

		case "mot_mission_attack_1_N":
			
			eraebd = delegate {
				
			};
			
			// In each fight case the hit effect, its sound and the coin effect share one timing
			// value, here 0.7, given as the fifth EmitEffect argument and as the EmitSound
			// argument.
			EmitEffect("Prefabs/PAR_MissleHitA", 1, "Waist", true, 0.7f, 0.3f, eraebd);
			EmitSound("Mission/tyg_ballbuster", 0.7f);
			
			eraebd = delegate {
				
			};
			// EmitEffect's return is kept so OffsetOnBone can be set. A zero offset adds no shift
			// from the Waist bone.
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "Waist", false, 0.7f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			EmitSound("Mission/money_augument1", 0.7f);
			
			break;

		case "mot_mission_attack_2_N":

			eraebd = delegate {
				
			};
			
			EmitEffect("Prefabs/PAR_MissleHitA", 1, "HeadT", true, 0.6f, 0.4f, eraebd);
			EmitSound("Mission/coconut_hithead", 0.6f);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "HeadT", false, 0.6f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			EmitSound("Mission/money_augument1", 0.6f);
			
			break;

		case "mot_mission_attack_3_N":

			eraebd = delegate {
				
			};
			
			EmitEffect("Prefabs/PAR_MissleHitA", 1, "HeadT", true, 0.5f, 0.5f, eraebd);
			EmitSound("Mission/ena_krtn_pole_a", 0.5f);
			// This second sound uses 1, while every other call in this case uses 0.5.
			EmitSound("Mission/comic_bane_biyoon1", 1f);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "HeadT", false, 0.5f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			EmitSound("Mission/money_augument1", 0.5f);
			
			break;

		case "mot_mission_gun_1_N":

			EmitSound("Mission/comic_bane_short", 0.5f);

			// Two shots at 0.7 and 0.8. Each pass emits a blast effect and a bullet sound at
			// p2s[i], and the length p2s[i] + 0.3 - p2s[i] comes to about 0.3 for both, e.g. 0.7 +
			// 0.3 - 0.7.
			for(int i=0 ; i<2 ; i++){

				double[] p2s = {0.7f, 0.8f};
				
				eraebd = delegate {
					
				};
				EmitEffect("Prefabs/PAR_BlastHitA", 1, "Waist", false, (float)p2s[i], (float)(p2s[i] + 0.3f-p2s[i]), eraebd);
				EmitSound("Mission/zakocommon_trvdmg_bullet", (float)p2s[i]);
				
			}

			eraebd = delegate {
				
			};
			// The coin effect and its sound follow the second shot at 0.8.
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "Waist", false, 0.8f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);

			EmitSound("Mission/money_augument1", 0.8f);
			
			break;
			
		case "mot_mission_gun_2_N":
			
			eraebd = delegate {
				
			};
			
			EmitEffect("Prefabs/PAR_BlastHitA", 1, "Waist", false, 0.6f, 0.3f, eraebd);
			EmitSound("Mission/zakocommon_trvdmg_bullet", 0.6f);
			EmitSound("Mission/sfx_huttobi5", 0.7f);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "Waist", false, 0.6f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			EmitSound("Mission/money_augument1", 0.6f);
			
			break;
			
		case "mot_mission_gun_3_N":
			
			eraebd = delegate {
				
			};
			
			// This case uses SpineB and times its bullet sound at 0.5, ahead of the 0.6 effect.
			EmitEffect("Prefabs/PAR_BlastHitA", 1, "SpineB", false, 0.6f, 0.3f, eraebd);
			EmitSound("Mission/zakocommon_trvdmg_bullet", 0.5f);
			EmitSound("Mission/enm_grd_ironpole_Rtk", 0.6f);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "SpineB", false, 0.6f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			EmitSound("Mission/money_augument1", 0.6f);
			
			break;
			
		case "mot_mission_nage_1_N":
			
			eraebd = delegate {
				
			};
			
			// The nage cases pass true as the fourth EmitEffect argument, as the attack cases do,
			// while the gun cases pass false.
			EmitEffect("Prefabs/PAR_StarHitA", 1, "HeadT", true, 0.7f, 0.3f, eraebd);
			EmitSound("Mission/container_hit", 0.7f);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "HeadT", false, 0.7f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			EmitSound("Mission/money_augument1", 0.7f);
			
			break;
			
		case "mot_mission_nage_2_N":
			
			eraebd = delegate {
				
			};
			
			EmitEffect("Prefabs/PAR_StarHitA", 1, "HeadT", true, 0.7f, 0.3f, eraebd);
			EmitSound("Mission/ena_krtn_pole_a", 0.7f);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "HeadT", false, 0.7f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			EmitSound("Mission/money_augument1", 0.7f);
			
			break;
			
		case "mot_mission_nage_3_N":
			
			eraebd = delegate {
				
			};
			
			EmitEffect("Prefabs/PAR_StarHitA", 1, "Neck", true, 0.6f, 0.4f, eraebd);
			EmitSound("Mission/tkl_sfx_gekitotu_lite", 0.6f);
			EmitSound("Mission/landmine_erasebomb_a", 0.8f);
			
			eraebd = delegate {
				
			};
			// The coin length here is 1.6, against 1.5 in every other case.
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_M", 1, "Neck", false, 0.6f, 1.6f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			EmitSound("Mission/money_augument1", 0.6f);
			
			break;
			
		case "mot_mission_car_ok":
			
			// 勝利時のドーン
			EmitSound("Mission/Jingle_Hakken", 0.15f);
			// The _ok cases play a 0.15 jingle, then mission_point and the large coin effect on
			// the player.
			EmitSound("Mission/mission_point", 0.5f);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_L", 0, "Waist", false, 0.5f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			EmitSound("Mission/money_augument1", 0.5f);
			break;

		case "mot_mission_car_ng":

			// 勝利時のドーン
			EmitSound("Mission/Jingle_Hakken", 0.15f);

			eraebd = delegate {
				
			};
			
			// The _ng cases drop mission_point and instead add a hit effect on the player, the
			// small coin effect and an Eff_Ouch effect on Root.
			EmitEffect("Prefabs/PAR_StarHitA", 0, "Waist", true, 0.5f, 0.5f, eraebd);
			EmitSound("Mission/kick_the_dustbox_a", 0.5f);
			EmitSound("Mission/gs_caraway", 0.6f);	//車が弾ける時

			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_S", 0, "Waist", false, 0.5f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Ouch", 0, "Root", false, 0.5f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			
			EmitSound("Mission/money_augument1", 0.5f);
			break;

		case "mot_mission_neko_ok":
			
			// 勝利時のドーン
			EmitSound("Mission/neko_catch_b", 0.15f);
			EmitSound("Mission/mission_point", 0.5f);
			
			eraebd = delegate {
				
			};
			// The coin effect follows WPN_R, the same part the fallback weapon is attached to in
			// __start__.
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_L", 0, "WPN_R", false, 0.7f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			EmitSound("Mission/money_augument1", 0.7f);
			break;			
			
		case "mot_mission_neko_ng":
			
			// 勝利時のドーン
			EmitSound("Mission/neko_catch_b", 0.15f);

			eraebd = delegate {
				
			};
			
			EmitEffect("Prefabs/PAR_MissleHitA", 0, "Waist", true, 0.5f, 0.5f, eraebd);
			EmitSound("Mission/slotability_tiger_bout_d", 0.5f);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_S", 0, "Waist", false, 0.7f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);

			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Ouch", 0, "Root", false, 0.7f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			
			EmitSound("Mission/money_augument1", 0.7f);
			break;
			
		case "mot_mission_hato_ok":
			
			// 勝利時のドーン
			EmitSound("Mission/Hato_Naki_C", 0.15f);
			EmitSound("Mission/mission_point", 0.5f);
			
			eraebd = delegate {
				
			};
			// Uses WPN_L here, against WPN_R in the neko_ok case.
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_L", 0, "WPN_L", false, 0.7f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			EmitSound("Mission/money_augument1", 0.7f);
			break;			
			
		case "mot_mission_hato_ng":
			
			// 勝利時のドーン
			EmitSound("Mission/Hato_Naki_C", 0.15f);
			
			eraebd = delegate {
				
			};
			
			EmitEffect("Prefabs/PAR_MissleHitA", 0, "Neck", true, 0.6f, 0.4f, eraebd);
			EmitSound("Mission/Hato_Osoi_Fly_C", 0.6f);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Mission_Coin_S", 0, "Waist", false, 0.7f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			eraebd = delegate {
				
			};
			ef = EmitEffect("Prefabs/Eff_Ouch", 0, "Root", false, 0.7f, 1.5f, eraebd);
			(ef.OffsetOnBone) = new Vector3(0, 0, 0);
			
			
			EmitSound("Mission/money_augument1", 0.7f);
			break;


		}



	}
}
//-------------------------------------------------------
// end of file
