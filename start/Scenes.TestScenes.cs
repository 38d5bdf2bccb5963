// The test and debug scenes: each tester placed with the objects its code finds.
using UnityEngine;

static partial class Scenes
{
	static partial void AddTestScenes()
	{
		// The scene players find their camera as "ScenePlayerCamera".
		table["SMissionTest"] = () => { Objects("ScenePlayerCamera"); Place<SMissionTest>("SMissionTest"); };
		table["SBossMotTest"] = () => { Objects("ScenePlayerCamera"); Place<SBossMotTest>("SBossMotTest"); };
		table["SPvpMotTest"] = () => { Objects("ScenePlayerCamera"); Place<SPvpMotTest>("SPvpMotTest"); };
		table["SMyroomMotTest"] = () => { Objects("ScenePlayerCamera"); Place<SMyroomMotTest>("SMyroomMotTest"); };
	}
}
