/*
 * Bridges C# game code to a Java SDK object and a Java activity through Unity's AndroidJNI, so the
 * game can read user and app info, post scores, show dialogs, send platform requests and open a
 * payment page. Init must run first. It reads the SDK instance and the activity instance from
 * static Java fields, pins both with global references and caches method IDs in static fields, and
 * the JNI wrappers below reuse those handles. Every wrapper is guarded by IsEnabled; off Android
 * it only logs and returns null, an empty string or nothing. Request parameters are turned into
 * JSON with MiniJSON before they cross to Java.
 */
using UnityEngine;
using System;
using System.Collections;

public class Gree { 
    /// <summary>
    /// Global reference to the SDK object read from mGreeInstance; the string getters call their
    /// instance methods on it.
    /// </summary>
    private static IntPtr greeSdk;
    /// <summary>
    /// Global reference to the activity instance read from mControlUnityPlayerActivity; the void
    /// wrappers call their methods on it.
    /// </summary>
    private static IntPtr unityApp;
    /// <summary>
    /// Method IDs are filled by Init and stay IntPtr.Zero until then; ptr_getVersion is a static
    /// method ID, the others are instance method IDs.
    /// </summary>
    private static IntPtr ptr_getVersion;
    private static IntPtr ptr_getNickname;
    private static IntPtr ptr_getUserId;
    private static IntPtr ptr_getApplicationId;
    private static IntPtr ptr_getApplicationURL;
    private static IntPtr ptr_getApplicationFullName;
    private static IntPtr ptr_deactivateAndOpenAppPortal;
    private static IntPtr ptr_postScore;
    private static IntPtr ptr_enableAds;
    private static IntPtr ptr_disableAds;
    private static IntPtr ptr_requestAction;
    private static IntPtr ptr_dialog;
    private static IntPtr ptr_openPaymentBrowser;

    /// <summary>
    /// Prefix for the payment URL; OpenPaymentBrowser appends its argument directly, with no
    /// separator added.
    /// </summary>
    private static string STORE_URI = "http://store.example/app/?p=item";


