using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameSystem : MonoBehaviour
{
	// course codes by field number (GameDefine.MAP_JP .. MAP_SP), as in GAME_COURSE and the scene names
	private static string[] mapCode = new string[] { "jp", "sf", "fr", "ny", "de", "hk", "uk", "ca", "it", "ch", "sp" };
	// RANK_ key prefix by GameDefine.MODE_DEMO .. MODE_TRICKEVENT
	private static string[] modePrefix = new string[] { "dm", "sr", "bb", "eb", "tm", "fr", "tr", "ev" };
	private static int CHEAT_MAX = 7;

	public bool ResultClosed;
	public bool RankClosed;
	private SpriteEffect guiEffect;

	public virtual void Awake()
	{
		guiEffect = GameObject.Find("guieffect").GetComponent("SpriteEffect") as SpriteEffect;
	}

	// screen height / width (the callers use them on iPhone only)
	public static float getIPW()
	{
		return Screen.height;
	}

	public static float getIPH()
	{
		return Screen.width;
	}

	public static string GetMapCode(int field)
	{
		return (field >= 0 && field < mapCode.Length) ? mapCode[field] : mapCode[0];
	}

	public static string GetModePrefix(int mode)
	{
		return (mode >= 0 && mode < modePrefix.Length) ? modePrefix[mode] : modePrefix[0];
	}

	public static bool UsingCheats()
	{
		for (int i = 0; i < CHEAT_MAX; i++)
		{
			if (PlayerPrefs.GetInt("CHEAT_" + i, 0) == 1)
			{
				return true;
			}
		}
		return false;
	}

	// fade the screen to covered / back, through SpriteEffect's fade sprite
	public virtual void WhiteOut()
	{
		guiEffect.alpha = Mathf.Max(guiEffect.alpha, 0.01f);
		guiEffect.fadeDir = 1;
	}

	public virtual void WhiteIn()
	{
		guiEffect.fadeDir = -1;
	}

	// retry: load the current game scene again
	public virtual void SystemReInit()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}

	// world tour: go on to the next stage (the menu shows STAGE_SET and lets the player pick up to PASS_STAGE)
	public virtual void WtDatNextStage()
	{
		int stage = UnityBuiltins.parseInt(PlayerPrefs.GetString("STAGE_SET")) + 1;
		PlayerPrefs.SetString("STAGE_SET", string.Empty + stage);
		if (PlayerPrefs.GetInt("PASS_STAGE", 0) < stage)
		{
			PlayerPrefs.SetInt("PASS_STAGE", stage);
		}
	}
}
