/*
 * Runs the menu scene: on load it sets up audio, saved player data and shared textures, then shows
 * one menu prefab at a time and switches between them by numeric menu id. Screens change by
 * setting next_menu and calling SetWhichMenu, which instantiates the matching prefab from
 * Resources, destroys the previous one only after the new one exists, and records the id in
 * now_menu. GoBackMenu and the Escape key walk back through back_menu, or through a pending shop
 * detour held in shop_jump_point and shop_jump_return_point. Choosing the game id starts a fade in
 * Update that ends by loading a game scene whose name is built from saved preferences.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menu_control_script : MonoBehaviour {

	/// <summary>
	/// PREF_TYPE_STRING has no initializer, so it is 0 while PREF_TYPE_INT is 1.
	/// </summary>
	static public int PREF_TYPE_INT = 1, PREF_TYPE_STRING;

	/// <summary>
	/// Copied once from GameDefine when the class is first used; the code treats 1 as the GREE
	/// build and 2 as the OpenFeint build, and any other value turns off the ad and social
	/// branches.
	/// </summary>
	static public int _SOCIAL_ = GameDefine._SOCIAL_;
	static public int _TRIAL_ = GameDefine._TRIAL_;
	
	/// <summary>
	/// Stays true until Awake compares the screen width with LOW_RES_WIDTH.
	/// </summary>
	static public bool HighRes = true;
	
	/// <summary>
	/// The ids from 9999993 up are kept apart from the screen ids; of these, only WHICH_MENU_GAME
	/// has a case in SetWhichMenu, so the others reach no case and only play the error sound.
	/// </summary>
	static public int WHICH_MENU_NULLBEEP = 9999999;
	static public int WHICH_MENU_CONFIRM = 9999998;
	static public int WHICH_MENU_GAME = 9999997;
	static public int WHICH_MENU_TOGGLE = 9999996;
	static public int WHICH_MENU_INFO = 9999995;
	static public int WHICH_MENU_FULLVERSION = 9999994;
	static public int WHICH_MENU_DISABLED = 9999993;
	static public int WHICH_MENU_OFDASHBOARD = 8000000;
	
	/// <summary>
	/// Has no initializer and is therefore 0, which is the id the main-menu case in SetWhichMenu
	/// uses.
	/// </summary>
	static public int WHICH_MENU_MAIN;
	static public int WHICH_MENU_SINGLE = 1;
	static public int WHICH_MENU_GREETOP = 2;
	static public int WHICH_MENU_OPENFEINT = 4;
	
	static public int WHICH_MENU_SINGLESTART = 6;
	static public int WHICH_MENU_GAME_ENTRY = 7;
	static public int WHICH_MENU_SINGLECHARSEL = 8;
	static public int WHICH_MENU_SINGLECOLSEL = 11;
	static public int WHICH_MENU_SINGLEGRADE = 12;
	static public int WHICH_MENU_CHARINTRO = 13;
	static public int WHICH_MENU_SAVEDGAME = 15;
	
	/// <summary>
	/// No case in SetWhichMenu matches 9 or 10, so asking for these ids leaves the current screen
	/// and plays sound 6.
	/// </summary>
	static public int WHICH_MENU_SLALOM1 = 9;
	static public int WHICH_MENU_BOSSBATTLE1 = 10;
	
	static public int WHICH_MENU_SHOTBOARDSEL = 20;
	static public int WHICH_MENU_SHOTTYPE = 21;
	static public int WHICH_MENU_BOARDTYPE = 22;
	static public int WHICH_MENU_BOARDLEVEL = 23;
	
	static public int WHICH_MENU_OPT = 30;
	static public int WHICH_MENU_OPTSOUND = 31;
	static public int WHICH_MENU_OPTCHEAT = 32;
	static public int WHICH_MENU_OPTCLEAR = 33;
	
	static public int WHICH_MENU_AWARDS = 34;
	static public int WHICH_MENU_CHRINFO = 35;
	static public int WHICH_MENU_CREDITS = 36;
	
	static public int WHICH_MENU_TRAINING = 40;
	static public int WHICH_MENU_TRTRICK = 41;
	static public int WHICH_MENU_TRSHOTITEM = 42;
	static public int WHICH_MENU_TRSHOT = 43;
	static public int WHICH_MENU_TRITEM = 44;
	static public int WHICH_MENU_TRGAMEPLAY = 45;
	static public int WHICH_MENU_TRTRICKNORMAL = 46;
	static public int WHICH_MENU_TRTRICKCOMBO = 47;
	static public int WHICH_MENU_TRAINING_TEXT = 48;
	
	static public int WHICH_MENU_CHAREDIT = 70;
	static public int WHICH_MENU_CHARCHANGE = 71;
	static public int WHICH_MENU_CHARCOLCHANGE = 72;
  
  static public int WHICH_MENU_BOARDDESIGN = 50;
	
	static public int WHICH_MENU_SHOPTOP         = 100;
  static public int WHICH_MENU_SHOPDECISION    = 101;
	static public int WHICH_MENU_SHOPEND         = 102;
	static public int WHICH_MENU_SHOPTYPE        = 103;
	
	static public int WHICH_MENU_ITEM_TYPESEL    = 120;
  static public int WHICH_MENU_ITEM_CHARSETTING = 121;
  static public int WHICH_MENU_ITEM_BOADSETTING = 122;
  static public int WHICH_MENU_ITEM_GAMESETTING = 123;
	static public int WHICH_MENU_ITEM_BOADTYPE   = 124;
	static public int WHICH_MENU_ITEM_CHARTYPE   = 125;
	static public int WHICH_MENU_ITEM_GAMETYPE   = 126;
	
	static public int WHICH_MENU_COIN_CHARGETYPE = 140;
	
	static public int WHICH_MENU_PRDUCTS_SC = 130;
	static public int WHICH_MENU_PRDUCTS_CC = 131;
	static public int WHICH_MENU_PRDUCTS_ST = 132;
	static public int WHICH_MENU_PRDUCTS_ARP = 133;
	
	static public int WHICH_MENU_PRDUCTS_BD = 134;
	
	static public int WHICH_MENU_PRDUCTS_CH = 135;
	static public int WHICH_MENU_PRDUCTS_SP = 136;
	
	
	static public string MENU_LANG = "jp";
	
	public GameObject now_menu_prefab;
	
	public bool isFadingOut = false;
	public float fadeAlpha = 1;
	public string goToLevel = "StartMenu";
	
	/// <summary>
	/// Target for GoBackMenu; a negative value there makes Back leave this scene for StartMenu.
	/// </summary>
	public int back_menu;
	/// <summary>
	/// Id of the screen now shown, set only after a prefab has loaded; -1 in Awake and inside
	/// GoBackMenu until the next screen loads.
	/// </summary>
	public int now_menu;
	/// <summary>
	/// Defaults to 0, the main menu, which is what Awake shows first.
	/// </summary>
	public int next_menu = WHICH_MENU_MAIN;
  	
	/// <summary>
	/// Id of the screen that was entered as a detour into the shop; -1 means no detour is pending.
	/// </summary>
	public int shop_jump_point = -1;
	/// <summary>
	/// Screen id to come back to when the shop detour ends, either through Back on the detour
	/// screen or when the shop end screen asks for the main menu.
	/// </summary>
	public int shop_jump_return_point = -1;
	
	
	public GUIStyle confirmStyle;
	/// <summary>
	/// Indexed by PlaySound; the code here uses index 4 for going back and 6 for a request that
	/// failed.
	/// </summary>
	public AudioClip[] aclips;
	
	public bool soundEnabled;
	public bool bgmEnabled;
	
	AudioSource audiosrc;
	
	public bool adsShowing;
	
	int PLAYER_INIT;
	
	/// <summary>
	/// These are the four suffix letters that the STORE_CCOL preference keys use in InitializeGame.
	/// </summary>
	string[] colletter = {"b","c","d","e"};
	
	public RenderTexture obj3d;
	public GameObject obj3dgameobject;
	public GameObject obj3dcurrent;
	
	/// <summary>
	/// Width threshold for HighRes: a 600-pixel-wide screen is low resolution, 601 is high.
	/// </summary>
	static public int LOW_RES_WIDTH = 600;
	
	public int coin_jump_point = -1;
	
	public GUIStyle LoadTipStyle;
	public GUISkin JPSkin;
	
	public Texture cfm_bg_image;
	public Texture no_image;
	public Texture ok_image;
	public Texture touchContinue;
	public Texture fadeOutTexture;
	public Texture loadingTexture;
	public Texture jumpShop_image;
	public Texture ctl_bar;
	public Texture[] ctl_bar_icon;
	public Texture lockedTex;
	public Texture[] priceNTex;
	public Texture priceSK;
	public Texture priceCoin;
	public Texture priceGreeCoin;
	public Texture priceDollar;
	public Texture priceDP;
	public Texture currentTex;
	public Texture brokenTex;
	public Texture charStatTex;
	public Texture jumpCoin_image;
	public Texture waitMessageTex;
	public Texture askbuy;
	public Texture buydone;
	
	/// <summary>
	/// Resets navigation, reads saved settings, shows the main menu and loads textures, in that
	/// order. Sound is read from SOUND_ENABLE before InitializeGame writes it, so on a first launch
	/// soundEnabled stays false for this scene. The ad calls depend on _SOCIAL_, and HighRes is set
	/// last from the current screen width.
	/// </summary>
	public void Awake(){
	
		isFadingOut = false;
		fadeAlpha = 1;
		// -1 matches no menu id, so the shop-return check in SetWhichMenu cannot fire for the
		// first screen.
		now_menu = -1;
		now_menu_prefab = null;
		// With no back target, Back on the first screen leaves the menu scene.
		back_menu = -1;
	
		shop_jump_point = -1;
		shop_jump_return_point = -1;
	
		RenderSettings.ambientLight = new Color(0.8f,0.8f,0.8f,1);
		
		soundEnabled = false;
		
		// Sound is on only when the saved string is exactly "ON"; a missing key or any other value
		// leaves it off.
		if(PlayerPrefs.HasKey("SOUND_ENABLE"))
			soundEnabled = (PlayerPrefs.GetString("SOUND_ENABLE") == "ON");
	
		audiosrc=GetComponent(typeof(AudioSource)) as AudioSource;
		
		bgmEnabled = false;
	
		// A negative balance is written back as 0; the local value is not used afterwards.
		int kk = PlayerPrefs.GetInt("PLAYER_MONEY",0);
		if(kk < 0)	PlayerPrefs.SetInt("PLAYER_MONEY",0);
		
		// next_menu is still 0 here, so this instantiates the main menu prefab.
		SetWhichMenu();
		
		InitializeGame();
		InitTextures();
		
		adsShowing = false;
		
		if(_SOCIAL_ == 1){
			//GREE SDK AD CONTROL
			Gree.Sdk.Platform.enableAds();
			adsShowing = true;
		}else if(_SOCIAL_ == 2){
			//OPENFEINT
			adsShowing = true;
			OpenFeint.AdsShow(adsShowing);
		}
	
		LoadTipStyle.fontSize = 30;
		
		HighRes = Screen.width>LOW_RES_WIDTH;
	}
	
	/// <summary>
	/// Plays the BGM07 clip on a loop through the AudioSource of the object named Main Camera; when
	/// no such object exists it does nothing. Stop runs first so a clip already playing restarts
	/// cleanly with the new settings.
	/// </summary>
	public void StartBGM(){
		GameObject csA = (GameObject.Find("Main Camera") as GameObject);
		if(csA){
			AudioSource myAudio = csA.GetComponent(typeof(AudioSource)) as AudioSource;
			AudioClip myAudioClip = Resources.Load("BGM/BGM07") as AudioClip;

			myAudio.Stop();
			myAudio.loop=true;
			myAudio.clip = myAudioClip;
			myAudio.Play();
		}
	}
	
	/// <summary>
	/// Stops the Main Camera audio; like StartBGM, it is skipped when the camera object is not
	/// found.
	/// </summary>
	public void StopBGM(){
		GameObject csA = (GameObject.Find("Main Camera") as GameObject);
		if(csA){
			AudioSource myAudio = csA.GetComponent(typeof(AudioSource)) as AudioSource;
			myAudio.Stop();
		}
	}
	
	/// <summary>
	/// Loads the shared menu textures from Resources. Paths that contain MENU_LANG pick a language
	/// folder, "jp" by default, while paths under "bi" are shared across languages, so a change to
	/// MENU_LANG must come before this runs.
	/// </summary>
	public void InitTextures(){
		cfm_bg_image = Resources.Load("menu/image/bi/confrim_bg") as Texture;
		no_image = Resources.Load("menu/image/" + MENU_LANG + "/confirm/no_image") as Texture;
		ok_image = Resources.Load("menu/image/" + MENU_LANG + "/confirm/ok_image") as Texture;
  	  	
  	  	touchContinue = Resources.Load("menu/image/bi/ttskip") as Texture;
		fadeOutTexture = Resources.Load("menu/image/bi/fade_white") as Texture;
		
  	  	loadingTexture = Resources.Load("menu/image/bi/sys/loading") as Texture;
	
		ctl_bar = Resources.Load("menu/image/bi/menubar") as Texture;
		// Four slots, used as 0 back, 1 ok, 2 buy, 3 the OpenFeint icon.
		ctl_bar_icon = new Texture[4];
		ctl_bar_icon[0] = Resources.Load("menu/image/bi/sys/sys_back") as Texture;
		ctl_bar_icon[1] = Resources.Load("menu/image/bi/sys/sys_ok") as Texture;
		ctl_bar_icon[2] = Resources.Load("menu/image/bi/sys/sys_buy") as Texture;
		ctl_bar_icon[3] = Resources.Load("menu/image/bi/sound/ofeint") as Texture;	//OPEN FEINT

		lockedTex = Resources.Load("menu/image/bi/sys/locked") as Texture;
		currentTex = Resources.Load("menu/image/bi/sys/current") as Texture;
		brokenTex = Resources.Load("menu/image/bi/sys/broken") as Texture;
		
		jumpShop_image = Resources.Load("menu/image/bi/share/shop_jump") as Texture;
		jumpCoin_image = Resources.Load("menu/image/bi/skcoin/buycoin") as Texture;
		
		charStatTex = Resources.Load("menu/image/bi/sys/charinfo") as Texture;
		waitMessageTex = Resources.Load("menu/image/" + MENU_LANG + "/confirm/wait") as Texture;
		askbuy = Resources.Load("menu/image/" + MENU_LANG + "/sys/askbuy") as Texture;
		buydone = Resources.Load("menu/image/" + MENU_LANG + "/sys/buydone") as Texture;

		// One texture per digit: slot n holds char_rb_n, so slot 7 is char_rb_7.
		priceNTex = new Texture[10];
		for(int ni=0;ni<10;ni++)	priceNTex[ni] = Resources.Load("menu/image/bi/share/char_rb_" + ni) as Texture;
		priceSK = Resources.Load("menu/image/bi/share/char_10") as Texture;
		priceCoin = Resources.Load("menu/image/bi/share/char_sk") as Texture;
		priceGreeCoin = Resources.Load("menu/image/bi/share/char_coin") as Texture;
		priceDollar = Resources.Load("menu/image/bi/share/char_co") as Texture;
		priceDP = Resources.Load("menu/image/bi/share/char_dp") as Texture;
		

	}
	
	/// <summary>
	/// Writes default player data to PlayerPrefs, but only while PLAYER_INIT is 0, which is the
	/// first run or after the saved keys were removed; it then sets PLAYER_INIT to 1 so later
	/// launches skip the block. Flag greesave[53] chooses between a plain reset and copying
	/// purchases out of menu_function.greesave.
	/// </summary>
	public void InitializeGame(){
		int uui,uuj,chflg;
		
		PLAYER_INIT = PlayerPrefs.GetInt("PLAYER_INIT",0);
		
		// Read before any branch, because the migration branch clears the whole array, this flag
		// included.
		chflg = menu_function.greesave[53];	//1:change are needed
		
		// Read once here; it only decides, at the end of the first-run block, whether
		// FREE_COIN_OFENABLE is reset.
		int memclearflg = PlayerPrefs.GetInt("IS_MEMCLEAR",0);
	
		if(PLAYER_INIT == 0){
			PlayerPrefs.SetString("SOUND_ENABLE","ON");
			PlayerPrefs.SetString("VOICE_ENABLE","ON");
			PlayerPrefs.SetString("BGM_ENABLE","ON");
	   
			PlayerPrefs.SetInt("PLAYER_MONEY",0);
			PlayerPrefs.SetInt("GREE_COIN",0);
	   	  	
	   	  	PlayerPrefs.SetInt("WT_RESULT",0);
			
			PlayerPrefs.SetInt("PLAYER_INIT",1);
	   	  	
			PlayerPrefs.SetString("GAME_LANG",MENU_LANG);
			
			PlayerPrefs.SetString("BOARD_TYPE","0");
			PlayerPrefs.SetString("BDLVL_TYPE","0");
			PlayerPrefs.SetInt("BOARD_DSET",0);
			
			PlayerPrefs.SetString("CHAR_COLOR","0");
			
			PlayerPrefs.SetString("SHOT_TYPE","0");
			
			PlayerPrefs.SetString("CLASS_PASSED","0");
			
	   	  	PlayerPrefs.SetInt("WT_RESULT",0);
			PlayerPrefs.SetInt("CONTROLLER_MODE",2);
			
	
			PlayerPrefs.SetInt("GRADE_CLEAR_0",0);
			PlayerPrefs.SetInt("GRADE_CLEAR_1",0);
			PlayerPrefs.SetInt("GRADE_CLEAR_2",0);
				
			// Resets 5 groups of 10 awards, keys AWARD_0_0 through AWARD_4_9.
			for(uui=0;uui<5;uui++){
				for(uuj=0;uuj<10;uuj++){
					PlayerPrefs.SetInt("AWARD_"+uui+"_"+uuj,0);
				}
			}
			
			// The OpenFeint build always takes this reset branch, whatever the flag. With _SOCIAL_
			// not 2 and a flag other than 0 or 1, neither branch runs and the store keys are left
			// unwritten.
			if(chflg==0 || _SOCIAL_ == 2){	//non-reset
					// The key is "STORE_CCOL_0" plus the index plus a suffix, so uui 3 gives
					// STORE_CCOL_03_0b; this layout only holds for single-digit indices.
					for(uui=0;uui<8;uui++){
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0b",0);
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0c",0);
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0d",0);
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0e",0);
	    	  			PlayerPrefs.SetInt("STORE_CHAR_0"+uui,0);
					}
	
					for(uui=0;uui<6;uui++){
	    	  			PlayerPrefs.SetInt("SHOP_DESIGN_0"+uui+"_0b",0);
	    	  			PlayerPrefs.SetInt("SHOP_DESIGN_0"+uui+"_0c",0);
					}
							
					// Later writes overwrite earlier ones: STORE_CHAR_00 to 05 go from 0 to 1
					// here, then 00 becomes 2 below, leaving 00 at 2, 01 to 05 at 1 and 06 and 07
					// at 0.
					for(uui=0;uui<6;uui++)	PlayerPrefs.SetInt("STORE_CHAR_0"+uui,1);
					PlayerPrefs.SetInt("STORE_SHOT_01",0);
					PlayerPrefs.SetInt("STORE_SHOT_02",0);
					
					PlayerPrefs.SetInt("SHOP_CHEAT_00",0);
					PlayerPrefs.SetInt("SHOP_CHEAT_01",0);
					PlayerPrefs.SetInt("SHOP_CHEAT_02",0);
					PlayerPrefs.SetInt("SHOP_CHEAT_03",0);
					PlayerPrefs.SetInt("SHOP_CHEAT_04",0);
					PlayerPrefs.SetInt("SHOP_CHEAT_05",0);
					PlayerPrefs.SetInt("SHOP_CHEAT_06",0);
					PlayerPrefs.SetInt("SHOP_HELI_PASS",0);
					PlayerPrefs.SetInt("SHOP_XTRA_SAVE_SLOT",0);
					PlayerPrefs.SetInt("SHOP_SUPER_PACK",0);

					PlayerPrefs.SetInt("SHOP_BRD_00_01",0);
					PlayerPrefs.SetInt("SHOP_BRD_01_01",0);
					PlayerPrefs.SetInt("SHOP_BRD_02_01",0);
					PlayerPrefs.SetInt("SHOP_BRD_00_02",0);
					PlayerPrefs.SetInt("SHOP_BRD_01_02",0);
					PlayerPrefs.SetInt("SHOP_BRD_02_02",0);

					// The limit keys start at -1 while the matching SHOP_BRD keys start at 0.
					PlayerPrefs.SetInt("SHOP_BRD_LIMIT_00_01",-1);
					PlayerPrefs.SetInt("SHOP_BRD_LIMIT_01_01",-1);
					PlayerPrefs.SetInt("SHOP_BRD_LIMIT_02_01",-1);
					PlayerPrefs.SetInt("SHOP_BRD_LIMIT_00_02",-1);
					PlayerPrefs.SetInt("SHOP_BRD_LIMIT_01_02",-1);
					PlayerPrefs.SetInt("SHOP_BRD_LIMIT_02_02",-1);
						
					PlayerPrefs.SetInt("STORE_CHAR_00",2);
					PlayerPrefs.SetInt("STORE_CHAR_06",0);
					PlayerPrefs.SetInt("STORE_CHAR_07",0);
			}else if(chflg==1){	//change greeversion
		
					for(uui=0;uui<2;uui++){
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0b",0);
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0c",0);
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0d",0);
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0e",0);
	    	  			PlayerPrefs.SetInt("STORE_CHAR_0"+uui,0);
					}
	
					for(uui=0;uui<6;uui++)	PlayerPrefs.SetInt("SHOP_DESIGN_0"+uui+"_0b",0);
					
					for(uui=0;uui<2;uui++)	PlayerPrefs.SetInt("STORE_CHAR_0"+uui,1);
					PlayerPrefs.SetInt("STORE_SHOT_01",0);

					PlayerPrefs.SetInt("SHOP_BRD_00_01",0);
					PlayerPrefs.SetInt("SHOP_BRD_01_01",0);
					PlayerPrefs.SetInt("SHOP_BRD_02_01",0);
					PlayerPrefs.SetInt("SHOP_BRD_LIMIT_00_01",-1);
					PlayerPrefs.SetInt("SHOP_BRD_LIMIT_01_01",-1);
					PlayerPrefs.SetInt("SHOP_BRD_LIMIT_02_01",-1);
						
					// STORE_CHAR_06 and 07 are zeroed here but overwritten by the copy loop below
					// with greesave[4] and greesave[5].
					PlayerPrefs.SetInt("STORE_CHAR_00",2);
					PlayerPrefs.SetInt("STORE_CHAR_06",0);
					PlayerPrefs.SetInt("STORE_CHAR_07",0);

					// Offsets are the color group start plus uui-2; for uui 4: STORE_CHAR_04 gets
					// greesave[2], _0b greesave[8], _0c greesave[14], _0d greesave[20], _0e
					// greesave[26].
					for(uui=2;uui<8;uui++){
	    	  			PlayerPrefs.SetInt("STORE_CHAR_0"+uui,menu_function.greesave[(uui-2)+0]);
						
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0b",menu_function.greesave[(uui-2)+6]);
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0c",menu_function.greesave[(uui-2)+12]);
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0d",menu_function.greesave[(uui-2)+18]);
						PlayerPrefs.SetInt("STORE_CCOL_0"+uui+"_0e",menu_function.greesave[(uui-2)+24]);
					}
					
					for(uui=0;uui<6;uui++)	PlayerPrefs.SetInt("SHOP_DESIGN_0"+uui+"_0c",menu_function.greesave[uui+30]);

					// For uui 1: SHOP_BRD_01_02 gets greesave[37] and SHOP_BRD_LIMIT_01_02 gets
					// greesave[40].
					for(uui=0;uui<3;uui++){
						PlayerPrefs.SetInt("SHOP_BRD_0"+uui+"_02",menu_function.greesave[uui+36]);
						PlayerPrefs.SetInt("SHOP_BRD_LIMIT_0"+uui+"_02",menu_function.greesave[uui+3+36]);	
					}
					
					for(uui=0;uui<7;uui++)	PlayerPrefs.SetInt("SHOP_CHEAT_0"+uui,menu_function.greesave[uui+42]);	//42:cheat00-06
	
					PlayerPrefs.SetInt("STORE_SHOT_02",menu_function.greesave[49]);		//49
					PlayerPrefs.SetInt("SHOP_HELI_PASS",menu_function.greesave[50]);	//50
					
					PlayerPrefs.SetInt("SHOP_XTRA_SAVE_SLOT",menu_function.greesave[51]);	//51
					PlayerPrefs.SetInt("SHOP_SUPER_PACK",menu_function.greesave[52]);		//52
					
					// Index 53 is the change flag and is skipped; 54 holds the coin count.
					PlayerPrefs.SetInt("GREE_COIN",menu_function.greesave[54]);
					
					//clear changeflg
					for(uui=0;uui<menu_function.greesave.Length;uui++)	menu_function.greesave[uui] = 0;
			}
			
			// Overrides the 0 written by the reset branch, so OpenFeint first runs start with this
			// value at 2.
			if(_SOCIAL_ == 2)	PlayerPrefs.SetInt("SHOP_XTRA_SAVE_SLOT",2);
			
			if(memclearflg==0)	PlayerPrefs.SetInt("FREE_COIN_OFENABLE",0);	//0:free coin enabled
		}
	}
	
	public void syncWithServer(Hashtable msg){
	
	}
	
	/// <summary>
	/// Plays aclips[clp] on this object's AudioSource, replacing any clip playing there; nothing
	/// happens while soundEnabled is false.
	/// </summary>
	public void PlaySound(int clp){
  	  if(soundEnabled){
  	    audiosrc.clip = aclips[clp];
  	    audiosrc.Play();
  	  }
	}
	
	/// <summary>
	/// Shows the screen whose id is in next_menu. Each case stores the old prefab, instantiates the
	/// new one from Resources and marks success when the instance is not null. On success the old
	/// prefab is destroyed and now_menu takes the new id; otherwise nothing is destroyed, now_menu
	/// is unchanged and sound 6 plays. The dashboard and game ids never mark success.
	/// </summary>
	public void SetWhichMenu(){
	  bool aa = false;
	  GameObject oldMenu = null;
	  // Ends a shop detour: when one is pending, the shop end screen is showing and it asks for
	  // the main menu, the request is redirected to the saved return screen and both jump fields
	  // are cleared. For example, with shop_jump_return_point 22 the board type screen opens
	  // instead of the main menu.
	  if(shop_jump_point!=-1 && next_menu == WHICH_MENU_MAIN && now_menu == WHICH_MENU_SHOPEND){
	  	next_menu = shop_jump_return_point;
	  	shop_jump_point = -1;
	    shop_jump_return_point = -1;
	  }
	  switch(next_menu){
	    // Uses the same shop top prefab as WHICH_MENU_SHOPTOP, but now_menu records 2 rather than
	    // 100.
	    case 2://WHICH_MENU_GREETOP
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/menu_shoptop")) as GameObject;
	 		if(now_menu_prefab != null) aa = true;
			break;
	    case 0://WHICH_MENU_MAIN
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_main")) as GameObject;
	 		if(now_menu_prefab != null) aa = true;
			break;
	    case 1://WHICH_MENU_SINGLE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_single")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 6://WHICH_MENU_SINGLESTART
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_singlestart")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 8://WHICH_MENU_SINGLECHARSEL
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_singlecharsel")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 11://WHICH_MENU_SINGLECOLSEL
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_singlecolsel")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 12://WHICH_MENU_SINGLEGRADE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_singlegrade")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 13://WHICH_MENU_CHARINTRO
			oldMenu=now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_singlecintro")) as GameObject;
			if(now_menu_prefab != null) 
				aa = true;
			break;
	    case 7://WHICH_MENU_GAME_ENTRY
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_gmentry")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;

	    case 20://WHICH_MENU_SHOTBOARDSEL
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_shotboardsel")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 21://WHICH_MENU_SHOTTYPE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_shottype")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 22://WHICH_MENU_BOARDTYPE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_boardtype")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 23://WHICH_MENU_BOARDLEVEL
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_boardlevel")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 30://WHICH_MENU_OPT
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_opt")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 31://WHICH_MENU_OPTSOUND
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_optsound")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 32://WHICH_MENU_OPTCHEAT
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_optcheat")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
	    case 33://WHICH_MENU_OPTCLEAR
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_optclear")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 36://WHICH_MENU_CREDITS
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_credits")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
        case 35://WHICH_MENU_CHRINFO
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_chrinfo")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 34://WHICH_MENU_AWARDS
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_awards")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 40://WHICH_MENU_TRAINING
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_training")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 48://WHICH_MENU_TRAINING_TEXT
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/training/menu_training_text")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 41://WHICH_MENU_TRTRICK
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_trtrick")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 42://WHICH_MENU_TRSHOTITEM
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_trshotitem")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 43://WHICH_MENU_TRSHOT
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_trshot")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 44://WHICH_MENU_TRITEM
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_tritem")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;


		case 50://WHICH_MENU_BOARDDESIGN
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_boarddesign")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 15://WHICH_MENU_SAVEDGAME
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_savedgame")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;

	    // Opens the dashboard without changing the prefab; success is never set here, so now_menu
	    // stays as it was and sound 6 plays, even when the dashboard opens.
	    case 8000000://WHICH_MENU_OFDASHBOARD
			//OpenFeint
			if(OpenFeint.IsEnabled())
	        	OpenFeint.OpenDashboard(0,null);
			break;
		
		
		case 100://WHICH_MENU_SHOPTOP
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/menu_shoptop")) as GameObject;
			Debug.Log("WHICH_MENU_SHOPTOP");
			if(now_menu_prefab != null) aa = true;
			break;
		case 101://WHICH_MENU_SHOPDECISION
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/menu_shopdecision")) as GameObject;
			Debug.Log("WHICH_MENU_SHOPDECISION");
			if(now_menu_prefab != null) aa = true;
			break;
		case 102://WHICH_MENU_SHOPEND
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/menu_shopend")) as GameObject;
			Debug.Log("WHICH_MENU_SHOPEND");
			if(now_menu_prefab != null) aa = true;
			break;
		case 103://WHICH_MENU_SHOPTYPE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/menu_shoptype")) as GameObject;
			Debug.Log("WHICH_MENU_SHOPTYPE");
			if(now_menu_prefab != null) aa = true;
			break;
		case 70://WHICH_MENU_CHAREDIT
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_charedit")) as GameObject;
			Debug.Log("WHICH_MENU_SHOPEND");
			if(now_menu_prefab != null) aa = true;
			break;		
		case 71://WHICH_MENU_CHARCHANGE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_charchange")) as GameObject;
			Debug.Log("WHICH_MENU_SHOPEND");
			if(now_menu_prefab != null) aa = true;
			break;	
		case 72://WHICH_MENU_CHARCOLCHANGE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/menu_charcolchange")) as GameObject;
			Debug.Log("WHICH_MENU_SHOPEND");
			if(now_menu_prefab != null) aa = true;
			break;	


		case 120://WHICH_MENU_ITEM_TYPESEL
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_sel/menu_item_typesel")) as GameObject;
			Debug.Log("WHICH_MENU_ITEM_TYPESEL");
			if(now_menu_prefab != null) aa = true;
			break;	
		case 121://WHICH_MENU_ITEM_CHARSETTING
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_sel/menu_item_charsetting")) as GameObject;
			Debug.Log("WHICH_MENU_ITEM_CHARSETTING");
			if(now_menu_prefab != null) aa = true;
			break;	
		case 122://WHICH_MENU_ITEM_BOADSETTING
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_sel/menu_item_boadsetting")) as GameObject;
			Debug.Log("WHICH_MENU_ITEM_BOADSETTING");
			if(now_menu_prefab != null) aa = true;
			break;
		case 123://WHICH_MENU_ITEM_GAMESETTING
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_sel/menu_item_gamesetting")) as GameObject;
			Debug.Log("WHICH_MENU_ITEM_GAMESETTING");
			if(now_menu_prefab != null) aa = true;
			break;
		case 124://WHICH_MENU_ITEM_BOADTYPE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_sel/menu_item_boadtype")) as GameObject;
			Debug.Log("WHICH_MENU_ITEM_BOADTYPE");
			if(now_menu_prefab != null) aa = true;
			break;
		case 125://WHICH_MENU_ITEM_CHARTYPE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_sel/menu_item_chartype")) as GameObject;
			Debug.Log("WHICH_MENU_ITEM_CHARTYPE");
			if(now_menu_prefab != null) aa = true;
			break;
		case 126://WHICH_MENU_ITEM_GAMETYPE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_sel/menu_item_gametype")) as GameObject;
			Debug.Log("WHICH_MENU_ITEM_GAMETYPE");
			if(now_menu_prefab != null) aa = true;
			break;	
			
		case 140://WHICH_MENU_COIN_CHARGETYPE
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_sel/menu_coin_free")) as GameObject;
			if(now_menu_prefab != null) aa = true;
			break;
		case 130://WHICH_MENU_PRDUCTS_SC
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_prducts/menu_prducts_sc")) as GameObject;
			Debug.Log("WHICH_MENU_PRDUCTS_SC");
			if(now_menu_prefab != null) aa = true;
			break;	
		case 131://WHICH_MENU_PRDUCTS_CC
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_prducts/menu_prducts_cc")) as GameObject;
			Debug.Log("WHICH_MENU_PRDUCTS_CC");
			if(now_menu_prefab != null) aa = true;
			break;
		case 132://WHICH_MENU_PRDUCTS_ST
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_prducts/menu_prducts_st")) as GameObject;
			Debug.Log("WHICH_MENU_PRDUCTS_ST");
			if(now_menu_prefab != null) aa = true;
			break;
		case 133://WHICH_MENU_PRDUCTS_ARP
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_prducts/menu_prducts_arp")) as GameObject;
			Debug.Log("WHICH_MENU_PRDUCTS_ARP");
			if(now_menu_prefab != null) aa = true;
			break;
		case 134://WHICH_MENU_PRDUCTS_BD
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_prducts/menu_prducts_bd")) as GameObject;
			Debug.Log("WHICH_MENU_PRDUCTS_BD");
			if(now_menu_prefab != null) aa = true;
			break;
		case 135://WHICH_MENU_PRDUCTS_CH
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_prducts/menu_prducts_ch")) as GameObject;
			Debug.Log("WHICH_MENU_PRDUCTS_CH");
			if(now_menu_prefab != null) aa = true;
			break;
		case 136://WHICH_MENU_PRDUCTS_SP
			oldMenu = now_menu_prefab;
			now_menu_prefab = Instantiate(Resources.Load("menu/prefab/shop/item_prducts/menu_prducts_sp")) as GameObject;
			Debug.Log("WHICH_MENU_PRDUCTS_SP");
			if(now_menu_prefab != null) aa = true;
			break;
				
		// Returns before the success check, so now_menu and the current prefab stay as they are
		// while the scene fades out, and no sound plays.
		case 9999997://WHICH_MENU_GAME
			startWtGame();	//this is to start game after confirm
			return;
	  }
	  
	  // The old prefab is destroyed only after the new one exists, so a failed load leaves the
	  // previous screen visible.
	  if(aa){
	    if(oldMenu != null)	Destroy(oldMenu);
	    
	    now_menu = next_menu;
	  }else{
	  	PlaySound(6);
	  }
	}
	
	/// <summary>
	/// Records the screen that GoBackMenu should show next; GoBackMenu does not change it, so each
	/// screen has to set it.
	/// </summary>
	public void SetBackMenu(int i){
		back_menu = i;
	}
	
	/// <summary>
	/// Handles Back, from the Escape key in Update or from a menu. With a back target it goes to
	/// that screen, unless the current screen is the shop detour entry, in which case it returns to
	/// the saved return point and clears the detour. With back_menu negative it leaves for the
	/// StartMenu scene.
	/// </summary>
	public void GoBackMenu(){
		if(back_menu >= 0){
			if(shop_jump_point == now_menu){
				// Setting now_menu to -1 first keeps the shop-end redirect in SetWhichMenu from
				// firing, since that check needs now_menu to be the shop end id.
				now_menu = -1;
				next_menu = shop_jump_return_point;
				shop_jump_return_point = -1;
				shop_jump_point = -1;
			}else{
				now_menu = -1;
				next_menu = back_menu;
			}
			SetWhichMenu();
			// Plays after SetWhichMenu, so a failed load is heard as sound 6 followed by sound 4.
			PlaySound(4);
		}else{
		  MenuGUI.isReturning = true;	//OpenFeint
		  Application.LoadLevel("StartMenu");
		}
	}
	
	/// <summary>
	/// Forwards the payment result to the current menu prefab via SendMessage, so whichever screen
	/// is open handles it.
	/// </summary>
	public void storePaymentFinished(Hashtable msg){
		Debug.Log("storePaymentFinished  ");
		now_menu_prefab.SendMessage("storePaymentFinished",msg);
	}
	
	/// <summary>
	/// Builds the game scene name from saved preferences and starts the fade that Update finishes.
	/// GAME_MODE is stored as a string and parsed as an integer: 1 slalom, 2 boss, 3 course, 4
	/// trickm, 7 event, and any other number, or a missing key, gives course. For example,
	/// GAME_MODE "2" and GAME_COURSE "jp" give "game_jp_boss"; with no GAME_COURSE key the course
	/// part defaults to "jp".
	/// </summary>
	public void startWtGame(){
		int ii=0;
		if(PlayerPrefs.HasKey("GAME_MODE"))	ii = int.Parse(PlayerPrefs.GetString("GAME_MODE"));
		string aa = "jp";
		if(PlayerPrefs.HasKey("GAME_COURSE")) aa = PlayerPrefs.GetString("GAME_COURSE");
		string gameMode = "course";
		switch(ii){
        case 1: gameMode = "slalom"; break;
        case 2: gameMode = "boss"; break;
        case 3: gameMode = "course"; break;
		case 4: gameMode = "trickm"; break;
		case 7: gameMode = "event"; break;
		}
		
		goToLevel = "game_"+aa+"_"+gameMode;
		isFadingOut = true;
		
		//GREE Disable Ads
		if(_SOCIAL_ == 1)Gree.Sdk.Platform.disableAds();
		else if(_SOCIAL_ == 2)OpenFeint.AdsShow(false);
		
	}
	
	/// <summary>
	/// Checks the Escape key for Back each frame, then moves any running fade along. The fade
	/// removes Time.deltaTime from fadeAlpha, which Awake sets to 1, so the scene loads after about
	/// one second; at 60 frames per second that is close to 60 frames. Once alpha reaches 0 the
	/// LoadLevel call repeats each frame until the scene changes.
	/// </summary>
	public void Update(){
		
  	  if (Input.GetKeyUp(KeyCode.Escape)){
  	    GoBackMenu();
  	  }
  	  
  	  if (isFadingOut)
  	  {
        fadeAlpha -= Time.deltaTime;
        if(fadeAlpha<=0)
          Application.LoadLevel(goToLevel);
      }
	}
}
