/*
 * Builds the character pick screen on the shared menu_base_script component. It scales to the
 * 480-unit design width, reads a status for each of eight character slots from PlayerPrefs, and
 * gives each slot selectable, locked or placeholder behaviour. The slots are then laid out in a
 * three-column grid. Choosing a selectable slot opens the confirm menu, and ConfirmClosed then
 * stores that index as the active character, which menu_charcolchange reads back from CHAR_SET.
 */
using UnityEngine;
 
[System.Serializable]
public class menu_charchange : MonoBehaviour
{
    private menu_base_script _base;
    private string rsrcfolder = "charsel";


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
        _base.endY = (ht/2 - _base.bg_image.height/2) / sdp;
        _base.bg_image_rect = fixSize(_x, ht, _base.bg_image.width, _base.bg_image.height); 
	_base.moveUp = targetHt - (float)_base.endY;

	int i = 0;
	 int ims06 = 0;
     int ims07 = 0;
	 if (PlayerPrefs.HasKey("STORE_CHAR_06")) ims06 = PlayerPrefs.GetInt("STORE_CHAR_06");
     if (PlayerPrefs.HasKey("STORE_CHAR_07")) ims07 = PlayerPrefs.GetInt("STORE_CHAR_07");

	 // Eight slots are allocated here, and the status loop below also runs to eight, so the two
	 // counts must change together.
	 menuN = 8;
     _base.menu_items = new DRAVATROMenuItem[menuN];
	for(; i<menuN; i++) _base.menu_items[i] = new DRAVATROMenuItem();

	
	Texture confirmMes = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/confirm/changechar") as Texture;

      int walk1Status;
	 i=0;
      for(; i<8; i++) {
		// Keys run from STORE_CHAR_00 to STORE_CHAR_07; a missing key reads as 0 and falls into
		// the placeholder branch.
		walk1Status = PlayerPrefs.GetInt("STORE_CHAR_0"+i);
        
	    _base.menu_items[i].selBox = _selBox;
		

	   // Status 2 gives a slot that leads to the confirm screen with its own info image and a 3D
	   // model loaded from char/sel/chr0 plus the index.
	   if (walk1Status==2) {
	        	_base.menu_items[i].onTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_"+i) as Texture;
          	_base.menu_items[i].offTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_"+i+"_off") as Texture;

               _base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
		        _base.menu_items[i].confirmString = confirmMes;
               _base.menu_items[i].infoString = 
                    Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/chi_0"+i+"") as Texture;
               _base.menu_items[i].obj3d = 
                     Resources.Load("char/sel/chr0"+i) as GameObject;

        }

       else if (walk1Status==1) {
            
           // Status 1 shows the real portrait but is marked locked: it only beeps, shows the
           // buy-first image and points at the shop menu. Buy type 1 is set for slots 0 and 1
           // only.
           _base.menu_items[i].onTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_"+i) as Texture;
          	_base.menu_items[i].offTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_"+i+"_off") as Texture;

                        
               _base.menu_items[i].gotomenu =menu_control_script.WHICH_MENU_NULLBEEP;
               _base.menu_items[i].infoString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/share/buyfirst") as Texture;
               _base.menu_items[i].infoJumpShop = menu_control_script.WHICH_MENU_PRDUCTS_SC;
				if (i<=1) _base.menu_items[i].infoJumpShopBuyType = 1;	
               _base.menu_items[i].isLocked = true;

        }

     	


        else {
	// Any other status, including 0, shows the shared chr_9 image and only beeps, with no info
	// image or shop link.
	_base.menu_items[i].onTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_9") as Texture;
    _base.menu_items[i].offTex = Resources.Load("menu/image/bi/"+rsrcfolder+"/chr_9_off") as Texture;

               _base.menu_items[i].gotomenu =menu_control_script.WHICH_MENU_NULLBEEP;
               _base.menu_items[i].selBox = _selBox;
		}

        }
	    
	
    

	float _y = ht/2 - _base.bg_image.height/2 + 2;
	
	int _wn = 0;
	int _hn = 0;
	i=0;
	for(; i<menuN; i++) {
	// Slot i goes to column i%3 and row i/3, so slot 5 lands at column 2, row 1. Every cell uses
	// item 0's texture size plus a 2-unit gap, so all portraits are expected to share that size.
	_wn = i%3;
	_hn = i/3;
	_base.menu_items[i].onTexRect = fixSize(_x+2+_wn*(_base.menu_items[0].onTex.width+2), _y+_hn*(_base.menu_items[0].onTex.height+2), _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
	}
	
       _base.startopenselect = 0;


    _base.showCharStatButton = true;
    _base.SetInfoForRes(true, true);
	

    _base.InitResources();
    _base.isInit = true;
    }

    public void ConfirmClosed(int ret) {
        if (ret==1) {
			// The selected index is written to both CHAR_SET and BOARD_DESIGN, and BOARD_DSET and
			// CHAR_COLOR are reset to 0, so no colour from the previous character carries over.
			// Any ret other than 1 changes nothing.
			int _thissel = _base.getCurTouchSelect(); 

          	    PlayerPrefs.SetString("CHAR_SET", ""+_thissel);
				PlayerPrefs.SetInt("BOARD_DESIGN", _thissel);
				PlayerPrefs.SetInt("BOARD_DSET", 0);
           		PlayerPrefs.SetString("CHAR_COLOR", "0");

               _base.curTouchSpeedBlink = true;
               _base.delayTime = 1;
               _base.goToLevel = menu_control_script.WHICH_MENU_GAME_ENTRY;
		}
    }

    public int gcenter(int i) {
        return  _base.bg_image.width/2 - _base.menu_items[i].onTex.width/2 - (0);                 
    }	

    public void Main() {
    }

}
