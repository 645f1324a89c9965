/*
 * Keeps one OFSDKController alive across scenes and routes replies from the platform to game
 * objects that are named at run time. Awake keeps the first instance, destroys any later
 * duplicates and starts OpenFeint with pkgName. Request, dialog and purchase replies each have a
 * registered object and method name. Each handler decodes the JSON into a Hashtable and forwards
 * it with SendMessage, or only logs if that object is not found. User events instead go to a fixed
 * object named "controller".
 */
using System.Collections;
using UnityEngine;
using System.Runtime.InteropServices;

public class OFSDKController : MonoBehaviour {
	private static OFSDKController instance;
	/// <summary>
	/// Counts every Awake, destroyed duplicates included; the count appears in the log lines.
	/// </summary>
	private static int _instanceNo = 0;
	
	/// <summary>
	/// Set on the component and passed to OpenFeint.Init by the surviving instance only.
	/// </summary>
	public string pkgName;
	
	private string requestCallbackObjectName;
	private string requestCallbackMethodName;
	private string dialogCallbackObjectName;
	private string dialogCallbackMethodName;
	private string iapCallbackObjectName;
	private string iapCallbackMethodName;
	
	public static OFSDKController SharedInstance(){
		return instance;
	}
	
	void Awake(){
		Debug.Log("OFSDKController.Awake:begin");
		_instanceNo++;
		
		// Unity's implicit bool is false for null or destroyed objects, so only the first live
		// controller becomes the singleton.
		if (instance) {
			Destroy(this.gameObject);
			OpenFeint.OFLog("OFSDKController.Awake: Destroying duplicate singleton instance. instanceNo=" + _instanceNo);
		} else {
			instance = this;
			DontDestroyOnLoad(this.gameObject);
			OpenFeint.Init(pkgName);
			OpenFeint.OFLog("OFSDKController.Awake: Generating singleton. instanceNo=" + _instanceNo +" pkgName:"+pkgName);
		}
	}
	
	void Start() {
		OpenFeint.OFLog("OFSDKController.Start:begin");
		
		// OpenFeint.IsEnabled is true only on Android, so the thread attach below runs only there;
		// the platform check repeats that condition.
		if (!OpenFeint.IsEnabled()) {
			return;
		}
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJNI.AttachCurrentThread();
		}
	}
	
	// Set the callback for API request
	public void SetRequestCallback(string objectName, string methodName) {
		requestCallbackObjectName = objectName;
		requestCallbackMethodName = methodName;
	}
	
	// Set the callback for API dialogRequest
	public void SetDialogCallback(string objectName, string methodName){
		dialogCallbackObjectName = objectName;
		dialogCallbackMethodName = methodName;
	}
	
	// API commonRequest callback from platform
	void RequestFinished(string msgJson){
		OpenFeint.OFLog("OFSDKController.RequestFinished: msgJson=" + msgJson + " instanceNo=" + _instanceNo);
		
		// Throws InvalidCastException if the JSON decodes to something other than a Hashtable, so
		// nothing is forwarded in that case.
		Hashtable msg = (Hashtable) OpenFeint.JsonDecode(msgJson);
		
		// GameObject.Find matches active objects only and runs on every reply, so the target must
		// be active when the reply arrives.
		GameObject unityController = GameObject.Find(requestCallbackObjectName);
		if (unityController != null) {
			OpenFeint.OFLog("OFSDKController.RequestFinished: will send message to " + requestCallbackObjectName + "." + requestCallbackMethodName);
			unityController.SendMessage(requestCallbackMethodName, msg);
		} else {
			OpenFeint.OFLog("OFSDKController.RequestFinished: " + requestCallbackObjectName + " not found");
		}
	}
	
	//api dialog callback
	void DialogFinished(string msgJson){
		Hashtable msg = (Hashtable) OpenFeint.JsonDecode(msgJson);
		
		OpenFeint.OFLog("DialogFinished from java: " + msgJson);
		
		GameObject unityController = GameObject.Find(dialogCallbackObjectName);
		if (unityController != null) {
			OpenFeint.OFLog("OFSDKController.DialogFinished: will send message to " + dialogCallbackObjectName + "." + dialogCallbackMethodName);
			unityController.SendMessage(dialogCallbackMethodName, msg);
		} else {
			OpenFeint.OFLog("OFSDKController.DialogFinished: " + dialogCallbackObjectName + " not found");
		}
	}
	
	public void SetIAPCallback(string objectName,string methodName){
		iapCallbackObjectName = objectName;
		iapCallbackMethodName = methodName;
	}
	
	/// <summary>
	/// Purchase replies follow the same decode, find and SendMessage path as the other callbacks,
	/// using the names set by SetIAPCallback.
	/// </summary>
	void InAppPurchaseComplete(string jsonResponse){
		Hashtable msg = (Hashtable) OpenFeint.JsonDecode(jsonResponse);
		
		OpenFeint.OFLog("In app purchase complete " + jsonResponse);
		
		GameObject controller = GameObject.Find(iapCallbackObjectName);
		if(controller != null){
			OpenFeint.OFLog("OFSDKController.InAppPurchaseComplete: will send message to "+iapCallbackObjectName+"."+iapCallbackMethodName);
			controller.SendMessage(iapCallbackMethodName,msg);
		} else {
			OpenFeint.OFLog("OFSDKController.InAppPurchaseComplete: " + iapCallbackObjectName + " not found");
		}
	}
	
	/// <summary>
	/// Public entry for user events; it passes the JSON straight to SyncWithServer.
	/// </summary>
	public void OFUserEvent(string json) {
		SyncWithServer(json);
	}
	
	void SyncWithServer(string json) {
		Hashtable info = (Hashtable) OpenFeint.JsonDecode(json);
		// The receiver is fixed by name rather than registered, and nothing is logged when it is
		// missing, so the event is dropped silently.
		GameObject unityController = GameObject.Find("controller");
		if (unityController != null) {
			unityController.SendMessage("syncWithServer", info);
		}
	}	
}
