/*
 * Builds the colour pick screen for the character stored under CHAR_SET. Five colour items, the
 * last using a shared image, are unlocked by per-colour PlayerPrefs entries and laid out in a
 * diamond around a centre cell. Selectable items show the character's 3D model;
 * Object3dSelectChange repaints that model through SetColTex and SetBodyTexture as the selection
 * moves, and ConfirmClosed saves the chosen index as CHAR_COLOR. charid must hold an integer
 * string, because it is parsed for the shop and hand-texture checks.
 */
using UnityEngine;
 
[System.Serializable]
public class menu_charcolchange : MonoBehaviour
{
    private menu_base_script _base;

    private string rsrcfolder = "charcol";
    
// INITIAL
    private float targetWidth=480;
    private float targetHt=300;

// SCALING
    private float sdp=1;
    private int currentH;
    private int currentW;
    private float ht;
    private float wt;

	private int menuN;

private string charid = "0";

    public Rect  fixSize(float x, float y, float w, float h) {
        return new Rect(x/sdp, y/sdp, w/sdp, h/sdp);
    }
    void Start() { _base = GetComponent(typeof(menu_base_script)) as menu_base_script; InitResources(); }
    public void InitResources() {
//We have one background and we have a few buttons below that are used for selection that go to next screen
        _base.SetBackMenu(menu_control_script.WHICH_MENU_CHAREDIT);
            if (Application.platform==RuntimePlatform.IPhonePlayer) { ht=_base.getIPW(); wt=_base.getIPH(); }
            else { ht = Screen.height; wt = Screen.width; }
            sdp = targetWidth/wt;
            currentH = (int) ht;
            currentW = (int) wt;
            ht *= sdp;
            wt *= sdp;
        _base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
        
	
	float[] _sdpArr = new float[]{wt, ht, sdp};
	_base.fixSDP(_sdpArr);
	wt = _sdpArr[0];
	ht = _sdpArr[1];
	sdp = _sdpArr[2];


  Texture _selBox = Resources.Load("menu/image/bi/sel/ser_wtm") as Texture;

	
        
  

        float _x = wt/2 - _base.bg_image.width/2;
        _base.endY = (ht/2 - _base.bg_image.height/2) /sdp;
        _base.bg_image_rect = fixSize(_x, ht, _base.bg_image.width, _base.bg_image.height); 
	_base.moveUp = targetHt - (float)_base.endY;

     // charid is read once per InitResources, and every image path, unlock key and model lookup
     // below is built from it.
     charid = PlayerPrefs.GetString("CHAR_SET");
     
	int i = 0;
	
	 menuN = 5;
	 _base.menu_items = new DRAVATROMenuItem[menuN];
	
	Texture confirmMes = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/confirm/changecharcol") as Texture;
	
 	i=0;
	for(; i<menuN; i++) _base.menu_items[i] = new DRAVATROMenuItem();
	
	
	
	
	 i=0;
	for(; i<menuN; i++) {

	if (i==(menuN-1)) {
		_base.menu_items[i].onTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/all_wtm") as Texture;
        _base.menu_items[i].offTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/all_wtm") as Texture;
        
    }
    else {
       // Item paths join charid and the index, so character 3, item 2 loads
       // menu/image/bi/charcol/3wtm_2; item 4 instead uses all_wtm for both states.
       _base.menu_items[i].onTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/"+charid+"wtm_"+i) as Texture;
        _base.menu_items[i].offTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/"+charid+"wtm_"+i) as Texture;
	}

   // Item 0 is always selectable. The others need the value 2 under a key such as STORE_CCOL_03_0c
   // (character 3, item 2), and a missing key reads as 0, which leaves the item locked.
   if (i==0 || PlayerPrefs.GetInt("STORE_CCOL_0"+charid+"_0"+getColLetter(i),0)==2) {
                   _base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
   	        _base.menu_items[i].confirmString = confirmMes;
               _base.menu_items[i].obj3d = 
                     Resources.Load("char/sel/chr0"+charid) as GameObject;
               _base.menu_items[i].obj3dselchange = true;
    }
     else {
	               _base.menu_items[i].gotomenu =menu_control_script.WHICH_MENU_NULLBEEP;
               _base.menu_items[i].infoString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/share/buyfirst") as Texture;
               _base.menu_items[i].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_CC;
							// Buy type 1 is set only for characters 0 and 1.
							if (int.Parse(charid)<=1) _base.menu_items[i].infoJumpShopBuyType = 1;	
               _base.menu_items[i].isLocked = true;	
    }

    _base.menu_items[i].selBox = _selBox;
    }
    

	float _y = ht/2 - _base.bg_image.height/2 + 2;
	
	int _wn = 0;
	int _hn = 0;
	int _whn = 0;
	
	i = 0;
	 for(; i<menuN; i++) {
	   int _iswitch = i;
	    // Maps the index to a cell of a 3x3 grid: 0 top middle, 1 middle left, 2 middle right, 3
	    // bottom middle, 4 centre. For example, i=1 gives cell 3, which is column 0, row 1.
	    if (_iswitch==0) _whn = 1;
        else if (_iswitch==1) _whn = 3;
        else if (_iswitch==2) _whn = 5;
        else if (_iswitch==3) _whn = 7;
        else if (_iswitch==4) _whn = 4;
	
	_wn = _whn%3;
	_hn = _whn/3;
	_base.menu_items[i].onTexRect = fixSize(20+_x+_wn*(_base.menu_items[0].onTex.width+8), _y+_hn*(_base.menu_items[0].onTex.height+5), _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
	}
	
	// For character 7 the fifth item is dropped, leaving four. This runs after the layout loop,
	// which would otherwise dereference the emptied slot.
	if (charid=="7") _base.menu_items[4] = null; 
	
	
	
	
	
	
       _base.startopenselect = 0;

	

    _base.SetInfoForRes(false, true); 
    _base.showCharStatButton = true;

    _base.InitResources();
_base.isInit = true;
    }

    public void ConfirmClosed(int ret) {
        if (ret==1) {
			int _thissel = _base.getCurTouchSelect(); 

           		// The stored index matches both the item order and getColLetter.
           		PlayerPrefs.SetString("CHAR_COLOR", ""+_thissel);
               _base.curTouchSpeedBlink = true;
               _base.delayTime = 1;
               _base.goToLevel = menu_control_script.WHICH_MENU_GAME_ENTRY;
		}
    }



    /// <summary>
    /// Maps 0 to 4 onto a to e; any other value falls back to a.
    /// </summary>
    string getColLetter(int i) {
	int _switch = i;
	 return
		
	 ( (_switch==0)?"a" : ((_switch==1)?"b" : ((_switch==2)?"c": ((_switch==3)?"d" : ((_switch==4)?"e" : "a")))));

    }

public  void Object3dSelectChange(int i) {
     // Recolours the model that _base is currently showing with colour i.
     SetColTex(_base.getTop().obj3dcurrent, i);
}

    public void SetColTex(GameObject go, int _col) {
       
     string _partPath = "0"+charid+"a";

	    Debug.Log("_col "+_col+" "+_partPath);
	    // Colour 0 leaves the model's textures untouched. For character 2, colour 3 loads
	    // body_tex_02_d under 02a/model/body and, since 2 ≤ 5, also puts hand_cmp2_02d on both
	    // hands.
	    if (_col>0) {
		string _colLetter = getColLetter(_col);

		Texture texBody = Resources.Load("char/body/body_tex_0"+charid+"_"+_colLetter) as Texture;	

		SetBodyTexture(texBody, _partPath+"/model/body", go);
          
        if (int.Parse(charid)<=5) {
		texBody = Resources.Load("char/body/hand/hand_cmp2_0"+charid+_colLetter) as Texture;	
		SetBodyTexture(texBody, _partPath+"/model/body/hand_l", go);
		SetBodyTexture(texBody, _partPath+"/model/body/hand_r", go);
           
         }
        }
    }

    void SetBodyTexture(Texture tex, string partname, GameObject go) {

        Component[] objs = null;
        Renderer _ren = null;
	    // If the part path is not found, the texture is simply not applied.
	    Transform _trn = go.transform.Find(partname);
		if (_trn) {
        	objs = _trn.gameObject.GetComponentsInChildren(typeof(Renderer)) ;

            // Only the first Renderer under the part, which may be the part itself, is retextured.
            // Reading .material gives that renderer its own material instance, so the shared
            // material is left unchanged.
            foreach (Renderer ren in objs) {
            _ren = ren as Renderer;
            _ren.material.SetTexture("_MainTex", tex);
            break;
            }
        }


    }



    public int gcenter(int i) {
        return  _base.bg_image.width/2 - _base.menu_items[i].onTex.width/2 - (0);                 
    }	

    public void Main() {
    }

}
