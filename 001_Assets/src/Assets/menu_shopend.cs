using UnityEngine;

[System.Serializable]
public class menu_shopend : MonoBehaviour {
	private menu_base_script _base;
	
	/// <summary>
	/// Resource subfolder inserted into the language-specific path of the first menu item's
	/// textures.
	/// </summary>
	private string rsrcfolder = "itemsel";
	
	// target metrics
	private float targetWidth = 480;
	private float targetHt = 300;
	// screen metrics
	private float sdp = 1;
	
	private int currentH;
	private int currentW;
	
	private float ht;
	private float wt;
	private int menuN;
	
	/// <summary>
	/// Converts a rectangle from 480-wide target units back to screen pixels by dividing by sdp;
	/// with sdp 0.5, a width of 100 becomes 200.
	/// </summary>
	public virtual Rect fixSize(float x,float y,float w,float h) {
		return new Rect(x/sdp,y/sdp,w/sdp,h/sdp);
	}
	
	/// <summary>
	/// Left offset that centres item i's on texture inside the background; a 400-wide background
	/// and a 200-wide texture give 100.
	/// </summary>
	public virtual int gcenter(int i){
		return _base.bg_image.width/2 - _base.menu_items[i].onTex.width/2;
	}
	
    // Use this for initialization
	public virtual void Start () {
		// The menu_base_script on the same object holds all shared menu state, so it must be found
		// before InitResources uses it.
		_base = (menu_base_script)this.GetComponent(typeof(menu_base_script));
		InitResources ();
	}

	public virtual void InitResources () {

		int i = 0;

		// Stays -1 when BUY_TYPE was never stored, which selects the second background below.
		int bt = -1;
		if (PlayerPrefs.HasKey("BUY_TYPE")) {
			bt = PlayerPrefs.GetInt("BUY_TYPE");
		}

		_base.SetBackMenu(menu_control_script.WHICH_MENU_NULLBEEP);

		if(Application.platform == RuntimePlatform.IPhonePlayer){
			ht = _base.getIPW();
			wt = _base.getIPH();
		}else{
			ht = Screen.height;
			wt = Screen.width;
		}

		// For a 960x640 screen, sdp is 0.5, so wt becomes 480 and ht becomes 320 in target units;
		// currentW and currentH keep the unscaled pixel sizes.
		sdp = targetWidth/wt;
		currentH  = (int)ht;
		currentW  = (int)wt;
		ht *= sdp;
		wt *= sdp;

		if(bt == 0){
			_base.bg_image = Resources.Load("menu/image/bi/bg/gree_bg") as Texture;
		}else{
			_base.bg_image = Resources.Load("menu/image/bi/bg/sps_bg") as Texture;
		}

		float[] metrics = {(float)wt, (float)ht, sdp};
		_base.fixSDP(metrics);
		// Values are read back because fixSDP receives the array and may change its entries.
		wt = metrics[0]; ht = metrics[1]; sdp = metrics[2];

		Texture selbox = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;

		float xxx = wt/2 - _base.bg_image.width/2;
		_base.endY = ((ht/2 - _base.bg_image.height/2) / sdp);
		// The background rectangle starts at y = ht, while endY holds the centred top edge in
		// screen pixels.
		_base.bg_image_rect = fixSize(xxx ,    ht,   _base.bg_image.width,  _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;

		// STAGE_SET	2	PlayerPrefsType.String
		string ss = null;
		int stage = 0;
		if (PlayerPrefs.HasKey("STAGE_SET")) {
			ss = PlayerPrefs.GetString("STAGE_SET");
			if (ss.Length > 0) {
				stage = int.Parse(ss);
			}
		}
		
		float ymenu1 = ht/2 - _base.bg_image.height/2 + 2;
		menuN = 2;
		_base.menu_items = new DRAVATROMenuItem[menuN];
		for (i=0;i<menuN;i++) _base.menu_items[i] = new DRAVATROMenuItem();
		
		_base.menu_items[0].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/nexbuy_on") as Texture;
		_base.menu_items[0].offTex =Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/nexbuy_off") as Texture;
    	_base.menu_items[0].isTextSelect = true;
    	_base.menu_items[0].SetPrefKey = "BUY_TYPE";
    	_base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_INT;
    	_base.menu_items[0].SetPrefInt = bt;
    	// A stored buy type of 0 with _SOCIAL_ equal to 2 leads to the shop top menu; every other
    	// case leads to the shop type menu.
    	_base.menu_items[0].gotomenu = (bt==0 && menu_control_script._SOCIAL_==2) ? menu_control_script.WHICH_MENU_SHOPTOP : menu_control_script.WHICH_MENU_SHOPTYPE;
    	_base.menu_items[0].selBox = selbox;
	
		_base.menu_items[1].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sys/end_on")  as Texture;
		_base.menu_items[1].offTex =Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sys/end_off") as Texture;
     	_base.menu_items[1].isTextSelect = true;
     	_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_MAIN;
    	_base.menu_items[1].selBox = selbox;
	
		_base.menu_items[0].onTexRect = fixSize(xxx+gcenter(0), ymenu1+50, (float)_base.menu_items[0].onTex.width,(float)_base.menu_items[0].onTex.height);
		// The second item sits directly under the first, offset by the first item's texture
		// height.
		_base.menu_items[1].onTexRect = fixSize(xxx+gcenter(1), ymenu1+50+_base.menu_items[0].onTex.height, (float)_base.menu_items[1].onTex.width,(float)_base.menu_items[1].onTex.height);
	
		_base.menuPositionSet = false;
    
		// The base initialisation runs only after both items are built, and isInit is set only
		// after it returns.
		_base.InitResources();
		_base.isInit = true;
		
    	bool redisplay = false;
		_base.ProcessItemPurchase(redisplay);
	}

	public virtual void Main () {}
}
