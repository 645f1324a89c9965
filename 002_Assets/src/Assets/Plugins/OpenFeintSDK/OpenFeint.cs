/*
 * Exposes one static OpenFeint API to game code and routes each call by Application.platform. On
 * iOS a call goes to OpenFeintIOS, on Android to OpenFeintAndroid, and on any other platform it
 * does nothing. The user getters return fixed strings on other platforms. Callback registration
 * goes to the OFSDKController singleton, and the JSON helpers wrap MiniJSON for the controller's
 * reply handlers.
 */
using UnityEngine;
using System.Collections;

public class OpenFeint {
	/// <summary>
	/// Called from OFSDKController.Awake. Only the Android branch uses pkgName, to find the Java
	/// activity class.
	/// </summary>
	public static void Init(string pkgName) {
	
		if(UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
		{
			OpenFeintIOS.Init();
		}
		else if(UnityEngine.Application.platform == RuntimePlatform.Android)
		{
			OpenFeintAndroid.Init(pkgName);
		}
	}

	/// <summary>
	/// SharedInstance is null until an OFSDKController has woken, so calling this earlier throws
	/// NullReferenceException.
	/// </summary>
	public static void SetDialogCallback(string objectName, string methodName) {
		OFSDKController.SharedInstance().SetDialogCallback(objectName, methodName);
	}
		
	public static void SetRequestCallback(string objectName, string methodName) {
		OFSDKController.SharedInstance().SetRequestCallback(objectName, methodName);
	}

	/// <summary>
	/// Other platforms fall through both branches, so the call is a silent no-op, for example in
	/// the editor.
	/// </summary>
	public static void OpenDashboard(int page, string leaderboard) {
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			OpenFeintIOS.OpenDashboard(page, leaderboard);
		} 
		else if (UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
			OpenFeintAndroid.OpenDashboard(page, leaderboard);
		}
	}
	
	/// <summary>
	/// The score is logged on every platform before dispatch, including platforms where nothing
	/// else happens.
	/// </summary>
	public static void PostScore(string leaderboardid, string message, int score) {
        Debug.Log("PostScore "+leaderboardid + " " + message +" " +score);
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			OpenFeintIOS.PostScore(leaderboardid, message, score);
		} 
		else if (UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
			OpenFeintAndroid.PostScore(leaderboardid, message, score);
		}
	}

	public static void UnlockAchievement(string acheivementid){
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			OpenFeintIOS.UnlockAchievement(acheivementid);
		} 
		else if (UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
			OpenFeintAndroid.UnlockAchievement(acheivementid);
		}
	}

	public static void InAppPurchaseStart(string itemid){
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			OpenFeintIOS.InAppPurchaseStart(itemid);
		} 
		else if (UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
			OpenFeintAndroid.InAppPurchaseStart(itemid);
		}
	}

	public static void AdsShow(bool show){
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			OpenFeintIOS.adMob_show(show);
		} 
		else if (UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
			OpenFeintAndroid.adMob_show(show);
		}
	}

	public static void OfxSynchronized(){
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			OpenFeintIOS.OfxSynchronized();
		} 
		else if (UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
			OpenFeintAndroid.OfxSynchronized();
		}
	}
	
	/// <summary>
	/// Neither branch matches outside iOS and Android, so the editor gets "Not Logged In" instead
	/// of a real name.
	/// </summary>
	public static string GetOFUserName() {
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			return OpenFeintIOS.GetOFUserName();
		} 
		else if (UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
			return OpenFeintAndroid.GetOFUserName();
		}
		else{
			return "Not Logged In";
		}
	}
	
	/// <summary>
	/// Off device this returns "0", the same value OpenFeintAndroid returns when it is not enabled.
	/// </summary>
	public static string GetOFUserID() {
		if (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			return OpenFeintIOS.GetOFUserID();
		} 
		else if (UnityEngine.Application.platform == RuntimePlatform.Android) 
		{
			return OpenFeintAndroid.GetOFUserID();
		}
		else{
			return "0";
		}
	}
	
	/// <summary>
	/// True only on Android, even though most calls here also dispatch on iOS.
	/// OFSDKController.Start uses it to decide whether to attach the JNI thread.
	/// </summary>
	public static bool IsEnabled() {
		if (UnityEngine.Application.platform == RuntimePlatform.Android) {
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

	/// <summary>
	/// Returns MiniJSON's result as a plain object; callers cast it, for example to Hashtable.
	/// </summary>
	public static object JsonDecode(string input){
		object jsonDecodedObject = MiniJSON.JsonDecode(input);
		return jsonDecodedObject;
	}
	
	
	public static void OFLog(string s){
		Debug.Log("UnityOFLog:"+s);
	}
}
