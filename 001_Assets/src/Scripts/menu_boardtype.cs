/*
 * Sets up a three-choice board type screen on the shared menu_base_script component. It scales a
 * 480-unit design width to the screen, places the common background, and fills three menu items
 * that all lead to the board level menu, each carrying a different value for the same preference
 * key. Every layout and item field is written onto _base before _base.InitResources is called, and
 * isInit is raised last.
 */
using UnityEngine;
 
[System.Serializable]
public class menu_boardtype : MonoBehaviour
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

    /// <summary>
    /// Turns design units back into screen pixels by dividing by sdp; with sdp 0.5 a design x of
    /// 240 becomes pixel 480.
    /// </summary>
    public Rect  fixSize(float x, float y, float w, float h) {
        return new Rect(x/sdp, y/sdp, w/sdp, h/sdp);
    }

    /// <summary>
    /// _base has to be looked up first because InitResources writes straight into it.
    /// </summary>
    void Start() { _base = GetComponent(typeof(menu_base_script)) as menu_base_script; InitResources(); }
    public void InitResources() {
//We have one background and we have a few buttons below that are used for selection that go to next screen
        _base.SetBackMenu(menu_control_script.WHICH_MENU_SHOTBOARDSEL);
            if (Application.platform==RuntimePlatform.IPhonePlayer) { ht=_base.getIPW(); wt=_base.getIPH(); }
            else { ht = Screen.height; wt = Screen.width; }
            // sdp is design units per pixel: a 960-wide screen gives 480/960 = 0.5, so wt becomes
            // 480 and a 640 height becomes 320.
            sdp = targetWidth/wt;
            currentH = (int)ht;
            currentW = (int)wt;
            ht *= sdp;
            wt *= sdp;
        _base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;

	
	// The values pass through an array so fixSDP can hand back adjusted ones; they are copied back
	// in this order and used for all of the layout below.
	float[] _sdpArr = new float[]{wt, ht, sdp};
	_base.fixSDP(_sdpArr);
	wt = _sdpArr[0];
	ht = _sdpArr[1];
	sdp = _sdpArr[2];

        // _x centres the background horizontally in design units, and endY is the centred top edge
        // converted to pixels. The rect itself starts at y = ht, the bottom of the scaled screen.
        float _x = wt/2 - _base.bg_image.width/2;
        _base.endY = (ht/2 - _base.bg_image.height/2) / sdp;
        _base.bg_image_rect = fixSize(_x, ht, _base.bg_image.width, _base.bg_image.height);
        _base.moveUp = targetHt - (float)_base.endY;

    Texture _selBox = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
//We also have a set of buttons that transition to next screens
	int i = 0;
	 _base.menu_items = new DRAVATROMenuItem[3];
	for(; i<3; i++) _base.menu_items[i] = new DRAVATROMenuItem();

    // All three items share the key BOARD_SET_TYPE and differ only in the stored string "0", "1"
    // or "2" and in their language-specific images.
    _base.menu_items[0].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/boardtype/arp_on") as Texture;
    _base.menu_items[0].offTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/boardtype/arp_off") as Texture;
    _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_BOARDLEVEL;
    _base.menu_items[0].selBox = _selBox;
    _base.menu_items[0].SetPrefKey = "BOARD_SET_TYPE";
    _base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
    _base.menu_items[0].SetPrefString = "0";
    _base.menu_items[0].isTextSelect = true;
    _base.menu_items[0].infoString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/arp_mes") as Texture;

    _base.menu_items[1].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/boardtype/allr_on") as Texture;
    _base.menu_items[1].offTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/boardtype/allr_off") as Texture;
    _base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_BOARDLEVEL;
    _base.menu_items[1].selBox = _selBox;
    _base.menu_items[1].SetPrefKey = "BOARD_SET_TYPE";
    _base.menu_items[1].SetPrefType = menu_control_script.PREF_TYPE_STRING;
    _base.menu_items[1].SetPrefString = "1";
    _base.menu_items[1].isTextSelect = true;
    _base.menu_items[1].infoString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/allr_mes") as Texture;

    _base.menu_items[2].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/boardtype/frees_on") as Texture;
    _base.menu_items[2].offTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/boardtype/frees_off") as Texture;
    _base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_BOARDLEVEL;
    _base.menu_items[2].selBox = _selBox;
    _base.menu_items[2].SetPrefKey = "BOARD_SET_TYPE";
    _base.menu_items[2].SetPrefType = menu_control_script.PREF_TYPE_STRING;
    _base.menu_items[2].SetPrefString = "2";
    _base.menu_items[2].isTextSelect = true;
    _base.menu_items[2].infoString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sellitem/frees_mes") as Texture;


	_base.menuPositionSet = false; 

    _base.showCharStatButton = true;
    _base.SetInfoForRes2(true);
	
    _base.InitResources();

      _base.isInit = true;
    }

    /// <summary>
    /// Integer offset that centres item i's on-texture inside the background: with a 300-wide
    /// background and a 200-wide texture it returns 150 - 100 = 50.
    /// </summary>
    public int gcenter(int i) {
        return  _base.bg_image.width/2 - _base.menu_items[i].onTex.width/2 - (0);          
    }	

    public void Main() {
    }

}
