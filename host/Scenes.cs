// The scenes of the game as Unity would load them: their root objects and inspector values (blank placeholders).
using System;
using UnityEngine;

public static class Scenes
{
	internal static T Blank<T>(string name) where T : UnityEngine.Object
	{
		return (T)Resources.Load("scene/" + name, typeof(T));
	}

	static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	// Engine.SceneLoader: builds the named scene; false when the host has no such scene.
	public static bool Build(string name)
	{
		switch (name) {
		case "StartMenu":
			SdkObjects();
			MenuGUI title = Make("MenuGUI", typeof(MenuGUI), typeof(AudioSource)).GetComponent<MenuGUI>();
			title.backdrop = Blank<Texture2D>("title_backdrop");
			title.fadeOutTexture = Blank<Texture>("fade_out");
			title.touchText = Blank<Texture2D>("touch_text");
			return true;
		case "menu_main":
		case "menu_stage":
			SdkObjects();
			Make("Main Camera", typeof(Camera), typeof(AudioSource));
			GameObject obj3d = Make("obj3d camera", typeof(Camera));
			menu_control_script ctrl = Make("controller", typeof(menu_control_script), typeof(AudioSource)).GetComponent<menu_control_script>();
			ctrl.aclips = new AudioClip[8];
			for (int i = 0; i < 8; i++) ctrl.aclips[i] = Blank<AudioClip>("menu_se_" + i);
			ctrl.confirmStyle = new GUIStyle();
			ctrl.LoadTipStyle = new GUIStyle();
			ctrl.JPSkin = Blank<GUISkin>("jp_skin");
			ctrl.obj3d = Blank<RenderTexture>("obj3d");
			ctrl.obj3dgameobject = obj3d;
			if (name == "menu_stage") ctrl.next_menu = 7;	// the game entry screen
			return true;
		case "DemoCourseSelect":
			DemoCourseSelect pick = Make("DemoCourseSelect", typeof(DemoCourseSelect)).GetComponent<DemoCourseSelect>();
			pick.gSkin = Blank<GUISkin>("demo_skin");
			pick.backdrop = Blank<Texture2D>("demo_backdrop");
			pick.fadeOutTexture = Blank<Texture>("fade_out");
			pick.guistyle = new GUIStyle();
			pick.titlestyle = new GUIStyle();
			return true;
		case "Ending":
			SdkObjects();
			EndingCredits end = Make("EndingCredits", typeof(EndingCredits), typeof(AudioSource)).GetComponent<EndingCredits>();
			end.backDrop = Blank<Texture>("ending_backdrop");
			end.touchTex = Blank<Texture>("touch_text");
			return true;
		default:
			return GameScenes.Build(name);
		}
	}

	// The SDK controllers live across scenes (DontDestroyOnLoad); a second copy destroys itself, as in Unity.
	static void SdkObjects()
	{
		Make("OFSDKController", typeof(OFSDKController));
		Make("GreeSDKController", typeof(GreeSDKController));
	}
}
