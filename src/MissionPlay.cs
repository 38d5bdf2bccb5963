/*
 * Loads a mission stage and its UI. Start launches MainProg, which shows the full-screen loading
 * panel if one exists and looks up the master record for the current world, area, round and
 * mission. It then picks a stage number from that record's background name, loads and instantiates
 * that stage bundle, waits for the character bundles, and finally adds the panel scene. Each wait
 * polls readiness once per frame.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MissionPlay : NMHBehaviour
{
  public void Start()
  {
    StartCoroutine(MainProg());
  }

  public IEnumerator MainProg()
  {
    var fullld = SystemProgram.GetCommonPanelUI().FullNowLoading;
    if (fullld != null) fullld.show();

    var cmd = CurrentMissionData.Instance();
    MissionMaster mst = null;
    var worldNo = cmd.getWorldNo();
    var areaNo = cmd.getAreaNo();
    var roundNo = cmd.getRoundNo();
    var missionNo = cmd.getMissionNo();
    var mstid = -9999;
    try
    {
      mstid = MasterDBUtil.FindMissionMasterID(worldNo, areaNo, roundNo, missionNo);
      // A negative ID makes the checked cast throw, so mst stays null and the default background
      // is used.
      mst = MasterDB.getMissionMaster(checked((uint)mstid));
    }
    catch (System.Exception)
    {
      // do nothing
    }
    var bg = mst != null ? "Missions/" + mst.bg : "Missions/s_mission1";
    var bgid = 1;
    var prefix = "s_mission";
    var bgname = ExtensionModule.FileBasename(bg);
    // The number after the prefix becomes the stage ID, so "s_mission3" gives 3. A non-numeric
    // suffix fails to parse and leaves the ID at 1.
    if (bgname.StartsWith(prefix) && bgname.Length > prefix.Length)
    {
      try
      {
        bgid = int.Parse(bgname.Substring(prefix.Length));
      }
      catch (System.Exception)
      {
        // do nothing
      }
    }
    if (TutorialBase.IsInTutorial())
    {
      // In the tutorial, stage 11 is used whatever the mission's background is.
      bgid = 11;
    }
    ResourceLoader.LoadMissionStageBundle(bgid);
    while (!ResourceLoader.IsMissionStageBundleReady(bgid))
    {
      yield return null;
    }
    ResourceLoader.InstantiateMissionStageMainAsset(bgid);
    // The bundle is unloaded only after its main asset has been instantiated from it.
    ResourceLoader.UnloadMissionStageBundle(bgid);

    ResourceLoader.LoadMissionCharBundles();
    while (!ResourceLoader.IsMissionCharBundlesReady())
    {
      yield return null;
    }

    var co = Application.LoadLevelAdditiveAsync("s_mission_normal_panel");
    // Yielding the async operation resumes this coroutine only once the panel scene has finished
    // loading.
    yield return co;
  }
}