	// Các hàm quản lý Gree Api
    public static void Init(string pkgName) {
        // Off Android this returns after the first log line, so no handles are looked up and the
        // fields keep their defaults.
        Debug.Log("Gree.Init: Init");
        if( !Gree.IsEnabled() ) return;
        
        // The wrapper class exposes the SDK instance as a static field, and the type descriptor
        // passed to GetStaticFieldID must match that field's declared type exactly.
        IntPtr cls_Activity = AndroidJNI.FindClass("jp/co/mimerio/android/unity/plugin/util/UnityPlayerWrapper");
		GreeLog("cls_Activity = " + cls_Activity);

        IntPtr fid_Gree = AndroidJNI.GetStaticFieldID(cls_Activity, "mGreeInstance", "Ljp/gree/android/sdk/Gree;");
		GreeLog("fid_Gree = " + fid_Gree);

        IntPtr obj_Gree = AndroidJNI.GetStaticObjectField(cls_Activity, fid_Gree);
		GreeLog("obj_Gree = " + obj_Gree);

        IntPtr cls_Gree = AndroidJNI.FindClass("jp/gree/android/sdk/Gree");
		GreeLog("cls_Gree = " + cls_Gree);

        // A global reference keeps the SDK object usable in later JNI calls, after the local
        // reference from GetStaticObjectField is no longer valid.
        Gree.greeSdk = AndroidJNI.NewGlobalRef(obj_Gree);
        
        // getVersion is looked up as a static method; the following getters are instance methods
        // found with GetMethodID, so they must be invoked on greeSdk.
        Gree.ptr_getVersion = AndroidJNI.GetStaticMethodID(cls_Gree, "getVersion", "()Ljava/lang/String;");
        
        Gree.ptr_getNickname = AndroidJNI.GetMethodID(cls_Gree, "getNickname", "()Ljava/lang/String;");
		GreeLog("ptr_getNickname = " + ptr_getNickname);
        
        Gree.ptr_getUserId = AndroidJNI.GetMethodID(cls_Gree, "getUserId", "()Ljava/lang/String;");
        
        Gree.ptr_getApplicationId = AndroidJNI.GetMethodID(cls_Gree, "getApplicationId", "()Ljava/lang/String;");
		GreeLog("ptr_getApplicationId = " + ptr_getApplicationId);
        
        Gree.ptr_getApplicationURL = AndroidJNI.GetMethodID(cls_Gree, "getApplicationURL", "()Ljava/lang/String;");

        Gree.ptr_getApplicationFullName = AndroidJNI.GetMethodID(cls_Gree, "getApplicationFullName", "()Ljava/lang/String;");

	
        // pkgName must use slashes, because it is joined into a JNI class name and a type
        // descriptor; for example "com/example/game" gives
        // "com/example/game/ControlUnityPlayerActivity" and descriptor
        // "Lcom/example/game/ControlUnityPlayerActivity;".
        cls_Activity = AndroidJNI.FindClass(pkgName + "/ControlUnityPlayerActivity");
        // When the activity class is not found, only a log line is written, and unityApp and the
        // activity method IDs stay unset.
        if(IntPtr.Zero.Equals(cls_Activity) || IntPtr.Zero.Equals(cls_Activity) ){
			GreeLog("packageName mistake pkgName[" + pkgName + "]");
		}
		else
		{
			GreeLog("packageName setting success pkgName[" + pkgName + "]");
	        GreeLog("cls_Activity = " + cls_Activity);
	
	        // The activity keeps its own instance in a static field, read here the same way as the
	        // SDK instance above.
	        IntPtr fid_unityApp = AndroidJNI.GetStaticFieldID(cls_Activity, "mControlUnityPlayerActivity",  "L" + pkgName + "/ControlUnityPlayerActivity;");
	        IntPtr obj_unityApp = AndroidJNI.GetStaticObjectField(cls_Activity, fid_unityApp);
	        // Each signature string must match the Java declaration: (I)V for an int score, three
	        // Strings for requestAction, and a String plus a boolean for dialog.
	        Gree.ptr_deactivateAndOpenAppPortal= AndroidJNI.GetMethodID(cls_Activity, "showAppPortal", "()V");
	        
	        Gree.ptr_postScore = AndroidJNI.GetMethodID( cls_Activity, "postScore", "(I)V");
	        GreeLog("ptr_postScore = " + ptr_postScore);
	        
	        Gree.ptr_requestAction = AndroidJNI.GetMethodID(cls_Activity, "requestAction", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V" );
			GreeLog("ptr_requestAction = " + ptr_requestAction);

	        Gree.ptr_dialog = AndroidJNI.GetMethodID(cls_Activity, "dialog", "(Ljava/lang/String;Z)V");

	        Gree.ptr_openPaymentBrowser = AndroidJNI.GetMethodID(cls_Activity, "openPaymentBrowser", "(Ljava/lang/String;)V");

            Gree.ptr_enableAds = AndroidJNI.GetMethodID(cls_Activity, "enableAds", "()V");

            Gree.ptr_disableAds = AndroidJNI.GetMethodID(cls_Activity, "disableAds", "()V");

	        // The activity is pinned with a global reference after all its method IDs are cached.
	        Gree.unityApp = AndroidJNI.NewGlobalRef(obj_unityApp);
		}
    }


	/// <summary>
	/// Stores the target object and method names with the shared GreeSDKController instance; how
	/// they are used is decided there.
	/// </summary>
	public static void SetDialogCallback(string objectName, string methodName) {
		GreeSDKController.SharedInstance().SetDialogCallback(objectName, methodName);
	}
	
	/// <summary>
	/// Same hand-off as SetDialogCallback, for responses to RequestAction.
	/// </summary>
	public static void SetRequestCallback(string objectName, string methodName) {
		GreeSDKController.SharedInstance().SetRequestCallback(objectName, methodName);
	}

    // round trip to java gree object
    public static void DeactivateAndOpenAppPortal() {
        // Calls showAppPortal on the pinned activity instance.
        if( Gree.IsEnabled() ) {
            jvalue[] val = new jvalue[1];
            val[0] = new jvalue();
            val[0].l = AndroidJNI.NewStringUTF(string.Empty);
            AndroidJNI.CallVoidMethod(Gree.unityApp, Gree.ptr_deactivateAndOpenAppPortal,val);
        } else {
            GreeLog("Gree.DeactivateAndOpenAppPortal called: method will be ignored in simulator");
        }
    }

   public static string GetNickname() {
        // On Android, calls getNickname on greeSdk and converts the returned Java string to a C#
        // string with GetStringUTFChars; off Android it returns null.
        if( Gree.IsEnabled() ) {

	        jvalue[] val = new jvalue[1];
	        val[0] = new jvalue();
	        val[0].l = AndroidJNI.NewStringUTF(string.Empty);
	        IntPtr str_GetNickname = AndroidJNI.CallObjectMethod(Gree.greeSdk,Gree.ptr_getNickname,val);
	        GreeLog("str_GetNickname = " + str_GetNickname);
	        string greeNickname = AndroidJNI.GetStringUTFChars(str_GetNickname);
	        GreeLog("stringPtr = " + greeNickname);

            return greeNickname;

        } else {
            GreeLog("Gree.GetNickname called: method will be ignored in simulator");
            return null;
        }
    }

    public static string GetApplicationId() {
        string applicationId;

        // Unlike GetNickname, returns string.Empty off Android rather than null.
        if( Gree.IsEnabled() ) {

	        jvalue[] val = new jvalue[1];
	        val[0] = new jvalue();
	        val[0].l = AndroidJNI.NewStringUTF(string.Empty);
	        IntPtr str_GetApplicationId = AndroidJNI.CallObjectMethod(Gree.greeSdk,Gree.ptr_getApplicationId,val);
	        GreeLog("str_GetApplicationId = " + str_GetApplicationId);
	        applicationId = AndroidJNI.GetStringUTFChars(str_GetApplicationId);
	        GreeLog("applicationId = " + applicationId);
        } else {
            GreeLog("Gree.GetApplicationId called: method will be ignored in simulator");
            applicationId = string.Empty;
        }


        return applicationId;
    }

    public static string GetApplicationURL() {

        // Same pattern as GetNickname; off Android it returns null.
        if( Gree.IsEnabled() ) {
            jvalue[] val = new jvalue[1];
            val[0] = new jvalue();
            val[0].l = AndroidJNI.NewStringUTF(string.Empty);
            IntPtr str_ApplicationURL = AndroidJNI.CallObjectMethod(Gree.greeSdk,Gree.ptr_getApplicationURL,val);
            GreeLog("str_GetApplicationId = " + str_ApplicationURL);
            string applicationURL = AndroidJNI.GetStringUTFChars(str_ApplicationURL);
            GreeLog("applicationURL = " + applicationURL);

            return applicationURL;
        } else {
            GreeLog("Gree.GetApplicationURL called: method will be ignored in simulator");

            return null;
        }
    }

    public static string GetApplicationFullName() {

        // Same pattern, calling getApplicationFullName; null off Android.
        if( Gree.IsEnabled() ) {
            jvalue[] val = new jvalue[1];
            val[0] = new jvalue();
            val[0].l = AndroidJNI.NewStringUTF(string.Empty);
            IntPtr str_ApplicationFullName = AndroidJNI.CallObjectMethod(Gree.greeSdk,Gree.ptr_getApplicationFullName,val);
            GreeLog("str_GetApplicationId = " + str_ApplicationFullName);
            string applicationFullName = AndroidJNI.GetStringUTFChars(str_ApplicationFullName);
            GreeLog("applicationFullName = " + applicationFullName);

            return applicationFullName;
        } else {
            GreeLog("Gree.GetApplicationFullName called: method will be ignored in simulator");

            return null;
        }
    }

	public static void enableAds() {

		// Calls the activity's enableAds method.
		if( Gree.IsEnabled() ) {
			jvalue[] val = new jvalue[1];
			val[0] = new jvalue();
			val[0].l = AndroidJNI.NewStringUTF(string.Empty);
			AndroidJNI.CallVoidMethod(Gree.unityApp, Gree.ptr_enableAds,val);
			GreeLog("enableAds ");
		} else {
			GreeLog("Gree.enableAds called: method will be ignored in simulator");
		}
	}
	
	
	public static void disableAds() {
		
		// Calls the activity's disableAds method.
		if( Gree.IsEnabled() ) {
			jvalue[] val = new jvalue[1];
			val[0] = new jvalue();
			val[0].l = AndroidJNI.NewStringUTF(string.Empty);
			AndroidJNI.CallVoidMethod(Gree.unityApp, Gree.ptr_disableAds,val);
			GreeLog("disableAds ");
		} else {
			GreeLog("Gree.enableAds called: method will be ignored in simulator");
		}
	}
	
    public static void PostScore(int score) {
        // The score travels in the jvalue int field i, matching the (I)V signature; no range check
        // is done on the C# side.
        if( Gree.IsEnabled() ) {
            jvalue[] val = new jvalue[1];
            val[0] = new jvalue();
            val[0].i = score;
            AndroidJNI.CallVoidMethod(Gree.unityApp, Gree.ptr_postScore,val);
            GreeLog("PostScore end score:" + score);
        } else {
            GreeLog("Gree.PostScore called: method will be ignored in simulator  score:" + score);
        }
    }
	
	// GreePlatform API
    public static void RequestAction(string action,string method, Hashtable parameters) {

        // Encoding and upper-casing run before the platform check, so a null method throws
        // NullReferenceException even off Android; "get", for example, is sent as "GET".
        string json_parameters = JsonEncode(parameters);
        method = method.ToUpper();
        if( Gree.IsEnabled() ) {

            // The argument order is action, method, JSON, and it must follow requestAction's three
            // String parameters.
            jvalue[] val = new jvalue[3];
            val[0] = new jvalue();
            val[0].l = AndroidJNI.NewStringUTF(action);

            val[1] = new jvalue();
            val[1].l = AndroidJNI.NewStringUTF(method);
			
            val[2] = new jvalue();
            val[2].l = AndroidJNI.NewStringUTF(json_parameters);

            AndroidJNI.CallVoidMethod(Gree.unityApp,Gree.ptr_requestAction,val);

        } else {
            GreeLog ("Gree.RequestAction called: method will be ignored in simulator");
        }
    }
    
    
    public static void Dialog(string message, bool isRank) {
        if( Gree.IsEnabled() ) {

			GreeLog("Dialog begin action:" + message + " isRank:" + isRank);
			
            // isRank is passed in the jvalue boolean field z, matching the Z in the dialog
            // signature.
            jvalue[] val = new jvalue[2];
            val[0] = new jvalue();
            val[0].l = AndroidJNI.NewStringUTF(message);

            val[1] = new jvalue();
            val[1].z = isRank;

            AndroidJNI.CallVoidMethod(Gree.unityApp,Gree.ptr_dialog,val);
        } else {
            GreeLog("Gree.Dialog called: method will be ignored in simulator");
        }
    }

    public static bool IsEnabled() {
        // True only when Application.platform reports Android; the editor and every other platform
        // count as disabled, which routes all wrappers to their log-only branch.
        if( Application.platform == RuntimePlatform.Android) {
            return true;
        }
        return false;
    }

    // Json format methods
    static public string JsonEncode(Hashtable input) {
        // Serializes the Hashtable with MiniJSON; RequestAction uses this to pass parameters as
        // one string.
        String json = MiniJSON.JsonEncode(input);
        return json;
    }

    static public object JsonDecode(string input) {
        // Returns MiniJSON's result as a plain object, so callers must cast it to the expected
        // type.
        object obj = MiniJSON.JsonDecode(input);
        return obj;
    }

    public static string GetUserId() {

       // Starts as string.Empty, so that is the value returned off Android.
       string greeUserId = string.Empty;
	
      
        if( Gree.IsEnabled() ) {
	        jvalue[] val = new jvalue[1];
	        val[0] = new jvalue();
	        val[0].l = AndroidJNI.NewStringUTF(string.Empty);
	        IntPtr str_GetUserId = AndroidJNI.CallObjectMethod(Gree.greeSdk,Gree.ptr_getUserId,val);
	        GreeLog("str_GetUserId = " + str_GetUserId);
	        greeUserId = AndroidJNI.GetStringUTFChars(str_GetUserId);
	        GreeLog("GetUserId return value is = " + greeUserId);
        } else {
	        GreeLog("Gree.GetUserId called: method will be ignored in simulator");
        }

        return greeUserId;
    }

    public static string GetVersion() {

        // A static call, so it uses the class found again by name, not greeSdk; the method ID
        // comes from Init.
        if( Gree.IsEnabled() ) {

	        jvalue[] val = new jvalue[1];
	        val[0] = new jvalue();
	        val[0].l = AndroidJNI.NewStringUTF(string.Empty);
	        IntPtr str_GetVersion = AndroidJNI.CallStaticObjectMethod(AndroidJNI.FindClass("jp/gree/android/sdk/Gree"),Gree.ptr_getVersion,val);
	        GreeLog("str_GetVersion = " + str_GetVersion);
	        string version = AndroidJNI.GetStringUTFChars(str_GetVersion);

            return version;

        } else {

            GreeLog("Gree.GetVersion called: method will be ignored in simulator");

            return null;
        }
    }

    public static void OpenPaymentBrowser(string urlParam) {

        if( Gree.IsEnabled() ) {

			 GreeLog("OpenPaymentBrowser begin urlParam:" + urlParam);

             jvalue[] val = new jvalue[1];
	         val[0] = new jvalue();

			 string modiUrlParam;
			 
			 // Plain concatenation: a urlParam of "&id=7" is appended unchanged to the end of
			 // STORE_URI.
			 modiUrlParam = STORE_URI +urlParam;

	         val[0].l = AndroidJNI.NewStringUTF(modiUrlParam);
               AndroidJNI.CallVoidMethod(Gree.unityApp, Gree.ptr_openPaymentBrowser,val);
        } else {

            GreeLog("Gree.OpenPaymentBrowser called: method will be ignored in simulator");

           
        }
    }
	
	public static void GreeLog(string s)
	{
		// Every message from this class goes through Debug.Log with the same prefix, so the
		// wrapper's output can be filtered in the device log.
		Debug.Log("UnityGreeLog:" + s );
	}
}
