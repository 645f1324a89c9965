/*
 * Bridges Unity game code to a Java activity on Android through JNI. Init looks up the activity
 * class in the given package and reads its static instance field. It caches method IDs for the
 * dashboard, score, achievement, user and ad calls, and keeps a global reference to the instance.
 * The other calls pack arguments into jvalue arrays and invoke those cached methods on that
 * reference, so Init must run first with a matching package name. Off Android, each call only
 * logs, and the user getters return "0".
 */
using System;
using UnityEngine;
using System.Collections;

public class OpenFeintAndroid {
	/// <summary>
	/// Global reference to the Java activity instance; stays IntPtr.Zero until Init gets past the
	/// class lookup.
	/// </summary>
	private static IntPtr unityApp;
	
	private static IntPtr ptr_deactivateAndOpenAppPortal;
	private static IntPtr ptr_postScore;
	private static IntPtr ptr_postAchievement;
	private static IntPtr ptr_dialog;
	private static IntPtr ptr_inAppPurchase;
	private static IntPtr ptr_adMobShow;
	private static IntPtr ptr_getOFUserName;
	private static IntPtr ptr_getOFUserID;
	private static IntPtr ptr_enableAds;
	
	public static void Init(string pkgName) {
		UnityEngine.Debug.Log ("OpenFeint.Init: Init");

		// Off Android, Init returns before any JNI call, so the cached method IDs and unityApp all
		// stay zero.
		if (!IsEnabled()) {
			return;
		}

		// JNI class names use slashes, so pkgName must be slash-separated, e.g. "com/example/game"
		// gives "com/example/game/ControlUnityPlayerActivity".
		IntPtr cls_Activity = AndroidJNI.FindClass(pkgName + "/ControlUnityPlayerActivity");

		// A failed lookup returns early, leaving unityApp and every method ID unset for the later
		// calls.
		if (System.IntPtr.Zero.Equals (cls_Activity)) {
			OFLog ("packageName mistake pkgName[" + pkgName + "]");
			return;
		}
		OFLog ("packageName setting success pkgName[" + pkgName + "]");
		OFLog("cls_Activity = "+cls_Activity);

		// The descriptor "L<pkg>/ControlUnityPlayerActivity;" is the JNI type signature of a field
		// holding an object of that class.
		IntPtr field_activity = AndroidJNI.GetStaticFieldID(cls_Activity, "mControlUnityPlayerActivity", "L"+pkgName+"/ControlUnityPlayerActivity;");
		IntPtr obj_activity = AndroidJNI.GetStaticObjectField(cls_Activity, field_activity);

		// Each signature must match the Java method exactly; "(ILjava/lang/String;)V" means it
		// takes an int and a String and returns void.
		ptr_deactivateAndOpenAppPortal = AndroidJNI.GetMethodID(cls_Activity, "openDashboard", "(ILjava/lang/String;)V");
		ptr_postScore = AndroidJNI.GetMethodID(cls_Activity, "postScore", "(Ljava/lang/String;Ljava/lang/String;I)V");
		OFLog("ptr_postScore = "+ptr_postScore);
		ptr_postAchievement = AndroidJNI.GetMethodID(cls_Activity, "postAchievement", "(Ljava/lang/String;Z)V");
		OFLog("ptr_postAchievement = "+ptr_postAchievement);
		ptr_getOFUserName= AndroidJNI.GetMethodID(cls_Activity, "getOFUserName", "()Ljava/lang/String;");
		ptr_getOFUserID= AndroidJNI.GetMethodID(cls_Activity, "getOFUserID", "()Ljava/lang/String;");
		ptr_enableAds = AndroidJNI.GetMethodID(cls_Activity,"enableAds","(Z)V");

		// A global reference keeps the activity object usable across later JNI calls, which a
		// local reference from GetStaticObjectField does not.
		unityApp = AndroidJNI.NewGlobalRef(obj_activity);
	}

	public static void SetDialogCallback(string objectName, string methodName) {
		OFSDKController.SharedInstance().SetDialogCallback(objectName, methodName);
	}
	
	public static void SetRequestCallback(string objectName, string methodName) {
		OFSDKController.SharedInstance().SetRequestCallback(objectName, methodName);
	}
	
