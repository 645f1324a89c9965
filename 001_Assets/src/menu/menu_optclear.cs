/*
 * Shows a single language-specific background image on the shared menu_base_script, scaled the
 * same way as the other option screens and with no menu items. Both the back menu and
 * isTouchContinue are set to the main menu id before the base's InitResources runs.
 */
using UnityEngine;

[System.Serializable]
public class menu_optclear : MonoBehaviour {
	private menu_base_script _base;
	
	private float targetWidth = 480;
	private float targetHt = 300;
	private float sdp = 1f;
	
	private int currentH;
	private int currentW;
	private float ht;
	private float wt;
	
	// non-ui centric size function.
	public virtual Rect fixSize( float x, float y, float w, float h ) {
	  return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }
	
	
	public virtual void Start () {
		_base = GetComponent(typeof(menu_base_script)) as menu_base_script;	
		InitResources();
	}
	
	public virtual void InitResources() {
		_base.SetBackMenu(menu_control_script.WHICH_MENU_MAIN);
		if (UnityEngine.Application.platform==( RuntimePlatform.IPhonePlayer)) {
			ht = _base.getIPW();
			wt = _base.getIPH();
	    } else {
		   ht = Screen.height;
		   wt = Screen.width;
		}
		
		sdp = targetWidth / wt;
		currentH = (int) ht;
		currentW = (int) wt;
		ht = ht * sdp;
		wt = wt * sdp;
		
		// The background comes from the language folder, unlike the shared bi images used by the
		// other option screens.
		_base.bg_image = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/opt/del_did") as Texture;
		
		float[] tPass = new float[] { wt, ht, sdp };
		_base.fixSDP(tPass);
		wt = tPass[0];
		ht = tPass[1];
		sdp = tPass[2];
		
		float xBG = wt / 2 - _base.bg_image.width / 2;
		_base.endY = (ht / 2 - _base.bg_image.height / 2) / sdp;
		_base.bg_image_rect = fixSize(xBG, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		
		// This is assigned before the base's InitResources call, so the base already sees it while
		// initialising.
		_base.isTouchContinue = menu_control_script.WHICH_MENU_MAIN;
		_base.InitResources();
		
		_base.isInit = true;
		
	}
	
	public virtual int gcenter(int i) {
		return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
	}
	
	public virtual void Main () {
	}
}
