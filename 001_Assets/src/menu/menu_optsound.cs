/*
 * Builds the sound and controls screen on the shared menu_base_script with six hand-placed items.
 * Three are on/off toggles stored as the strings ON and OFF under BGM_ENABLE, SOUND_ENABLE and
 * VOICE_ENABLE. One cycles the integer CONTROLLER_MODE through three images, and two open other
 * menus. The base's InitResources runs only after every item and rect is set, and isInit is set
 * last.
 */
using UnityEngine;

[System.Serializable]
public class menu_optsound : MonoBehaviour {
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
		_base.SetBackMenu(menu_control_script.WHICH_MENU_OPT);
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
		
		// Every item position below is a fixed offset from xBG and yBG, which are derived from
		// this image's size.
		_base.bg_image = Resources.Load("menu/image/bi/sound/snd_bg") as Texture;
		
		float[] tPass = new float[] { wt, ht, sdp };
		_base.fixSDP(tPass);
		wt = tPass[0];
		ht = tPass[1];
		sdp = tPass[2];
		
		float xBG = wt / 2 - _base.bg_image.width / 2;
		_base.endY = (ht / 2 - _base.bg_image.height / 2) / sdp;
		_base.bg_image_rect = fixSize(xBG, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		
		Texture selTex = Resources.Load("menu/image/bi/sel/selmode_b2") as Texture;
		int iX;
		iX = default(int);
		
		// mN fixes the array length, so items 0 to 5 must all be filled before the layout reads
		// their textures.
		int mN = 6;
		_base.menu_items = new DRAVATROMenuItem[mN];
		for (iX = 0; iX < (int) mN; iX++)
			_base.menu_items[iX] = new DRAVATROMenuItem();
			
		_base.menu_items[0].onTex = Resources.Load("menu/image/bi/sound/btm_bgm_on") as Texture;
		_base.menu_items[0].offTex = Resources.Load("menu/image/bi/sound/btm_bgm_off") as Texture;
		_base.menu_items[0].selBox = selTex;
		_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
		// A missing key reads as off, and any stored string other than ON also reads as off.
		_base.menu_items[0].toggleState = PlayerPrefs.HasKey("BGM_ENABLE") ? PlayerPrefs.GetString("BGM_ENABLE") == "ON" : false;
		_base.menu_items[0].SetPrefKey = "BGM_ENABLE";
		_base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
		// The on and off settings both target BGM_ENABLE, with ON and OFF as the values.
		_base.menu_items[0].SetPrefString = "ON";
		
		_base.menu_items[0].SetPrefKeyOff = "BGM_ENABLE";
		_base.menu_items[0].SetPrefTypeOff = menu_control_script.PREF_TYPE_STRING;
		_base.menu_items[0].SetPrefStringOff = "OFF";
		
		_base.menu_items[1].onTex = Resources.Load("menu/image/bi/sound/btm_sound_on") as Texture;
		_base.menu_items[1].offTex = Resources.Load("menu/image/bi/sound/btm_sound_off") as Texture;
		_base.menu_items[1].selBox = selTex;
		_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
		_base.menu_items[1].toggleState = PlayerPrefs.HasKey("SOUND_ENABLE") ? PlayerPrefs.GetString("SOUND_ENABLE") == "ON" : false;
		_base.menu_items[1].SetPrefKey = "SOUND_ENABLE";
		_base.menu_items[1].SetPrefType = menu_control_script.PREF_TYPE_STRING;
		_base.menu_items[1].SetPrefString = "ON";
		
		_base.menu_items[1].SetPrefKeyOff = "SOUND_ENABLE";
		_base.menu_items[1].SetPrefTypeOff = menu_control_script.PREF_TYPE_STRING;
		_base.menu_items[1].SetPrefStringOff = "OFF";
		
		_base.menu_items[2].onTex = Resources.Load("menu/image/bi/sound/btm_voice_on") as Texture;
		_base.menu_items[2].offTex = Resources.Load("menu/image/bi/sound/btm_voice_off") as Texture;
		_base.menu_items[2].selBox = selTex;
		_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
		_base.menu_items[2].toggleState = PlayerPrefs.HasKey("VOICE_ENABLE") ? PlayerPrefs.GetString("VOICE_ENABLE") == "ON" : false;
		_base.menu_items[2].SetPrefKey = "VOICE_ENABLE";
		_base.menu_items[2].SetPrefType = menu_control_script.PREF_TYPE_STRING;
		_base.menu_items[2].SetPrefString = "ON";
		
		_base.menu_items[2].SetPrefKeyOff = "VOICE_ENABLE";
		_base.menu_items[2].SetPrefTypeOff = menu_control_script.PREF_TYPE_STRING;
		_base.menu_items[2].SetPrefStringOff = "OFF";
		
		// Item 3 has no onTex or offTex, only three cycle images indexed 0 to 2, and
		// CONTROLLER_MODE defaults to 1 when unset.
		_base.menu_items[3].cycleN = 3;
		_base.menu_items[3].cycle = PlayerPrefs.GetInt("CONTROLLER_MODE",1);
		_base.menu_items[3].cycleTex = new Texture[_base.menu_items[3].cycleN];
		_base.menu_items[3].cycleTex[0] = Resources.Load("menu/image/bi/sound/cpad_on") as Texture;
		_base.menu_items[3].cycleTex[1] = Resources.Load("menu/image/bi/sound/jstick_on") as Texture;
		_base.menu_items[3].cycleTex[2] = Resources.Load("menu/image/bi/sound/accel_on") as Texture;
		_base.menu_items[3].selBox = selTex;
		_base.menu_items[3].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
		_base.menu_items[3].SetPrefKey = "CONTROLLER_MODE";
		// Only an on-side int key is set here; this item gets no SetPrefInt and no off-side
		// values.
		_base.menu_items[3].SetPrefType = menu_control_script.PREF_TYPE_INT;
		
		_base.menu_items[4].onTex = Resources.Load("menu/image/bi/sound/awards") as Texture;
		// On and off use the same texture, so this button looks the same in both states.
		_base.menu_items[4].offTex = Resources.Load("menu/image/bi/sound/awards") as Texture;
		_base.menu_items[4].selBox = selTex;
		_base.menu_items[4].gotomenu = menu_control_script.WHICH_MENU_AWARDS;
		
		_base.menu_items[5].onTex = Resources.Load("menu/image/bi/sound/credit") as Texture;
		_base.menu_items[5].offTex = Resources.Load("menu/image/bi/sound/credit") as Texture;
		_base.menu_items[5].selBox = selTex;
		_base.menu_items[5].gotomenu = menu_control_script.WHICH_MENU_CREDITS;
		
		// The + 5 puts the layout origin five units below the centred background top.
		float yBG = ht / 2 - _base.bg_image.height / 2 + 5;
		
		_base.menu_items[0].onTexRect = fixSize(xBG + 35, yBG + 100, _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
		_base.menu_items[1].onTexRect = fixSize(xBG + 113, yBG + 100, _base.menu_items[1].onTex.width, _base.menu_items[1].onTex.height);
		_base.menu_items[2].onTexRect = fixSize(xBG + 189, yBG + 100, _base.menu_items[2].onTex.width, _base.menu_items[2].onTex.height);
		// Sized from cycleTex[0] because this item has no onTex.
		_base.menu_items[3].onTexRect = fixSize(xBG + 21, yBG + 171, _base.menu_items[3].cycleTex[0].width, _base.menu_items[3].cycleTex[0].height);
		// Drawn at three-quarter size: a 100×80 texture gives 75×60 before fixSize divides by sdp,
		// which is 150×120 pixels at an sdp of 0.5.
		_base.menu_items[4].onTexRect = fixSize(xBG + 105, yBG + 178, _base.menu_items[4].onTex.width * 0.75f, _base.menu_items[4].onTex.height * 0.75f);
		// Drawn at half size, so the same 100×80 texture would become 50×40 design units.
		_base.menu_items[5].onTexRect = fixSize(xBG + 189, yBG + 185, _base.menu_items[5].onTex.width * 0.5f, _base.menu_items[5].onTex.height * 0.5f);
		
		// Set before the base's InitResources call, so the flag is already in place when the base
		// initialises.
		_base.hideOkButton = true;
		
		_base.InitResources();
		
		_base.isInit = true;
		
	}
	
	public virtual int gcenter(int i) {
		return _base.bg_image.width / 2 - _base.menu_items[i].onTex.width / 2;
	}
	
	public virtual void Main () {
	}
}
