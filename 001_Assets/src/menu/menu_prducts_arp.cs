/*
 * Builds a one-item shop screen for a single board and hands it to the menu_base_script on the
 * same GameObject. Start finds the base, and InitResources then reads saved PlayerPrefs: purchase
 * mode, selected board, and per-board expiry and limit values. From these it fills the base's
 * background, menu item and decals, and the base's own InitResources runs last. Layout is worked
 * out in a 480-wide reference space, and fixSize turns it into screen rects. SetBoard,
 * Object3dSelectChange and SetBoardTex attach and retexture a 3D board using bd_typ and blvl,
 * which InitResources sets.
 */
using UnityEngine;

[System.Serializable]
public class menu_prducts_arp : MonoBehaviour {
	
	/// <summary>
	/// Found in Start, and every other method reads it, so Start must run before any of them.
	/// </summary>
	private menu_base_script _base;
	private string rsrcfolder = "bi/sellitem";
	private float targetWidth = 480;
	private float targetHt = 300;
	/// <summary>
	/// Reference width divided by screen width; fixSize divides by it to get screen units, e.g. a
	/// 960-pixel-wide screen gives 0.5, so 100 reference units become 200 pixels.
	/// </summary>
	private float sdp = 1.0f;
    private int currentH;
    private int currentW;
	private float ht,wt;
	private int menuN;
	/// <summary>
	/// Selected board index as text, put into the board texture path.
	/// </summary>
	private string bd_typ;
	
	/// <summary>
	/// Board level, 2 or 3 depending on purchase mode, also put into the texture path.
	/// </summary>
	private int blvl;
	
	
 	/// <summary>
 	/// Divides every component by sdp; with sdp 0.5, (10,20,30,40) becomes (20,40,60,80).
 	/// </summary>
 	public virtual Rect fixSize(float x,float y,float w,float h){		
		return new Rect(x/sdp,y/sdp,w/sdp,h/sdp);	
	}
	
	public virtual void Start () {		
		_base = GetComponent(typeof(menu_base_script)) as menu_base_script;
		InitResources();
	}
	
	public virtual void InitResources(){
	
		// Sets which menu the back action returns to.
		_base.SetBackMenu(menu_control_script.WHICH_MENU_ITEM_BOADTYPE);

		//Get Screen H and W
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			ht = _base.getIPW();
			wt = _base.getIPH();
		}else{
			ht = Screen.height;
			wt =Screen.width;	
		}
		// currentH and currentW keep the raw pixel size, while ht and wt become reference units; a
		// 960x640 screen gives sdp 0.5, wt 480 and ht 320.
		sdp = targetWidth/wt;
		currentH = (int)ht;
		currentW = (int)wt;
		ht *= sdp;
		wt *= sdp;
		Debug.Log("sdp:p="+sdp);

        // A missing key means mode 0, which chooses the background, balance key, prices and
        // textures below.
        int buy_type = 0;
        if (PlayerPrefs.HasKey("BUY_TYPE"))
            buy_type =  PlayerPrefs.GetInt("BUY_TYPE");
		
		if (buy_type == 0)
			_base.bg_image = Resources.Load("menu/image/bi/bg/gree_2abg") as Texture;
		else
			_base.bg_image = Resources.Load("menu/image/bi/bg/sps_2abg") as Texture;

		// Values go through an array so fixSDP can change them in place; they are read back
		// because all later layout uses the adjusted values.
		float[] f = {wt,ht,sdp};
        _base.fixSDP(f);
		wt = f[0];
		ht = f[1];
		sdp = f[2];

		Texture h = Resources.Load ("menu/image/bi/sel/selmode_b1") as Texture;		
		
		// x centres the background horizontally in reference units; its rect starts with its top
		// at ht, the bottom of the reference height, while endY is the centred top divided by sdp.
		float x = wt/2-_base.bg_image.width/2;
		_base.endY = (ht/2-_base.bg_image.height/2)/sdp;
		
