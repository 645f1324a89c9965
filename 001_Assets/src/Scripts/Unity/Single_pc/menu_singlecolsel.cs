/*
 * Builds the colour selection menu for the character in CHAR_SET. It offers up to five colour
 * slots, and the 3D preview is recoloured as the selection changes. InitResources scales the
 * screen, then sets each slot as unlocked or locked from PlayerPrefs, places the slots in a
 * diamond on a 3x3 grid, and hands them to the shared menu_base_script. Object3dSelectChange
 * applies slot i's body and hand textures through SetColTex and SetBodyTexture to the object that
 * the base's top entry currently shows. Picking an unlocked slot stores its index as CHAR_COLOR
 * and moves on to grade selection.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class menu_singlecolsel : MonoBehaviour {
	private menu_base_script	_base;
	private string rsrcfolder = "charcol";
	
	private float	targetWidth = 480;
	private float	targetHt = 300;
	
	float	sdp = 1; // system dependent pixel
	int	currentH;
	int	currentW;
	
	float	ht;
	float	wt;
	
	private int	menuN;
	
	private string	charid = "0";
	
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
		
		_base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		
		Texture	selBox = Resources.Load("menu/image/bi/sel/ser_wtm") as Texture;
		
		Texture	infoString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/charsel/colsetinfo") as Texture;
		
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
		
		// charid is read before the slots are built, because texture paths, purchase keys and
		// SetColTex all use it.
		charid = PlayerPrefs.GetString("CHAR_SET");
		
		int i;
		
		menuN = 5;
		_base.menu_items = new DRAVATROMenuItem[menuN];
		for(i=0;i<menuN;i++) _base.menu_items[i] = new DRAVATROMenuItem();
		
		int	l_store;
		
		for(i=0;i<menuN;i++) {
			// The last slot uses the shared all_wtm image. The others use the character's own
			// image for colour i, e.g. 3wtm_2.
			if( i == (menuN-1) ) {
				_base.menu_items[i].onTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/all_wtm") as Texture;
				_base.menu_items[i].offTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/all_wtm") as Texture;
			}
			else {
				_base.menu_items[i].onTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/"+charid+"wtm_"+i) as Texture;
				_base.menu_items[i].offTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/"+charid+"wtm_"+i) as Texture;
			}

			// The purchase key combines the character id and the colour letter; charid "3" and i 2
			// give STORE_CCOL_03_0c, and a missing key reads as 0.
			l_store = PlayerPrefs.GetInt("STORE_CCOL_0"+charid+"_0"+getColLetter(i), 0);

			// Slot 0 is always unlocked; the other slots need a stored state of 2.
			if( i == 0 || l_store == 2 ) {
				// on
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_SINGLEGRADE;
				
				_base.menu_items[i].SetPrefKey = "CHAR_COLOR";
				_base.menu_items[i].SetPrefType = menu_control_script.PREF_TYPE_STRING;
				_base.menu_items[i].SetPrefString = ""+i;
				
				// Object3d
				_base.menu_items[i].obj3d = Resources.Load("char/sel/chr0"+charid) as GameObject;
				// With obj3dselchange set, the preview is expected to be recoloured through
				// Object3dSelectChange when this slot is selected.
				_base.menu_items[i].obj3dselchange = true;
				
				_base.menu_items[i].infoString = infoString;
			}
			
			
			else {
				_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
				
				_base.menu_items[i].infoString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/share/buyfirst") as Texture;
				_base.menu_items[i].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_CC;
				// parseInt turns charid into a number, so only characters 0 and 1 get shop buy
				// type 1.
				if( UnityBuiltins.parseInt(charid) <= 1 ) _base.menu_items[i].infoJumpShopBuyType = 1;
				_base.menu_items[i].isLocked = true;
			}
			
			_base.menu_items[i].selBox = selBox;
		}
		
		float y = ht/2 - _base.bg_image.height/2 + 2;
		int x;
		int y2;
		int j;
		for(i=0;i<menuN;i++) {
			j = i;
			// Slots are remapped to grid cells 1, 3, 5, 7 and 4. Slot 0 goes to the top middle, 1
			// to the left, 2 to the right, 3 to the bottom middle and 4 to the centre.
			switch( j ) {
				case 0	:
					j = 1;
					break;
				case 1	:
					j = 3;
					break;
				case 2	:
					j = 5;
					break;
				case 3	:
					j = 7;
					break;
				case 4	:
					j = 4;
					break;
			}
			
			x = j%3;
			y2 = j/3;

			// The grid is offset 20 units right and uses slot 0's texture size, with gaps of 8
			// across and 5 down.
			_base.menu_items[i].onTexRect = fixSize(
				(20+x1) + x*((_base.menu_items[0].onTex.width+8)),
				y + y2*(_base.menu_items[0].onTex.height+5), _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height
			);
		}
		
		// Character 7 loses the centre all-colours slot; its entry becomes null only after the
		// layout has already read it.
		if( charid == "7" ) _base.menu_items[4] = null;
		
		
		_base.startopenselect = 0;
		_base.SetInfoForRes(false, true);
		
		_base.InitResources();
		_base.isInit = true;
	}
	
	/// <summary>
	/// Maps colour index 0-4 to letters a-e; any other index falls back to a.
	/// </summary>
	private string getColLetter(int i) {
		switch( i ) {
			case 0 : return "a";
			case 1 : return "b";
			case 2 : return "c";
			case 3 : return "d";
			case 4 : return "e";
		}
		return "a";
	}
	
	public virtual void Object3dSelectChange(int i) {
		SetColTex(_base.getTop().obj3dcurrent, i);
	}
	
	/// <summary>
	/// Colour 0 changes nothing, leaving the model's own texture. Other colours load
	/// body_tex_0{charid}_{letter} for the body. Only characters 0 to 5 also get hand textures on
	/// both hands.
	/// </summary>
	public virtual void SetColTex(GameObject go, int _col) {
		string partname = "0"+charid+"a";
		if( _col > 0 ) {
			var ll = getColLetter(_col);
			
			Texture tex = Resources.Load("char/body/body_tex_0"+charid+"_"+ll) as Texture;
			
			SetBodyTexture(tex, ""+partname+"/model/body", go);
			
			if( UnityBuiltins.parseInt(charid) > 5 ) {}
			else {
				tex = Resources.Load("char/body/hand/hand_cmp2_0"+charid+ll) as Texture;
				
				SetBodyTexture(tex, ""+partname+"/model/body/hand_l", go);
				SetBodyTexture(tex, ""+partname+"/model/body/hand_r", go);
			}
		}
		
	}
	
	private void SetBodyTexture(Texture tex, string partname, GameObject go) {
		Component[] components = null;
		Renderer renderObject = null;
		
		// Finds the part by its path under go; a path that is not found leaves the model
		// unchanged.
		Transform tmptransform = (go.transform.Find(partname));
		
		if( tmptransform ) {
			components = tmptransform.gameObject.GetComponentsInChildren(typeof(Renderer));
			
			// Only the first Renderer found gets the texture, because the loop breaks after one
			// pass; GetComponentsInChildren also includes the found node itself.
			foreach( var obj in components ) {
				renderObject = obj as Renderer;
				renderObject.material.SetTexture("_MainTex", tex);
				
				break;
			}
		}
		
	}
	
	public virtual int gcenter(int i) {
		var w = _base.bg_image.width;
		var w2 = _base.menu_items[i].onTex.width;
		
		return (w/2 - w2/2);
	}
	
	public virtual void Main (){
	}
}
