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
		// MoveToFinger moves to the finger through the main camera, keeping its depth in front of it.
		table["MoveToFinger"] = () => { Place<Camera>("Main Camera").gameObject.tag = "MainCamera"; Place<MoveToFinger>("MoveToFinger", m => m.transform.position = new Vector3(0, 0, 10)); };
		// TestButton and test1 take their clicks from NGUI's camera.
		table["TestButton"] = () => { Place<UICamera>("UI Root/Camera"); Place<TestButton>("UI Root/Camera/TestButton"); };
		table["test1"] = () => { Place<UICamera>("UI Root/Camera"); Place<test1>("UI Root/Camera/test1"); };
		// SoftkeyboardMain's label button opens the soft keyboard on a press through NGUI's camera.
		table["SoftkeyboardMain"] = () =>
		{
			Place<UICamera>("UI Root/Camera");
			FontLabelCollider button = Place<FontLabelCollider>("UI Root/Camera/LabelButton");
			Place<SoftkeyboardMain>("SoftkeyboardMain", m => m.labelButton = button.gameObject);
		};
		// AreaSelectDebug fills the mission select view of the scene.
		table["AreaSelectDebug"] = () => { NMHBehaviour.instantiateResource("UI/mission_select/MissionSelectView"); Place<AreaSelectDebug>("AreaSelectDebug", a => a.エリア番号 = 1); };
		// DialogMain opens its panel's dialog every 3 s; the panel's label takes the text through LabelHelper.
		table["DialogMain"] = () =>
		{
			LabelHelper label = Place<LabelHelper>("DialogPanel/Label", h => h.label = h.GetComponent<UILabel>());
			DialogController panel = Place<DialogController>("DialogPanel", d => { d.dialog = Objects("DialogPanel/Dialog"); d.label = label.gameObject; });
			Place<DialogMain>("DialogMain", m => m.dialogPanel = panel.gameObject);
		};
		// TutorialEndTest shows its outcome on its label.
		table["TutorialEndTest"] = () => Place<TutorialEndTest>("TutorialEndTest", t => t.label = Objects("TutorialEndTest/Label").GetComponent<NMHLabel>());
	}
}