		_base.bg_image_rect = fixSize(x,ht,_base.bg_image.width,_base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
	
		int _setStage = 0;
		string _setBoardIn = null;

        // An empty stored string leaves _setStage at 0; int.Parse throws if the string is not a
        // number.
        if (PlayerPrefs.HasKey("STAGE_SET"))
        {
            _setBoardIn = PlayerPrefs.GetString("STAGE_SET");
            if (_setBoardIn.Length > 0)
                _setStage = int.Parse(_setBoardIn);
        }
		int i;
	    int balance;
        // Indices 0-2 hold boards 0-2 for mode 1 (the _01 keys) and 3-5 the same boards for mode 0
        // (the _02 keys); any value other than 2 sends the item down the purchase path below.
        int[] exp = {1, 0, 1, 0, 1, 0};
        if (PlayerPrefs.HasKey("SHOP_BRD_00_01"))
            exp[0] = PlayerPrefs.GetInt("SHOP_BRD_00_01");

        if (PlayerPrefs.HasKey("SHOP_BRD_01_01"))
            exp[1] = PlayerPrefs.GetInt("SHOP_BRD_01_01");

        if (PlayerPrefs.HasKey("SHOP_BRD_02_01"))
            exp[2] = PlayerPrefs.GetInt("SHOP_BRD_02_01");

        if (PlayerPrefs.HasKey("SHOP_BRD_00_02"))
            exp[3] = PlayerPrefs.GetInt("SHOP_BRD_00_02");
				
        if (PlayerPrefs.HasKey("SHOP_BRD_01_02"))
            exp[4] = PlayerPrefs.GetInt("SHOP_BRD_01_02");

        if (PlayerPrefs.HasKey("SHOP_BRD_02_02"))
            exp[5] = PlayerPrefs.GetInt("SHOP_BRD_02_02");

        // Same six-slot layout as exp; a value of 0 later shows the limit decal.
        int[] lim = { 10, 20, 5, 7, 9, 0 };
        if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_00_01"))
            lim[0] = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_00_01");

        if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_01_01"))
            lim[1] = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_01_01");

        if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_02_01"))
            lim[2] = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_02_01");

        if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_00_02"))
            lim[3] = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_00_02");

        if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_01_02"))
            lim[4] = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_01_02");

        if (PlayerPrefs.HasKey("SHOP_BRD_LIMIT_02_02"))
            lim[5] = PlayerPrefs.GetInt("SHOP_BRD_LIMIT_02_02");

        if (buy_type == 0)
        {
            if (PlayerPrefs.HasKey("GREE_COIN"))
                balance = PlayerPrefs.GetInt("GREE_COIN");
        }
        else if (buy_type == 1)
            if (PlayerPrefs.HasKey("PLAYER_MONEY"))
                balance = PlayerPrefs.GetInt("PLAYER_MONEY");

        // SHOP_BOARD_TYPE wins over BOARD_SET_TYPE; boards 0 to 2 are the ones given textures,
        // prices and decals below, and the value indexes exp and lim.
        int _setBoard = 0;
        if (PlayerPrefs.HasKey("SHOP_BOARD_TYPE"))
            _setBoard = PlayerPrefs.GetInt("SHOP_BOARD_TYPE");
        else if (PlayerPrefs.HasKey("BOARD_SET_TYPE"))
            _setBoard = int.Parse(PlayerPrefs.GetString("BOARD_SET_TYPE"));
		
	    menuN = 1;
		// Top of the centred background plus 2, in reference units; the item, decals and
		// menuPositionTop are all placed relative to it.
		float centerY = ht/2-_base.bg_image.height/2 + 2;
		_base.menu_items = new DRAVATROMenuItem[menuN];
		for(i = 0;i<menuN;i++)
			_base.menu_items[i] = new DRAVATROMenuItem();

		// Mode 1 uses the level-2 item textures and blvl 2; the other path uses level-3 textures
		// for every listed board.
		if (buy_type == 1) //SPS
		{
            _base.menu_items[0].onTex = Resources.Load("menu/image/bi/boardlevel/l2b_on") as Texture;
            _base.menu_items[0].offTex = Resources.Load("menu/image/bi/boardlevel/l2b_off") as Texture;
            _base.menu_items[0].isTextSelect = true;
            blvl = 2;
            bd_typ = "" + _setBoard;
		}
		else
		{
			blvl = 3;
			bd_typ = "" + _setBoard;
		    switch (_setBoard)
		    {
		        case 0:
		            _base.menu_items[0].onTex = Resources.Load("menu/image/bi/boardlevel/l3b_on") as Texture;
		            _base.menu_items[0].offTex = Resources.Load("menu/image/bi/boardlevel/l3b_off") as Texture;
		            _base.menu_items[0].isTextSelect = true;
		            break;
		        case 1:
		            _base.menu_items[0].onTex = Resources.Load("menu/image/bi/boardlevel/l3b_on") as Texture;
		            _base.menu_items[0].offTex = Resources.Load("menu/image/bi/boardlevel/l3b_off") as Texture;
		            _base.menu_items[0].isTextSelect = true;
		            break;
		        case 2:
		            _base.menu_items[0].onTex = Resources.Load("menu/image/bi/boardlevel/l3b_on") as Texture;
		            _base.menu_items[0].offTex = Resources.Load("menu/image/bi/boardlevel/l3b_off") as Texture;
		            _base.menu_items[0].isTextSelect = true;
		            break;
		    }
		}
		

        // Purchase path for mode 1: the item carries a SHOP_CORD string value, and every board
        // costs 50000 with priceUnit 1; each string's second field equals the price.
        if (exp[_setBoard] != 2 && buy_type == 1) // sps and expire
        {
            _base.menu_items[0].SetPrefKey = "SHOP_CORD";
            PlayerPrefs.SetInt("SHOP_CORD_flag", 1);
		    _base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
            switch (_setBoard)
            {
                case 0:
                    _base.menu_items[0].SetPrefString = "20,50000,200";
                    _base.menu_items[0].priceUnit = 1;
                     _base.menu_items[0].price = 50000;
                    _base.menu_items[0].priceBottomPad = 5;
                    _base.menu_items[0].priceLeftPad = 0;
                    break;
                case 1:
                    _base.menu_items[0].SetPrefString = "21,50000,201";
                     _base.menu_items[0].priceUnit = 1;
                     _base.menu_items[0].price = 50000;
                     _base.menu_items[0].priceBottomPad = 5;
                     _base.menu_items[0].priceLeftPad = 0;
                    break;
                case 2:
                    _base.menu_items[0].SetPrefString = "22,50000,202";
                     _base.menu_items[0].priceUnit = 1;
                     _base.menu_items[0].price = 50000;
                     _base.menu_items[0].priceBottomPad = 5;
                    _base.menu_items[0].priceLeftPad = 0;
                    break;
            }
            // Together with gotomenu, selecting the item leads to the shop decision menu with
            // return number 20.
            PlayerPrefs.SetInt("SHOP_RETURN_NO", 20);
		    _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
        }
        else if (exp[_setBoard + 3] != 2 && buy_type == 0) // gree and expire
        {
            _base.menu_items[0].SetPrefKey = "SHOP_CORD";
            PlayerPrefs.SetInt("SHOP_CORD_flag", 1);
		    _base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
             switch (_setBoard)
            {
                case 0:
                     _base.menu_items[0].SetPrefString = "30,200,203";
                     _base.menu_items[0].priceUnit = 0;
                     _base.menu_items[0].price = 200;
                     _base.menu_items[0].priceBottomPad = 5;
                     _base.menu_items[0].priceLeftPad = 0;
    		         PlayerPrefs.SetInt("SHOP_RETURN_NO", 20);
    		         _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
                    break;
                case 1:
                    _base.menu_items[0].SetPrefString = "31,300,204";
                     _base.menu_items[0].priceUnit = 0;
                     _base.menu_items[0].price = 300;
                     _base.menu_items[0].priceBottomPad = 5;
                     _base.menu_items[0].priceLeftPad = 0;
    		         PlayerPrefs.SetInt("SHOP_RETURN_NO", 20);
    		        _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
                    break;
                case 2:
                    _base.menu_items[0].SetPrefString = "32,400,205";
                     _base.menu_items[0].priceUnit = 0;
                     _base.menu_items[0].price = 400;
                     _base.menu_items[0].priceBottomPad =5 ;
                     _base.menu_items[0].priceLeftPad = 0;
		             PlayerPrefs.SetInt("SHOP_RETURN_NO", 20);
		             _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SHOPDECISION;
                    break;
            }
            
        }
        else
            _base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
		_base.menu_items[0].selBox = h;
		// gcenter(0) centres the item's texture horizontally within the background, 80 units below
		// centerY.
		_base.menu_items[0].onTexRect = fixSize(x+gcenter(0),(centerY)+80,_base.menu_items[0].onTex.width,_base.menu_items[0].onTex.height);							

		
		int j,col,row;
		// Ten decal slots are allocated; this loop fills slots 0 to 2, and itmN and texN are
		// passed on to menu_function.
		int itmN = 3;
		int texN = 10;
        // flag turns the mode into the exp/lim slot via (flag - 1) * 3 + board: mode 0, board 1
        // gives 4, and mode 1, board 2 gives 2.
        int flag = 0;
        if (buy_type == 0) // GREE
            flag = 2;
        else
            flag = 1;

        _base.decal_items = new DRAVATRODecalItem[texN];
        for (i = 0; i < texN; i++)
            _base.decal_items[i] = new DRAVATRODecalItem();

 		for(j = 0;j<itmN;j++)
		{	
			col = j % 2;
            
            // Slot 2 holds the board name, loaded from the folder for the current MENU_LANG.
            if (j == 2)
            {
                // board name
                switch (_setBoard)
                {
                    case 0:
                        _base.decal_items[2].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/dec_arp") as Texture;
                        _base.decal_items[2].rec = fixSize(x + 45, centerY + 18, _base.decal_items[2].tex.width, _base.decal_items[2].tex.height);
                        break;
                    case 1:
                        _base.decal_items[2].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/dec_allr") as Texture;
                        _base.decal_items[2].rec = fixSize(x + 45, centerY + 18, _base.decal_items[2].tex.width, _base.decal_items[2].tex.height);
                        break;
                    case 2:
                        _base.decal_items[2].tex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/decal/dec_frees") as Texture;
                        _base.decal_items[2].rec = fixSize(x + 45, centerY + 18, _base.decal_items[2].tex.width, _base.decal_items[2].tex.height);
                        break;
                }
            }
            if (j == 0) // coin
            {
                // The coin decal appears only when the board counts as owned; otherwise its
                // texture still loads but gets an empty rect, so it takes no area.
                if (exp[(flag - 1) * 3 + _setBoard] == 2)
                {
                    _base.decal_items[j].tex = Resources.Load("menu/image/bi/decal/sps_25") as Texture;
                    _base.decal_items[j].rec = fixSize(x + gcenter(0) + 20, centerY + 110, 57.6f, 28.8f);
                }
                else
                {
                    _base.decal_items[j].tex = Resources.Load("menu/image/bi/decal/sps_25") as Texture;
                    _base.decal_items[j].rec = fixSize(0f, 0f, 0f, 0f);
                }
            }
            if (j == 1)     // limit
            {
                // The limit decal appears only when the board's limit value is 0, using the same
                // hide-by-empty-rect approach.
                if (lim[(flag - 1) * 3 + _setBoard] == 0)
                {
                    _base.decal_items[j].tex = Resources.Load("menu/image/bi/sys/broken") as Texture;
                    _base.decal_items[j].rec = fixSize(x + gcenter(0) + 35, centerY + 118, 28.8f, 28.8f);
                }
                else
                {
                    _base.decal_items[j].tex = Resources.Load("menu/image/bi/sys/broken") as Texture;
                    _base.decal_items[j].rec = fixSize(0f, 0f, 0f, 0f);
                }


            }

		}

        // Same ownership test as the purchase branch; the bought variant is drawn 7 units lower.
        if ((exp[0 + _setBoard] != 2 && flag == 1) || (exp[3 + _setBoard] != 2 && flag == 2))
            menu_function.data_BRD_decal(_base, flag, _setBoard, centerY, x, itmN, texN, 0, 0, sdp);
        else
            menu_function.data_BRD_bought_decal(_base, flag, _setBoard, centerY + 7, x, itmN, texN, 0, 0, sdp);
        Debug.Log("sdp:p="+sdp);
        
        // All base settings are filled in before _base.InitResources, and isInit is set only after
        // it returns.
        _base.menuPositionSet = false;
        _base.menuPositionTop =(int)(centerY+100);
		_base.menuSpacing = 10;
		_base.SetInfoForRes(true,true);
		_base.obj3dsize = 70;
		_base.InitResources();				
		_base.isInit =true;
	}
	

