/*
 * Builds a two-entry shop sub-menu by filling in the menu_base_script on the same GameObject, not
 * by drawing anything itself. Start finds that component and calls InitResources. InitResources
 * sets the back target, derives a scale factor from the screen width and picks the background. It
 * then creates the items with their textures, destinations and preference writes and lays them
 * out. Only after that does it call the base InitResources and set isInit. The second entry leads
 * to the same menu as the middle entry of menu_item_charsetting, but it writes 1 rather than 0
 * under CHAR_SHOP_SEL.
 */
using UnityEngine;

[System.Serializable] 
public class menu_item_boadsetting : MonoBehaviour {
	private menu_base_script _base ;
	private string rsrcfolder="itemsel";
	private float targetWidth=480;
	private float targetHt=300;
	private float sdp=1;
	private int currentH;
	private int currentW;
	private float ht;
	private float wt;
	public virtual Rect fixSize(float x,float y,float w,float h){ return new Rect( x/sdp , y/sdp , w/sdp , h/sdp ); }
	
	private int menuN;

	public virtual void Start () {
		_base = GetComponent(typeof(menu_base_script)) as menu_base_script;
		InitResources();
	}
	
	public virtual void InitResources(){
		_base.SetBackMenu(menu_control_script.WHICH_MENU_SHOPTYPE);
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			ht = _base.getIPW();
			wt = _base.getIPH();
		}else{
			ht = Screen.height;
			wt = Screen.width;
		}
		// Layout works in a 480-wide space: a 960 by 640 screen gives sdp 0.5 and scaled sizes of
		// 480 by 320. fixSize divides by sdp to get back to pixels, so layout x 100 becomes pixel
		// 200.
		sdp = ( targetWidth / wt );	
		currentH = (int)ht;
		currentW = (int)wt;
		ht = ht * sdp;
		wt = wt * sdp;

		//set backgoround
		int bt = 0;
		if(PlayerPrefs.HasKey("BUY_TYPE"))bt = PlayerPrefs.GetInt("BUY_TYPE");
		if(bt == 0){
			_base.bg_image = Resources.Load("menu/image/bi/bg/gree_bg") as Texture;
		}else{
			_base.bg_image = Resources.Load("menu/image/bi/bg/sps_bg") as Texture;
		}
		
		float[] p = new float[]{wt,ht,sdp};
		_base.fixSDP(p);
		wt=p[0];
		ht=p[1];
		sdp=p[2];
		
		Texture se = Resources.Load("menu/image/bi/sel/selmode_b1")  as Texture;
		float x=(wt/2) - (_base.bg_image.width /2);
		
		_base.endY = ((ht/2) - (_base.bg_image.height /2))/sdp;
		_base.bg_image_rect = fixSize( x , ht , _base.bg_image.width , _base.bg_image.height );
		_base.moveUp =  targetHt - _base.endY;

		//get stage set
		string ss = null;
		int iss=0;
		if(PlayerPrefs.HasKey("STAGE_SET")){
			ss   =   PlayerPrefs.GetString("STAGE_SET");
			if(ss.Length > 0)iss = int.Parse(ss);
		}
		
		int i;
		float y = ht/2 - _base.bg_image.height /2 +2; 
		menuN = 2;
		_base.menu_items = new DRAVATROMenuItem[menuN];
		for(i=0;i<menuN;i++)_base.menu_items[i] = new DRAVATROMenuItem();
		
		//board type
		_base.menu_items[0].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/l2ob_on") as Texture;
		_base.menu_items[0].offTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/l2ob_off") as Texture;
		_base.menu_items[0].isTextSelect = true;
		_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_ITEM_BOADTYPE;
		_base.menu_items[0].selBox = se;

		//board
		_base.menu_items[1].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/bd_on") as Texture;
		_base.menu_items[1].offTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/bd_off") as Texture;
		_base.menu_items[1].isTextSelect = true;
		_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_ITEM_CHARTYPE;
		_base.menu_items[1].SetPrefKey = "CHAR_SHOP_SEL";
		_base.menu_items[1].SetPrefType = menu_control_script.PREF_TYPE_INT;
		_base.menu_items[1].SetPrefInt = 1;
		_base.menu_items[1].selBox = se;

		
		// The first entry sits 50 units below the background's top, on top of the 2 already added
		// to y. The second starts exactly one first-entry height lower, so the two stack with no
		// gap between them.
		_base.menu_items[0].onTexRect = fixSize(x+gcenter(0),y+50,_base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
		_base.menu_items[1].onTexRect = fixSize(x+gcenter(1),y+50+_base.menu_items[0].onTex.height,_base.menu_items[1].onTex.width, _base.menu_items[1].onTex.height);

		_base.menuPositionSet=false;

		_base.InitResources();
		_base.isInit = true;
	}
	
	public virtual int gcenter(int i){ return (int)(_base.bg_image.width/2) - (int)(_base.menu_items[i].onTex.width/2);}

	public virtual void Main () {

	}
}
