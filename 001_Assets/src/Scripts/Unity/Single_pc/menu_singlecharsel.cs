/*
 * Builds the character selection grid of eight slots, each one set from a purchase state that is
 * kept in PlayerPrefs. Start gets the shared menu_base_script and calls InitResources.
 * InitResources sets the back target, and scales the screen to a 480-wide logical space in the
 * same way as the other menus. It then loads the textures for each slot according to its state and
 * lays the slots out three per row. Picking an owned character writes its index to the CHAR_SET
 * preference and moves on to colour selection.
 */
using UnityEngine;

[System.Serializable]
public class menu_singlecharsel : MonoBehaviour {
	private menu_base_script	_base;
	private string rsrcfolder = "charsel";
	
	private float	targetWidth = 480;
	private float	targetHt = 300;
	
	float	sdp = 1; // system dependent pixel
	int	currentH;
	int	currentW;
	
	float	ht;
	float	wt;
	private int	menuN;
	
	public virtual Rect fixSize(float x, float y, float w, float h) {
		return new Rect(x/sdp, y/sdp, w/sdp, h/sdp);	
	}
	
	public virtual void Start () {
		_base = (GetComponent(typeof(menu_base_script)) as menu_base_script);
		InitResources();
	}
	
	public virtual void InitResources() {
		// Back from this menu returns to the single-player mode menu.
		_base.SetBackMenu(menu_control_script.WHICH_MENU_SINGLESTART);
		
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
		
		_base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		
		Texture	selBox = Resources.Load("menu/image/bi/sel/ser_wtm") as Texture;
		
		float[] tempfloat = new float[]{wt, ht, sdp};
		_base.fixSDP(tempfloat); // 数値を固定SDPに補正する
		wt = tempfloat[0];
		ht = tempfloat[1];
		sdp = tempfloat[2];
		
		float x1 = wt/2 - _base.bg_image.width/2;
		float y1 = ht/2 - _base.bg_image.height/2;
		
		_base.endY = y1/sdp;
		
		_base.bg_image_rect = fixSize(x1, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		
		int i;
		menuN = 8;
		_base.menu_items = new DRAVATROMenuItem[menuN];
		for(i=0;i<menuN;i++) _base.menu_items[i] = new DRAVATROMenuItem();
		
		int	l_store;
		for(i=0;i<8;i++) {
			// The key is "STORE_CHAR_0" plus the index, e.g. STORE_CHAR_03. A key that is missing
			// reads as 0, which falls through to the placeholder branch.
			l_store = PlayerPrefs.GetInt("STORE_CHAR_0"+i);
			
			_base.menu_items[i].selBox = selBox;
			
			// State 2 is a usable character: choosing it stores its index as a string under
			// CHAR_SET, and the slot loads a 3D preview.
			if( l_store == 2 ) {
				// on
				_base.menu_items[i].onTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_"+i) as Texture;
				_base.menu_items[i].offTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_"+i+"_off") as Texture;
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_SINGLECOLSEL;
				
				_base.menu_items[i].SetPrefKey = "CHAR_SET";
				_base.menu_items[i].SetPrefType = menu_control_script.PREF_TYPE_STRING;
				_base.menu_items[i].SetPrefString = ""+i;
				
				// Object3d
				_base.menu_items[i].infoString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/chi_0"+i+"") as Texture;
				_base.menu_items[i].obj3d = Resources.Load("char/sel/chr0"+i) as GameObject;
			}
			
			else if( l_store == 1 ) {
				// on
				_base.menu_items[i].onTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_"+i) as Texture;
				_base.menu_items[i].offTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_"+i+"_off") as Texture;
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
				_base.menu_items[i].infoString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/share/buyfirst") as Texture;
				_base.menu_items[i].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_SC;
				if( i <= 1 ) _base.menu_items[i].infoJumpShopBuyType = 1;
				_base.menu_items[i].isLocked = true;
			}
			
			else {
				// off
				_base.menu_items[i].onTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_9") as Texture;
				_base.menu_items[i].offTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_9_off") as Texture;
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
				_base.menu_items[i].selBox = selBox;
			}
		}
		
		// The grid starts 2 units below the background top.
		float y = ht/2 - _base.bg_image.height/2 + 2;
		int x;
		int y2;
		int j;
		for(i=0;i<menuN;i++) {
			j = i;
			// Column is i%3 and row is i/3, so slot 4 is column 1, row 1, and slot 7 is column 1,
			// row 2. Every cell uses slot 0's texture size plus a 2-unit gap.
			x = j%3;
			y2 = j/3;
			_base.menu_items[i].onTexRect = fixSize(
				x1+2 + x*((_base.menu_items[0].onTex.width+2)),
				y + y2*(_base.menu_items[0].onTex.height+2), _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height
			);
		}
		
		_base.startopenselect = 0;
		// The two flags passed here differ from the colour menu, which passes false for the first
		// one.
		_base.SetInfoForRes(true, true);
		
		_base.InitResources();
		_base.isInit = true;
	}
	
	public virtual int gcenter(int i) {
		var w = _base.bg_image.width;
		var w2 = _base.menu_items[i].onTex.width;
		
		return (w/2 - w2/2);
	}
	
	public virtual void Main (){
	}
}
