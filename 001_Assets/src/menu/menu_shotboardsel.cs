/*
 * Configures the shared menu_base_script as a three-item menu whose entries open the shot type,
 * board type and board design screens, with back returning to the game entry menu. InitResources
 * computes the same 480-wide scale and centred background layout as the other menus. It fills the
 * items, and only then calls the base InitResources and marks it initialised.
 */
using UnityEngine;

[System.Serializable]
public class menu_shotboardsel : MonoBehaviour{
	private menu_base_script _base;
	private float targetWidth = 480;
	private float targetHt = 300;
	private float sdp = 1;
	
	private int currentH;
	private int currentW;
	
	private float	ht;
	private float	wt;
	
	/// <summary>
	/// Divides every part by sdp to turn design-space coordinates into screen units; valid only
	/// after InitResources has set sdp.
	/// </summary>
	public virtual Rect fixSize(float x, float y, float w, float h){
		return new Rect(x/sdp,y/sdp, w/sdp, h/sdp);		
	}

	public virtual void Start () {
		this._base = GetComponent(typeof(menu_base_script)) as menu_base_script;
		InitResources();
	}
		
	public virtual void InitResources()
	{
		
		this._base.SetBackMenu(menu_control_script.WHICH_MENU_GAME_ENTRY);
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			ht	= this._base.getIPW();
			wt	= this._base.getIPH();
		} else {
			ht = Screen.height;
			wt = Screen.width;
		}
		// Width is normalised to 480; for example, a 1280x800 screen gives sdp 0.375, wt 480 and
		// ht 300.
		sdp = targetWidth/wt;
		currentH = (int)ht;
		currentW = (int)wt;
		ht *= sdp;
		wt *= sdp;
		this._base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		float[] shparam = new float[3]{wt, ht, sdp};
		// fixSDP can change width, height and scale through the array, so they are read back
		// before the layout uses them.
		_base.fixSDP(shparam);
		wt = shparam[0];
		ht = shparam[1];
		sdp = shparam[2];
		float bx	= (wt / 2) - (_base.bg_image.width / 2);
		this._base.endY 				= ((ht / 2 - _base.bg_image.height / 2)) / sdp;
		this._base.bg_image_rect 		= this.fixSize(bx,ht,_base.bg_image.width, _base.bg_image.height);
		this._base.moveUp				= targetHt - this._base.endY;
		Texture selBox					= Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;

		
		this._base.menu_items = new DRAVATROMenuItem[3];
		
		for(int i=0; i<3; i++) {
			this._base.menu_items[i] = new DRAVATROMenuItem();
		}
				
		this._base.menu_items[0].onTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shotboard/sts_on") as Texture;
		this._base.menu_items[0].offTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shotboard/sts_off") as Texture;
		this._base.menu_items[0].gotomenu	 	= menu_control_script.WHICH_MENU_SHOTTYPE;
		this._base.menu_items[0].selBox	 		= selBox;	
		this._base.menu_items[0].isTextSelect	= true;
		
		this._base.menu_items[1].onTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shotboard/bts_on") as Texture;
		this._base.menu_items[1].offTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shotboard/bts_off") as Texture;
		this._base.menu_items[1].gotomenu	 	= menu_control_script.WHICH_MENU_BOARDTYPE;
		this._base.menu_items[1].selBox	 		= selBox;		
		this._base.menu_items[1].isTextSelect 	= true;

		this._base.menu_items[2].onTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shotboard/dh_on") as Texture;
		this._base.menu_items[2].offTex	 		= Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/shotboard/dh_off") as Texture;
		this._base.menu_items[2].gotomenu	 	= menu_control_script.WHICH_MENU_BOARDDESIGN;
		this._base.menu_items[2].selBox	 		= selBox;		
		this._base.menu_items[2].isTextSelect 	= true;
		
		// These base flags are set before the base InitResources runs, and isInit is raised last,
		// once items and layout are complete.
		this._base.showCharStatButton 	= true;
		this._base.menuPositionSet = false;
		this._base.InitResources();
		this._base.isInit = true;
	}
	
	/// <summary>
	/// Offset that centres item i horizontally within the background, in integer pixels.
	/// </summary>
	public virtual int gcenter(int i) {
		return this._base.bg_image.width / 2 - this._base.menu_items[i].onTex.width / 2;
	}
	
	public virtual void Main() {
	}
	
}