	public static void OpenDashboard(int page, string leaderboard) {
		if (IsEnabled()) {
			
			// Argument order follows the openDashboard descriptor: the int page first, then the
			// leaderboard String.
			jvalue[] args = new jvalue[2];
			args[0] = new jvalue();
			args[0].i = page;
			args[1] = new jvalue();
			args[1].l = AndroidJNI.NewStringUTF(leaderboard);
			AndroidJNI.CallVoidMethod(unityApp, ptr_deactivateAndOpenAppPortal, args);
		}
		else {
			OFLog("OpenFeint.DeactivateAndOpenAppPortal called: method will be ignored in simulator");
		}

	}
	
	public static void PostScore(string leaderboardid, string message, int score){		
		if (IsEnabled()) {
			jvalue[] args = new jvalue[3];
			args[0] = new jvalue();
			args[0].l = AndroidJNI.NewStringUTF(leaderboardid);
			args[1] = new jvalue();
			args[1].l = AndroidJNI.NewStringUTF(message);
			args[2] = new jvalue();
			args[2].i = score;
			AndroidJNI.CallVoidMethod(unityApp, ptr_postScore, args);
			OFLog("PostScore end score:"+score);
		}
		else {
			OFLog("OpenFeint.PostScore called: method will be ignored in simulator score:"+score);
		}
	}

	public static void UnlockAchievement(string acheivementid){
		if (IsEnabled()) {
			jvalue[] args = new jvalue[2];
			args[0] = new jvalue();
			args[0].l = AndroidJNI.NewStringUTF(acheivementid);
			args[1] = new jvalue();
			// The boolean passed to postAchievement is always true here.
			args[1].z = true;
			AndroidJNI.CallVoidMethod(unityApp, ptr_postAchievement, args);
			OFLog("UnlockAchievement :" + acheivementid);
		}
		else {
			OFLog("OpenFeint.UnlockAchievement called: method will be ignored in simulator acheivementid:" + acheivementid);
		}
	}

	public static void InAppPurchaseStart(string itemid){
	}

	public static void adMob_show(bool show){
		if (IsEnabled()) {
			jvalue[] args = new jvalue[1];
			args[0] = new jvalue();
			// The flag goes to the Java enableAds method, whose descriptor "(Z)V" takes one
			// boolean.
			args[0].z = show;
			AndroidJNI.CallVoidMethod(unityApp, ptr_enableAds, args);
			OFLog("adMob_show :"+show);
		}
		else {
			OFLog("adMob_show method will be ignored in simulator :"+show);
		}
	}

	public static void OfxSynchronized(){

	}
	
	public static string GetOFUserName() {
		if (IsEnabled()) {
			jvalue[] args = new jvalue[1];
			args[0] = new jvalue();
			args[0].l = AndroidJNI.NewStringUTF("");
			IntPtr retPtr = AndroidJNI.CallObjectMethod(unityApp, ptr_getOFUserName, args);
			// Converts the Java String returned by getOFUserName into a managed C# string.
			string value = AndroidJNI.GetStringUTFChars(retPtr);
			OFLog("GetOFUserName = "+value);
			return value;
		}
		else {
			OFLog("GetOFUserName called: method will be ignored in simulator");
			return "0";
		}
	}
	
	public static string GetOFUserID() {
		if (IsEnabled()) {
			jvalue[] args = new jvalue[1];
			args[0] = new jvalue();
			args[0].l = AndroidJNI.NewStringUTF("");
			IntPtr retPtr = AndroidJNI.CallObjectMethod(unityApp, ptr_getOFUserID, args);
			string value = AndroidJNI.GetStringUTFChars(retPtr);
			OFLog("GetOFUserID = "+value);
			return value;
		}
		else {
			OFLog("GetOFUserID called: method will be ignored in simulator");
			return "0";
		}
	}
	
	/// <summary>
	/// Only the Android runtime counts as enabled; the editor and every other platform take the
	/// logging branches.
	/// </summary>
	public static bool IsEnabled() {
		if (Application.platform == RuntimePlatform.Android) {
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
	
	/// <summary>
	/// Every message gets the "UnityOFLog:" prefix, so these lines can be filtered out of the
	/// device log.
	/// </summary>
	public static void OFLog(string s){
		Debug.Log("UnityOFLog:"+s);
	}
}
