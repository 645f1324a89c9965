/*
 * Configures the shared menu_base_script as the shot type chooser with three items: normal, rifle
 * and bazooka. InitResources marks the item matching the stored SHOT_TYPE as current. Rifle and
 * bazooka unlock only when their store flags equal 2; locked items beep and point to the shop
 * instead of the confirm dialog. When the dialog is accepted, ConfirmClosed stores the chosen shot
 * code and returns to the game entry menu. Item order and SHOT_TYPE codes differ: item 1 is code 2
 * and item 2 is code 1.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class menu_shottype : MonoBehaviour{
	private menu_base_script _base;
	private float targetWidth = 480;
	private float targetHt = 300;
	private float sdp = 1;
	
	private int currentH;
	private int currentW;
	
	private float	ht;
	private float	wt;
	/// <summary>
	/// Divides every part by sdp, so results depend on InitResources having set the scale first.
	/// </summary>
	public virtual Rect fixSize(float x, float y, float w, float h){
		return new Rect(x/sdp,y/sdp, w/sdp, h/sdp);		
	}

	public virtual void Start () {
		this._base = GetComponent(typeof(menu_base_script)) as menu_base_script;
		InitResources();
	}
		
	public virtual void InitResources() {
				
		this._base.SetBackMenu(menu_control_script.WHICH_MENU_SHOTBOARDSEL);
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			ht	= this._base.getIPW();
			wt	= this._base.getIPH();
		} else {
			ht = Screen.height;
			wt = Screen.width;
		}
		// Width is normalised to 480 units; a 960x640 screen gives sdp 0.5 and a scaled height of
		// 320.
		sdp = targetWidth/wt;
		currentH = (int)ht;
		currentW = (int)wt;
		ht *= sdp;
		wt *= sdp;
		this._base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		float[] shparam = new float[3]{wt, ht, sdp};
		// The array is read back because fixSDP may adjust width, height and scale before layout.
		_base.fixSDP(shparam);
		wt = shparam[0];
		ht = shparam[1];
		sdp = shparam[2];
		float bx	= (wt / 2) - (_base.bg_image.width / 2);
		this._base.endY 				= ((ht / 2 - _base.bg_image.height / 2)) / sdp;
		this._base.bg_image_rect 		= this.fixSize(bx,ht,_base.bg_image.width, _base.bg_image.height);
		this._base.moveUp				= targetHt - this._base.endY;
		Texture selBox					= Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
		
		// A missing SHOT_TYPE counts as 0, the normal shot.
		int shopType = 0;
		if(PlayerPrefs.HasKey("SHOT_TYPE")) shopType = UnityBuiltins.parseInt(PlayerPrefs.GetString("SHOT_TYPE"));
		this._base.menu_items = new DRAVATROMenuItem[3];
		
		for(int i=0; i<3; i++) {
			this._base.menu_items[i] = new DRAVATROMenuItem();
		}
		
		this._base.menu_items[0].onTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/st_normal") as Texture;
		this._base.menu_items[0].offTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/st_normal_off") as Texture;
		this._base.menu_items[0].gotomenu	 	= menu_control_script.WHICH_MENU_CONFIRM;
		this._base.menu_items[0].selBox	 		= selBox;
		this._base.menu_items[0].confirmString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/confirm/changeshot") as Texture;
		this._base.menu_items[0].isTextSelect	= true;
		this._base.menu_items[0].infoString= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/inf_normal") as Texture;
		this._base.menu_items[0].obj3d		= Resources.Load("char/shot/normal") as GameObject;		
		// Offsets for the 3D preview model; rifle and bazooka set their own values only when
		// unlocked.
		this._base.menu_items[0].obj3dback = 70;		
		this._base.menu_items[0].obj3dleft = -10;
		this._base.menu_items[0].obj3ddown = -10;
		this._base.menu_items[0].isCurrent = (shopType == 0);
		
		// Rifle unlocks only when STORE_SHOT_02 equals 2; any other value, including the default
		// 0, locks it.
		int shsh2 = PlayerPrefs.GetInt("STORE_SHOT_02", 0);
		this._base.menu_items[1].onTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/st_rifle") as Texture;
		this._base.menu_items[1].offTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/st_rifle_off") as Texture;		
		if(shsh2 == 2) {
			this._base.menu_items[1].gotomenu	 	= menu_control_script.WHICH_MENU_CONFIRM;
			// Unlocked items reuse item 0's confirm texture rather than loading it again.
			this._base.menu_items[1].confirmString = this._base.menu_items[0].confirmString;
			this._base.menu_items[1].infoString= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/inf_rifle") as Texture;
			
			this._base.menu_items[1].obj3d		= Resources.Load("char/shot/rifle") as GameObject;	
			this._base.menu_items[1].obj3dback = 60;
			this._base.menu_items[1].obj3dleft = -10;
			this._base.menu_items[1].obj3droty = 50;
		} else {
			this._base.menu_items[1].gotomenu	 	= menu_control_script.WHICH_MENU_NULLBEEP;
			this._base.menu_items[1].infoString= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/buyfirst") as Texture;
			// A locked item points its info to the shop screen; the bazooka additionally sets
			// infoJumpShopBuyType to 1.
			this._base.menu_items[1].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_ST;
			this._base.menu_items[1].isLocked = true;
		}
		this._base.menu_items[1].selBox	 		= selBox;		
		this._base.menu_items[1].isTextSelect 	= true;
		// Rifle is current when SHOT_TYPE is 2, not 1.
		this._base.menu_items[1].isCurrent 		= (shopType == 2);
		
		// Bazooka is gated by STORE_SHOT_01 and corresponds to SHOT_TYPE code 1.
		int shsh1 = PlayerPrefs.GetInt("STORE_SHOT_01", 0);
		this._base.menu_items[2].onTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/st_bazooka") as Texture;
		this._base.menu_items[2].offTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/st_bazooka_off") as Texture;		
		if(shsh1 == 2) {
			this._base.menu_items[2].gotomenu	 	= menu_control_script.WHICH_MENU_CONFIRM;
			this._base.menu_items[2].confirmString = this._base.menu_items[0].confirmString;
			this._base.menu_items[2].infoString= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shottype/inf_bazooka") as Texture;
			
			this._base.menu_items[2].obj3d		= Resources.Load("char/shot/bazooka") as GameObject;
			this._base.menu_items[2].obj3dback = 70;
			this._base.menu_items[2].obj3dleft = -10;
			this._base.menu_items[2].obj3ddown = -10;
		} else {
			this._base.menu_items[2].gotomenu	 	= menu_control_script.WHICH_MENU_NULLBEEP;
			this._base.menu_items[2].infoString= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/share/buyfirst") as Texture;
			this._base.menu_items[2].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_ST;
			this._base.menu_items[2].infoJumpShopBuyType = 1;
			this._base.menu_items[2].isLocked = true;
		}
		this._base.menu_items[2].isTextSelect	= true;
		this._base.menu_items[2].selBox	 		= selBox;		
		this._base.menu_items[2].isCurrent 		= (shopType == 1);
		
		this._base.startopenselect = 0;
		this._base.menuPositionSet = false;
		this._base.showCharStatButton = true;
		this._base.SetInfoForRes(false, true);
		this._base.InitResources();
		this._base.isInit = true;
		
	}
	
	/// <summary>
	/// Only an accepted dialog (ret 1) saves. Item 0 writes "0", item 1 writes "2" and item 2
	/// writes "1", matching the isCurrent checks set in InitResources.
	/// </summary>
	public virtual void ConfirmClosed( int ret ) {
		if(ret == 1) {
			int whichItem = this._base.getCurTouchSelect();
			switch( whichItem ) {
				case 0:
					PlayerPrefs.SetString("SHOT_TYPE", "0");
					break;
				case 1:
					PlayerPrefs.SetString("SHOT_TYPE", "2");
					break;
				case 2:
					PlayerPrefs.SetString("SHOT_TYPE", "1");
					break;
			}
			this._base.curTouchSpeedBlink = true;
			this._base.delayTime = 1;
			
			this._base.goToLevel = menu_control_script.WHICH_MENU_GAME_ENTRY;
		}
	}
	
	/// <summary>
	/// Offset that centres item i horizontally within the background, using integer division.
	/// </summary>
	public virtual int gcenter(int i) {
		return this._base.bg_image.width / 2 - this._base.menu_items[i].onTex.width / 2;
	}
	
	public virtual void Main() {
	}
	
}
