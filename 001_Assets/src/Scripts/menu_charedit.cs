/*
 * Builds a two-item screen that branches to the character change and colour change menus, with
 * game entry as its back target. It uses the same 480-unit scaling and centred background setup as
 * the other menu scripts and hands the items to _base before calling its InitResources.
 */
using UnityEngine;
 
[System.Serializable]
public class menu_charedit : MonoBehaviour
{
    private menu_base_script _base;

// INITIAL
    private float targetWidth=480;
    private float targetHt=300;

// SCALING 
    private float sdp=1;
    private int currentH;
    private int currentW;
    private float ht;
    private float wt;

    public Rect  fixSize(float x, float y, float w, float h) {
        return new Rect(x/sdp, y/sdp, w/sdp, h/sdp);
    }

    void Start() { _base = GetComponent(typeof(menu_base_script)) as menu_base_script; InitResources(); }
    public void InitResources() {
        _base.SetBackMenu(menu_control_script.WHICH_MENU_GAME_ENTRY);
            if (Application.platform==RuntimePlatform.IPhonePlayer) { ht=_base.getIPW(); wt=_base.getIPH(); }
            else { ht = Screen.height; wt = Screen.width; }
            // A 1440-wide screen gives sdp = 480/1440 = 1/3, so wt becomes 480 and fixSize later
            // multiplies design units by 3.
            sdp = targetWidth/wt;
            currentH = (int)ht;
            currentW = (int)wt;
            ht *= sdp;
            wt *= sdp;
        _base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;


	
	float[] _sdpArr = new float[]{wt, ht, sdp};
	_base.fixSDP(_sdpArr);
	wt = _sdpArr[0];
	ht = _sdpArr[1];
	sdp = _sdpArr[2];

        float _x = wt/2 - _base.bg_image.width/2;
        _base.endY = (ht/2 - _base.bg_image.height/2) / sdp;
        _base.bg_image_rect = fixSize(_x, ht, _base.bg_image.width, _base.bg_image.height);
        _base.moveUp = targetHt - (float)_base.endY;

    Texture _selBox = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;


	int i = 0;
	 _base.menu_items = new DRAVATROMenuItem[2];
	for(; i<2; i++) _base.menu_items[i] = new DRAVATROMenuItem();

    // Unlike the board type items, these carry only a target menu, with no SetPrefKey or info
    // image.
    _base.menu_items[0].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/itemsel/sc_on") as Texture;
    _base.menu_items[0].offTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/itemsel/sc_off") as Texture;
    _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_CHARCHANGE;
    _base.menu_items[0].selBox = _selBox;
    _base.menu_items[0].isTextSelect = true;

    _base.menu_items[1].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/itemsel/cc_on") as Texture;
    _base.menu_items[1].offTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/itemsel/cc_off") as Texture;
    _base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_CHARCOLCHANGE;
    _base.menu_items[1].selBox = _selBox;
    _base.menu_items[1].isTextSelect = true;



    _base.showCharStatButton = true;


	// Both items are filled and menuPositionSet is cleared before _base.InitResources runs; isInit
	// is raised only after it returns.
	_base.menuPositionSet = false; 
	
    _base.InitResources();
    _base.isInit = true;
    }

    /// <summary>
    /// Returns the integer offset that centres item i's on-texture inside the background.
    /// </summary>
    public int gcenter(int i) {
        return  _base.bg_image.width/2 - _base.menu_items[i].onTex.width/2 - (0);                 
    }	

    public void Main() {
    }

}
