/*
 * Keeps one GreeSDKController alive across scenes and hands replies from the platform to game
 * objects that are chosen at run time. Awake keeps the first instance, destroys any later
 * duplicates and starts the SDK with pkgName. Game code registers an object name and a method name
 * for each reply type. Each reply handler decodes the JSON into a Hashtable and passes it to that
 * object with SendMessage.
 */
using System.Collections;
using UnityEngine;

public class GreeSDKController : MonoBehaviour {
	/// <summary>
	/// Set by the first Awake and returned by SharedInstance. It is null until then, so callers
	/// must wait for a controller to wake.
	/// </summary>
	private static GreeSDKController instance;
	/// <summary>
	/// Incremented by every Awake, duplicates included, so the logged number counts controllers
	/// created rather than survivors.
	/// </summary>
	private static int _instanceNo = 0;
	
	private int ptr_getVersion;
	private int ptr_getNickname;
	private int ptr_getUserId;
	
	public string pkgName;
	
	private string commonRequestCallbackObjectName;
	private string commonRequestCallbackMethodName;
	private string dialogCallbackObjectName;
	private string dialogCallbackMethodName;
	
	public static GreeSDKController SharedInstance(){
		return instance;
	}
	
	void Awake(){
		Debug.Log("GreeSDKController.Awake:begin");
		_instanceNo++;
		
		// Unity treats a null or destroyed object as false, so a new controller takes over only in
		// those cases. Destroy is deferred to the end of the frame, which is why the log line
		// after it still runs.
		if (instance) {
			Destroy(this.gameObject);
			Gree.Sdk.Platform.GreeLog("GreeSDKController.Awake: Destroying duplicate singleton instance. instanceNo=" + _instanceNo);
		} else {
			instance = this;
			// Survives scene loads, so callback names registered earlier stay in place.
			DontDestroyOnLoad(this.gameObject);
			Gree.Sdk.Platform.Init(pkgName);
			Gree.Sdk.Platform.GreeLog("GreeSDKController.Awake: Generating singleton. instanceNo=" + _instanceNo + " pkgName:" + pkgName);
		}
	}
	
	void Start() {
		Gree.Sdk.Platform.GreeLog("GreeSDKController.Start:begin");
		
		if (!Gree.Sdk.Platform.IsEnabled()) {
			return;
		}
		AndroidJNI.AttachCurrentThread();
	}
	
	// Set the callback for API commonRequest
	public void SetCommonRequestCallback(string objectName, string methodName) {
		commonRequestCallbackObjectName = objectName;
		commonRequestCallbackMethodName = methodName;
	}
	
	// Set the callback for API dialogRequest
	public void SetDialogCallback(string objectName, string methodName){
		dialogCallbackObjectName = objectName;
		dialogCallbackMethodName = methodName;
	}
	
	// API commonRequest callback from platform
	void CommonRequestFinished(string msgJson){
		Gree.Sdk.Platform.GreeLog("GreeSDKController.CommonRequestFinished: msgJson=" + msgJson + " instanceNo=" + _instanceNo);
		
		// The cast requires the JSON to decode to a Hashtable; any other non-null result throws
		// InvalidCastException before anything is forwarded.
		Hashtable msg = (Hashtable) Gree.Sdk.Platform.JsonDecode(msgJson);
		
		// The lookup runs on each reply and matches only active objects, so the target must be
		// active when the reply arrives.
		GameObject unityController = GameObject.Find(commonRequestCallbackObjectName);
		if (unityController != null) {
			Gree.Sdk.Platform.GreeLog("GreeSDKController.CommonRequestFinished: will send message to " + commonRequestCallbackObjectName + "." + commonRequestCallbackMethodName);
			unityController.SendMessage(commonRequestCallbackMethodName, msg);
		} else {
			Gree.Sdk.Platform.GreeLog("GreeSDKController.CommonRequestFinished: " + commonRequestCallbackObjectName + " not found");
		}
	}
	
	//api dialog callback
	void DialogFinished(string msgJson){
		Hashtable msg = (Hashtable) Gree.Sdk.Platform.JsonDecode(msgJson);
		
		Gree.Sdk.Platform.GreeLog("DialogFinished from java: " + msgJson);
		
		GameObject unityController = GameObject.Find(dialogCallbackObjectName);
		if (unityController != null) {
			Gree.Sdk.Platform.GreeLog("GreeSDKController.DialogFinished: will send message to " + dialogCallbackObjectName + "." + dialogCallbackMethodName);
			unityController.SendMessage(dialogCallbackMethodName, msg);
		} else {
			Gree.Sdk.Platform.GreeLog("GreeSDKController.DialogFinished: " + dialogCallbackObjectName + " not found");
		}
	}
}
