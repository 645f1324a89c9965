/*
 * Builds the options screen on top of the menu_base_script attached to the same object, scaling
 * the screen to a 480-unit design width. Start finds that base, and InitResources fills three
 * items whose targets are the OPTSOUND, OPTCHEAT and CONFIRM menu ids, then runs the base's own
 * InitResources and sets isInit last.
 */
using UnityEngine;

[System.Serializable]
public class menu_opt : MonoBehaviour {
	private menu_base_script _base;
	
	private float targetWidth = 480;
	private float targetHt = 300;
	/// <summary>
	/// Design units per screen pixel; fixSize divides by it to turn design coordinates back into
	/// pixels.
	/// </summary>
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
		
		// On a 960-pixel-wide screen, sdp is 480 / 960 = 0.5, so a 640-pixel height becomes 320
		// design units and wt becomes exactly 480.
		sdp = targetWidth / wt;
		currentH = (int) ht;
		currentW = (int) wt;
		ht = ht * sdp;
		wt = wt * sdp;
		
		_base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		
		// fixSDP may rewrite the values in place, so they are read back in the same wt, ht, sdp
		// order before any layout uses them.
		float[] tPass = new float[] { wt, ht, sdp };
		_base.fixSDP(tPass);
		wt = tPass[0];
		ht = tPass[1];
		sdp = tPass[2];
		
		float xBG = wt / 2 - _base.bg_image.width / 2;
		_base.endY = (ht / 2 - _base.bg_image.height / 2) / sdp;
		// The rect's top starts at ht, the bottom of the scaled area, while endY keeps the centred
		// top divided by sdp.
		_base.bg_image_rect = fixSize(xBG, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		
		Texture selTex = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
		int iX;
		iX = default(int);
		
		_base.menu_items = new DRAVATROMenuItem[3];
		for (iX = 0; iX < (int) 3; iX++)
			_base.menu_items[iX] = new DRAVATROMenuItem();
			
		_base.menu_items[0].onTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/opt/ss_set_on") as Texture;
		_base.menu_items[0].offTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/opt/ss_set_off") as Texture;
		
		_base.menu_items[0].selBox = selTex;
		_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_OPTSOUND;
		_base.menu_items[0].isTextSelect = true;
		
		_base.menu_items[1].onTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/opt/c_set_on") as Texture;
		_base.menu_items[1].offTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/opt/c_set_off") as Texture;
		_base.menu_items[1].selBox = selTex;
		_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_OPTCHEAT;
		_base.menu_items[1].isTextSelect = true;
		
		_base.menu_items[2].onTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/opt/data_del_on") as Texture;
		_base.menu_items[2].offTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/opt/data_del_off") as Texture;
		_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
		_base.menu_items[2].selBox = selTex;
		_base.menu_items[2].confirmString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/confirm/erasedata") as Texture;
		_base.menu_items[2].isTextSelect = true;
		
		// No item here gets an onTexRect, and menuPositionSet is cleared before the base
		// initialises.
		_base.menuPositionSet = false;
		
		_base.InitResources();
		
		_base.isInit = true;
		
	}
	
	public virtual void ConfirmClosed(int ret) {
		// Data is saved whatever ret is; only a ret of 1 also starts the base's ClearSettings
		// coroutine.
		menu_function.gree_save_data();
		if (ret == 1)
			_base.StartCoroutine_Auto(_base.ClearSettings());
		return;
	}
	
	public virtual int gcenter(int i) {
		// Gives the integer offset that centres item i's on texture across the background: a
		// 400-wide background with a 100-wide texture gives 200 - 50 = 150.
		return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
	}
	
	public virtual void Main () {
	}
}