	/// <summary>
	/// Loads the board prefab into item i, placed 15 back with no drop or rotation, and turns on
	/// obj3dselchange for it.
	/// </summary>
	public virtual  void SetBoard(int i){
		_base.menu_items[i].obj3d = Resources.Load("char/board/board_item") as GameObject;
		_base.menu_items[i].obj3dback = 15;
		_base.menu_items[i].obj3ddown = 0;
		_base.menu_items[i].obj3droty = 0;	
		_base.menu_items[i].obj3dselchange = true; 
		
	}
          
		public virtual void Object3dSelectChange(int i)
        {		SetBoardTex(_base.getTop().obj3dcurrent, i);
		}
		public virtual void SetBoardTex(GameObject go,int i){			
			// Set the board texture
			Texture texture = Resources.Load("char/board/boardlvltex/brd_" + bd_typ +  + blvl) as Texture;
			Component[] rs= null;
			Renderer r = null;
			rs = go.GetComponentsInChildren(typeof(Renderer));
			// The break means only the first Renderer found gets the texture; Renderer.material
			// gives that renderer its own material instance.
			foreach (Component ua in rs) {				
				r = ua as Renderer;												
				r.material.SetTexture ("_MainTex", texture);
				break;			
			}
		}
		
		public virtual int gcenter(int i){
			// Integer offset that centres item i's on-texture within the background, e.g. a
			// 400-wide background and a 200-wide texture give 100.
			return _base.bg_image.width/2 - _base.menu_items[i].onTex.width/2;
		}
}
