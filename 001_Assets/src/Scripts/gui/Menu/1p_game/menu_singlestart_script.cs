/*
 * Builds the single-player start menu on the shared menu_base_script component, choosing which
 * entries appear from saved progress. A non-negative STAGE_SET value outside the trial edition
 * adds an entry to the game-entry menu first. SHOP_XTRA_SAVE_SLOT equal to 2 adds a load entry
 * last and routes new starts through the saved-game menu. InitResources fills the base's
 * background, items and scale fields, then hands off to the base's own InitResources.
 * ConfirmClosed handles the answer to the erase-data confirmation that a new start can open.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using Boo.Lang;

[System.Serializable]
public class menu_singlestart_script : MonoBehaviour
{
	public menu_singlestart_script()
	{
		rsrcfolder = "singlestart";
		targetWidth = 480;
		targetHt = 300;
		sdp = 1.0f;
	}
	
	
	
	private menu_base_script _base;
	
	public virtual Rect fixSize( float x, float y, float w, float h )
	{
		return new Rect( x/sdp, y/sdp, w/sdp, h/sdp);
	}
	
	public virtual void Start()
	{
		_base = this.GetComponent(typeof(menu_base_script)) as menu_base_script;
		InitResources();
	}
	
	private string rsrcfolder;
	private float targetWidth;
	private float targetHt;
	private float sdp;
	private int currentH;
	private int currentW;
	private float ht;
	private float wt;
	
	/// <summary>
	/// Number of entries created, from 1 to 3 depending on the stage and extra-save-slot checks.
	/// </summary>
	private int menuN;
	public virtual void  InitResources ()
	{
		_base.SetBackMenu(menu_control_script.WHICH_MENU_MAIN);
		
		if ( Application.platform == RuntimePlatform.IPhonePlayer){
			ht = _base.getIPW ();
			wt = _base.getIPH ();
        }
        else{
	        ht = Screen.height;
	        wt = Screen.width;
        }
        
        // Rescales the screen into a 480-wide logical space; a 1136x640 screen gives sdp about
        // 0.42 and ht about 270.
        sdp = targetWidth/wt;
        currentH = checked( (int)ht );
        currentW = checked( (int)wt );
        ht *= sdp;
        wt *= sdp;
		
		int i;
		_base.bg_image = Resources.Load ("menu/image/bi/mss_bg_0") as Texture;
		{
		  // The array lets fixSDP adjust width, height and ratio in place; the copied-back values
		  // drive the rest of the layout.
		  float[] __dravatro_1_ = new float[3]{ wt, ht, sdp };
		  _base.fixSDP( __dravatro_1_ );
		  wt = __dravatro_1_[ 0 ];
		  ht = __dravatro_1_[ 1 ];
		  sdp = __dravatro_1_[ 2 ];
		}
		bool trialEdition = (GameDefine._TRIAL_ == 1);
		
		Texture selBox = Resources.Load ("menu/image/bi/sel/selmode_b1") as Texture;
		float bgx = ((wt/2) - (_base.bg_image.width/2));
		float bgy = ((ht/2) - (_base.bg_image.height/2));
		_base.endY = bgy/sdp;
		_base.bg_image_rect = fixSize (bgx, ht, _base.bg_image.width, _base.bg_image.height);
		// The background rect starts below the screen at y = ht; moveUp here is derived from half
		// the logical height minus the full background height.
		_base.moveUp = targetHt - ((ht/2) - _base.bg_image.height);
		
		
		// ss stays 0 and no slot is available when STAGE_SET is missing or empty; a parsed
		// negative value also counts as no slot.
		var ss = 0;
		bool isSlotAvailable = false;
		if ( PlayerPrefs.HasKey( "STAGE_SET" ) ) {
			string stageset = PlayerPrefs.GetString( "STAGE_SET" );
			if ( stageset.Length > 0 ) {
				ss = UnityBuiltins.parseInt( stageset );
				isSlotAvailable = (ss >= 0);
			}
		} 
		
		bool mDataSlot = ( PlayerPrefs.GetInt( "SHOP_XTRA_SAVE_SLOT", 0) == 2 );
		if ( isSlotAvailable && !trialEdition) {
			menuN = 2;
			if ( mDataSlot )
				 menuN = checked( menuN + 1 );
			// PASS_STAGE can raise the saved stage and is written back: STAGE_SET "3" with
			// PASS_STAGE 5 becomes "5", while a lower pass value leaves it alone.
			if ( PlayerPrefs.HasKey( "PASS_STAGE" ) ){
				var pass = PlayerPrefs.GetInt("PASS_STAGE", 0);
				if ( ss < pass){
					ss = pass;
					PlayerPrefs.SetString( "STAGE_SET", "" + ss);
				}
			}
			
			_base.menu_items = new DRAVATROMenuItem[ menuN ];
			for ( i = 0; i < menuN; i = checked( i + 1 ) )
				  _base.menu_items[ i ] = new DRAVATROMenuItem( );
			_base.menu_items[0].onTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/" + "nexp_on") as Texture;
			_base.menu_items[0].offTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/" + "nexp_off") as Texture;
			_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_GAME_ENTRY;
			_base.menu_items[0].selBox = selBox;
			_base.menu_items[0].isTextSelect = true;
			if ( trialEdition ){
				_base.menu_items[0].isLocked = true;
				_base.menu_items[0].lockedOffX = -10;
				_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_DISABLED;
			}
			
			
			_base.menu_items[1].onTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/" + "ns_on") as Texture;
			_base.menu_items[1].offTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/" + "ns_off") as Texture;
			// Outside the trial, a new start without the extra slot first asks for confirmation
			// with the erase-data image; with the slot it goes to the saved-game menu.
			if ( !mDataSlot || trialEdition ){
				if ( trialEdition )
					_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_SINGLECHARSEL;
				else{
					_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
					_base.menu_items[1].confirmString = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/confirm/" + "erasedata") as Texture;
				}

			}
			else
				_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_SAVEDGAME;
			_base.menu_items[1].selBox = selBox;
			_base.menu_items[1].isTextSelect = true;
			if ( mDataSlot ) {
				_base.menu_items[2].onTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/" + "ld_on") as Texture;
				_base.menu_items[2].offTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/" + "ld_off") as Texture;
				// The load entry stores SAVED_GAME_MODE 2 before switching to the saved-game menu,
				// the same target a new start has when the slot exists.
				_base.menu_items[2].SetPrefKey = "SAVED_GAME_MODE";
				_base.menu_items[2].SetPrefType = menu_control_script.PREF_TYPE_INT;
				_base.menu_items[2].SetPrefInt = 2;
				_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_SAVEDGAME;
				_base.menu_items[2].selBox = selBox;
				_base.menu_items[2].isTextSelect = true;
				if ( trialEdition ){
					_base.menu_items[2].isLocked = true;
					_base.menu_items[2].lockedOffX = -10;
					_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_DISABLED;
				}
			}
		}
		else {
			// Without a usable STAGE_SET, or in the trial, the menu starts with the new-start
			// entry, plus the load entry when the extra slot is owned.
			menuN = 1;
			if ( mDataSlot )
				 menuN = checked( menuN + 1 );
			
			_base.menu_items = new DRAVATROMenuItem[ menuN ];
			for ( i = 0; i < menuN; i = checked( i + 1 ) )
				  _base.menu_items[ i ] = new DRAVATROMenuItem();
			
			_base.menu_items[0].onTex = Resources.Load ("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/" + "ns_on") as Texture;
			_base.menu_items[0].offTex = Resources.Load ("menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/" + "ns_off") as Texture;
			// Trial builds and players without the extra slot go straight to character select.
			if ( !mDataSlot || trialEdition )
				_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SINGLECHARSEL;
			else
				_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SAVEDGAME;
			_base.menu_items[0].selBox = selBox;
			int heliPass = PlayerPrefs.GetInt ( "SHOP_HELI_PASS", 0 );
			_base.menu_items[0].isTextSelect = true;
			if ( mDataSlot ) {
				_base.menu_items[1].onTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/" + "ld_on") as Texture;
				_base.menu_items[1].offTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/" + rsrcfolder + "/" + "ld_off") as Texture;
				_base.menu_items[1].SetPrefKey = "SAVED_GAME_MODE";
				_base.menu_items[1].SetPrefType = menu_control_script.PREF_TYPE_INT;
				_base.menu_items[1].SetPrefInt = 2;
				_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_SAVEDGAME;
				_base.menu_items[1].selBox = selBox;
				_base.menu_items[1].isTextSelect = true;
				// In the trial the load entry is shown locked, shifted 10 left, and leads to the
				// disabled menu.
				if ( trialEdition ){
					_base.menu_items[1].isLocked = true;
					_base.menu_items[1].lockedOffX = -10;
					_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_DISABLED;
				}
			}
		}
		_base.menuPositionSet = false;
		_base.SetInfoForRes(false,true);
		// The first entry is always preselected, and the base's InitResources runs only after all
		// items exist.
		_base.startopenselect = 0;
		_base.InitResources();
		_base.isInit = true;
	}
	
	/// <summary>
	/// An answer of 1 sets the base's blink flag, a delay of 1 and character select as the next
	/// level; deleting STAGE_SET means the next visit builds the menu without the game-entry item.
	/// </summary>
	public virtual void ConfirmClosed( int ret ){
		if( ret == 1 ){
			_base.curTouchSpeedBlink = true;
			_base.delayTime = 1;
			_base.goToLevel = menu_control_script.WHICH_MENU_SINGLECHARSEL;
			PlayerPrefs.DeleteKey( "STAGE_SET" );
		}
	}
	
	public virtual  int  gcenter ( int i )
	{
		// Integer offset that centres entry i's on texture on the background: widths 400 and 120
		// give 140.
		return checked( _base.bg_image.width/2 - _base.menu_items[ i ].onTex.width/2 );
	}
	
	public virtual  void  Main ()
	{
	}
}
