/*
 * Prepares a single-player run for the character stored in CHAR_SET, shows that character's intro
 * background, and continues on touch. InitResources scales the screen as the other menus do. It
 * then picks a value of 0 or 1 for WHICH_WT and resets the stage, board and shot preferences to
 * their starting values before game entry. The board design is set to the numeric character id.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class menu_singlecintro : MonoBehaviour {
	private menu_base_script	_base;
	
	private float	targetWidth = 480;
	private float	targetHt = 300;
	
	float	sdp = 1; // system dependent pixel
	int	currentH;
	int	currentW;
	
	float	ht;
	float	wt;
	
	public virtual Rect fixSize(float x, float y, float w, float h) {
		return new Rect(x/sdp, y/sdp, w/sdp, h/sdp);	
	}
	
	public virtual void Start () {
		_base = (GetComponent(typeof(menu_base_script)) as menu_base_script);
		InitResources();
	}
	
	public virtual void InitResources() {
		if( Application.platform == RuntimePlatform.IPhonePlayer ) {
			ht = (float)_base.getIPW();
			wt = (float)_base.getIPH();
		}
		else {
			ht = Screen.height;
			wt = Screen.width;
		}
		
		sdp = targetWidth/wt;
		
		currentH = (int)ht;
		currentW = (int)wt;
		
		ht = ht*sdp;
		wt = wt*sdp;
		
		var l_rndString = PlayerPrefs.GetString("CHAR_SET");
		
		// The background path includes the CHAR_SET string, so each character has its own intro
		// image.
		_base.bg_image = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/charintro/stm_bgc"+l_rndString+"_0") as Texture;
		
		float[] tempfloat = new float[]{wt, ht, sdp};
		_base.fixSDP(tempfloat); // 数値を固定SDPに補正する
		wt = tempfloat[0];
		ht = tempfloat[1];
		sdp = tempfloat[2];
		
		var x1 = wt/2 - _base.bg_image.width/2;
		var y1 = ht/2 - _base.bg_image.height/2;
		
		_base.endY = y1/sdp;
		
		_base.bg_image_rect = fixSize(x1, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		
		// The integer Range excludes its upper bound, so the value is 0 or 1.
		int	which = UnityEngine.Random.Range(0,2); //  0 || 1
		
		// The value is forced to 0 in a non-social trial build, and in a social build when
		// SHOP_HELI_PASS is unset or 0.
		if( !(GameDefine._SOCIAL_ == 1) && (GameDefine._TRIAL_ == 1) ) which = 0;
		if( GameDefine._SOCIAL_ == 1 && PlayerPrefs.GetInt("SHOP_HELI_PASS",0) == 0 ) {
			which = 0;
		}
		
		
		PlayerPrefs.SetString("WHICH_WT", ""+which);
		
		PlayerPrefs.SetString("STAGE_SET", "0");
		PlayerPrefs.SetInt("PASS_STAGE", 0);
		PlayerPrefs.SetString("ENTER_SET", "0");
		// The CHAR_SET string is parsed to an integer for BOARD_DESIGN, so "3" stores 3.
		PlayerPrefs.SetInt("BOARD_DESIGN", UnityBuiltins.parseInt(l_rndString));
		PlayerPrefs.SetString("BOARD_TYPE", "0");
		PlayerPrefs.SetString("BDLVL_TYPE", "0");
		PlayerPrefs.SetInt("BOARD_DSET", 0);
		PlayerPrefs.SetString("SHOT_TYPE", "0");
		PlayerPrefs.SetInt("WT_RESULT", 0);
		
		
		// A touch on this screen continues to game entry.
		_base.isTouchContinue = menu_control_script.WHICH_MENU_GAME_ENTRY;
		
		_base.InitResources();
		_base.isInit = true;
	}
	
	public virtual int gcenter(int i) {
		var w = _base.bg_image.width;
		var w2 = _base.menu_items[i].onTex.width;
		
		return (w/2 - w2/2);
	}
	
	public virtual void Main (){
	}}
