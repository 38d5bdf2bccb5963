/*
 * Each test places one script in an empty engine host, then runs the host's clock by frames or
 * seconds and checks positions, the time scale and animation clips against the timings traced
 * below. The tests share the host's static state, so assembly parallelization is off and they run
 * one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scrolling stage's, the player's and the cameras' scripts, each placed in a scene by the engine host as the start program places it.
public class StageSceneTests
{
	/// <summary>
	/// xUnit makes a new instance for every test, so the host is reset before each one.
	/// </summary>
	public StageSceneTests() { EngineHost.Reset(); }

	static T Place<T>() where T : MonoBehaviour
	{
		T behaviour = EngineHost.Place(typeof(T)).GetComponent<T>();
		// This frame lets the new script run once, so anything it spawns on starting is already in
		// the scene when the caller checks.
		EngineHost.Frame();
		return behaviour;
	}
	/// <summary>
	/// Copies are matched by their full name, such as "stage(Clone)", in the order the scene lists
	/// them.
	/// </summary>
	static GameObject[] Named(string name) { return Engine.sceneObjects.Where(g => g.name == name).ToArray(); }

	[Fact]
	public void StageSpawnPlacesTwoSegmentsThenOneMoreEachPeriod()
	{
		Place<stage_spawn_corridor>();
		Assert.Equal(new[] { -58.7f, 50f }, Named("stage(Clone)").Select(g => g.transform.position.x));
		Assert.All(Named("stage(Clone)"), g => Assert.Equal(14f, g.transform.position.z));
		// Nothing new appears by 21.6 s but a third segment is there by 21.8 s, so the spawn
		// period ends in between; the new segment enters at x = 50, as the second did.
		EngineHost.RunSeconds(21.6f);
		Assert.Equal(2, Named("stage(Clone)").Length);
		EngineHost.RunSeconds(0.2f);
		Assert.Equal(new[] { -58.7f, 50f, 50f }, Named("stage(Clone)").Select(g => g.transform.position.x));
	}

	[Fact]
	public void StageMoveGoesLeftAtItsSpeedAndIsRemovedAfterItsDelay()
	{
		stage_move move = Place<stage_move>();
		move.delete = 1f;
		EngineHost.RunSeconds(0.5f);
		Assert.InRange(move.transform.position.x, -3.0f, -2.6f);
		EngineHost.RunSeconds(0.6f);
		// Unity's == reports a destroyed object as null, so this holds once 1.1 s have passed the
		// 1 s delete delay.
		Assert.True(move.gameObject == null);
	}

	[Fact]
	public void TimedRemovalHappensOnceTheFirstTimerEnds()
	{
		destroyThisTimed timed = Place<destroyThisTimed>();
		obj_delete deleted = Place<obj_delete>();
		EngineHost.RunSeconds(1.9f);
		// A Unity object converts to false once destroyed: obj_delete goes between 1.9 and 2.1 s,
		// and destroyThisTimed goes later, by 5.1 s.
		Assert.True(timed && deleted);
		EngineHost.RunSeconds(0.2f);
		Assert.True(timed && !deleted);
		EngineHost.RunSeconds(3f);
		Assert.False(timed);
	}

	[Fact]
	public void TreasureOpenPutsACopyOfItsPrefabUnderItAtItsOrigin()
	{
		Treasure_open box = Place<Treasure_open>();
		box.transform.position = new Vector3(3, 1, 0);
		// An animation event of the opening clip sends this message.
		box.gameObject.SendMessage("CreateGameObjectAsChild");
		Transform child = box.transform.GetChild(0);
		Assert.Equal("createrprefab(Clone)", child.name);
		Assert.Equal(new Vector3(3, 1, 0), child.position);
	}

	[Fact]
	public void PlayerFireSlowsTimeSpawnsAndRestoresAfterTheWait()
	{
		Player player = Place<Player>();
		EngineHost.Press("Fire1");
		Assert.Equal(0.2f, Time.timeScale);
		Assert.Equal("mot_mission_hato_ok", player.animation.playingClip);
		Assert.Equal(new Vector3(19.2f, 0, 13.4f), Named("enemy(Clone)").Single().transform.position);
		// 0.72 seconds at a time scale of 0.2 are 3.6 seconds of the device's clock.
		EngineHost.RunSeconds(3.5f);
		Assert.Equal(0.2f, Time.timeScale);
		EngineHost.RunSeconds(0.2f);
		// Between 3.5 and 3.7 s the scale returns to 1, and the run loop is the only clip left
		// queued.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { "mot_mission_run_loop" }, player.animation.queuedClips);
	}

	[Fact]
	public void CameraSecondPressInSlowMotionKeepsTheSlowSpeed()
	{
		camera cam = Place<camera>();
		EngineHost.Press("Fire1");
		Time.timeScale = 0.5f;
		EngineHost.Press("Fire2");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal("cam_mission_neko", cam.animation.playingClip);
		// 0.45 s of clip at a time scale of 0.5 takes 0.9 s of the device's clock; the added 0.1 s
		// makes the wait 1.0 s.
		EngineHost.RunSeconds(0.45f / 0.5f + 0.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("cam_mission_loop", cam.animation.queuedClips);
	}

	[Fact]
	public void QueuedClipListsPlayInOrder()
	{
		bossscene_camera_test boss = Place<bossscene_camera_test>();
		Assert.Equal("cam_TGR_attack_01", boss.animation.playingClip);
		// The first clip plays at once with 219 more waiting behind it, and the second takes over
		// within 1.05 s.
		Assert.Equal(219, boss.animation.queuedClips.Length);
		EngineHost.RunSeconds(1.05f);
		Assert.Equal("cam_TGR_attack_02", boss.animation.playingClip);
	}

	[Fact]
	public void OrbitAndTargetCamerasFollowTheirControls()
	{
		MouseOrbit orbit = Place<MouseOrbit>();
		orbit.target.position = new Vector3(0, 1, 0);
		EngineHost.Drag(10, 0);
		// 10 pixels are 1 on the Mouse X axis: 250 * 0.02 = 5 degrees, at the slider's distance 0.8.
		Assert.Equal(5f, orbit.transform.eulerAngles.y, 3);
		// The last argument rounds both values to 3 decimals before they are compared.
		Assert.Equal(0.8f, Vector3.Distance(orbit.transform.position, orbit.target.position), 3);

		CameraTargetControl target = Place<CameraTargetControl>();
		target.CameraTargetY = 2f;
		EngineHost.RunFrames(2);
		Assert.Equal(1.65f, target.transform.position.y);
	}
}
