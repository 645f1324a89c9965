using System.Runtime.InteropServices;
using System.Collections;
using UnityEngine;

public class OpenFeintIOS {
		#if ((UNITY_IPHONE) && (!UNITY_EDITOR))
			[DllImport("__Internal")]	private static extern void _ofios_Init();
			[DllImport("__Internal")]	private static extern void _ofios_OpenDashboard(int page, string leaderboard);
			[DllImport("__Internal")]	private static extern void _ofios_PostScore(string leaderboardid, string message, int score);	
			[DllImport("__Internal")]	private static extern void _ofios_UnlockAchievement(string acheivementid);
			[DllImport("__Internal")]	private static extern void _ofios_InAppPurchaseStart(string itemid);
			[DllImport("__Internal")]	private static extern void _ofios_adMob_show(bool show);
			[DllImport("__Internal")]	private static extern void _ofios_OfxSynchronized();
			[DllImport("__Internal")]	private static extern string _ofios_GetOFUserName();
			[DllImport("__Internal")]	private static extern string _ofios_GetOFUserID();
		#endif

	public static void Init() {
		if (IsEnabled()) {
			#if ((UNITY_IPHONE) && (!UNITY_EDITOR))
				_ofios_Init();
			#endif
		}
		else {
			UnityEngine.Debug.Log ("OFIOS.Init called: method will be ignored in simulator");
		}
	}

	public static void SetDialogCallback(string objectName, string methodName) {
		OFSDKController.SharedInstance().SetDialogCallback(objectName, methodName);
	}
	
	public static void SetRequestCallback(string objectName, string methodName) {
		OFSDKController.SharedInstance().SetRequestCallback(objectName, methodName);
	}
	
	public static void OpenDashboard(int page, string leaderboard) {
		if (IsEnabled()) {
			#if ((UNITY_IPHONE) && (!UNITY_EDITOR))
				_ofios_OpenDashboard(page, leaderboard);
			#endif
		}
		else {
			UnityEngine.Debug.Log ("OFIOS.OpenDashboard called: method will be ignored in simulator");
		}
	}
	
	public static void PostScore(string leaderboardid, string message, int score){
		if (IsEnabled()) {
			#if ((UNITY_IPHONE) && (!UNITY_EDITOR))
			_ofios_PostScore(leaderboardid, message, score);
			#endif
		}
		else {
			UnityEngine.Debug.Log ("OFIOS.PostScore called: method will be ignored in simulator");
		}
	}

	public static void UnlockAchievement(string acheivementid){
		if (IsEnabled()) {
			#if ((UNITY_IPHONE) && (!UNITY_EDITOR))
				_ofios_UnlockAchievement(acheivementid);
			#endif
		}
		else {
			UnityEngine.Debug.Log ("OFIOS.UnlockAchievement called: method will be ignored in simulator");
		}
	}

	public static void InAppPurchaseStart(string itemid){
		if (IsEnabled()) {
			#if ((UNITY_IPHONE) && (!UNITY_EDITOR))
				_ofios_InAppPurchaseStart(itemid);
			#endif
		}
		else {
			UnityEngine.Debug.Log ("OFIOS.InAppPurchaseStart called: method will be ignored in simulator");
		}
	}

	public static void adMob_show(bool show){
		if (IsEnabled()) {
			#if ((UNITY_IPHONE) && (!UNITY_EDITOR))
				_ofios_adMob_show(show);
			#endif
		}
		else {
			UnityEngine.Debug.Log ("OFIOS.adMob_show called: method will be ignored in simulator");
		}
	}

	public static void OfxSynchronized(){
		if (IsEnabled()) {
			#if ((UNITY_IPHONE) && (!UNITY_EDITOR))
				_ofios_OfxSynchronized();
			#endif
		}
		else {
			UnityEngine.Debug.Log ("OFIOS.OfxSynchronized called: method will be ignored in simulator");
		}
	}
	
	public static string GetOFUserName() {
		string ret = null;
		if (IsEnabled()) {
			#if ((UNITY_IPHONE) && (!UNITY_EDITOR))
				ret = _ofios_GetOFUserName();
			#endif
		}
		else {
			ret = "_NO_N_A_M_E";
		}
		
		return ret;
	}
	
	public static string GetOFUserID() {
		string ret = null;
		if (IsEnabled()) {
			#if ((UNITY_IPHONE) && (!UNITY_EDITOR))
				ret = _ofios_GetOFUserID();
			#endif
		}
		else {
			ret = "_NO_I_D";
		}
		return ret;
	}
	
	public static bool IsEnabled() {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			return true;
		}
		else{
			return false;
		}
	}
	
	
	public static string JsonEncode(Hashtable input){
		string jsonEncodedString = MiniJSON.JsonEncode(input);
		return jsonEncodedString;
	}
	
	public static object JsonDecode(string input){
		object jsonDecodedObject = MiniJSON.JsonDecode(input);
		return jsonDecodedObject;
	}
	
	public static void OFLog(string s){
		UnityEngine.Debug.Log("UnityOFLog:"+s);
	}
}
