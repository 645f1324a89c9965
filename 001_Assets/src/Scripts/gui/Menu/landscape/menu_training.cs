/*
 * Builds the training menu's three entries on the shared menu_base_script component, with back
 * navigation to the main menu. The basics entry stores TRAINING_L1 "10" before opening the
 * training text screen, which builds its page image name from that value. The other two entries
 * lead to their own training screens. ConfirmClosed answers a confirmation dialog by clearing
 * stored preferences.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]

public class menu_training : MonoBehaviour
{
	public menu_training()
	{	
		targetWidth = 480;
		targetHt = 300;
		sdp = 1.0f;
	}

	private menu_base_script _base;
	/// <summary>
	/// Divides a logical-space rect by sdp to get pixels; sdp is recomputed in InitResources.
	/// </summary>
	public virtual Rect fixSize( float x, float y, float w, float h ){
		return new Rect( x/sdp, y/sdp, w/sdp, h/sdp);
	}
	
	public virtual void Start()
	{
		_base = this.GetComponent(typeof(menu_base_script)) as menu_base_script;
		InitResources();
	}
	private float targetWidth;
	private float targetHt;
	private float sdp;
	private int currentH;
	private int currentW;
	private float ht;
	private float wt;
	
	public virtual  void  InitResources ()
	{
		_base.SetBackMenu(menu_control_script.WHICH_MENU_MAIN);
		if (Application.platform == RuntimePlatform.IPhonePlayer){
			ht = _base.getIPW ();
			wt = _base.getIPH ();
        }
        else{
	        ht = Screen.height;
	        wt = Screen.width;
        }
        
        // sdp maps the screen width to 480 logical units; an 800x480 screen gives sdp 0.6, wt 480
        // and ht 288.
        sdp = targetWidth/wt;
        currentH = checked( (int)ht );
        currentW = checked( (int)wt );
        ht *= sdp;
        wt *= sdp;
		
		_base.bg_image = Resources.Load ("menu/image/bi/mss_bg_0") as Texture;
		
		{
		  // fixSDP gets the values through an array so it can change them; the adjusted copies
		  // replace the fields.
		  float[] __dravatro_1_ = new float[3]{ wt, ht, sdp };
		  _base.fixSDP( __dravatro_1_ );
		  wt = __dravatro_1_[ 0 ];
		  ht = __dravatro_1_[ 1 ];
		  sdp = __dravatro_1_[ 2 ];
		}
		float bgx = ((wt/2) - (_base.bg_image.width/2));
		float bgy = ((ht/2) - (_base.bg_image.height/2));
		_base.endY = bgy/sdp;
		
		// The background starts at logical y = ht, below the screen, with endY holding the centred
		// top in pixels.
		_base.bg_image_rect = fixSize (bgx, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
	

		Texture selBox = Resources.Load ("menu/image/bi/sel/selmode_b1") as Texture;
		int i;
		_base.menu_items = new DRAVATROMenuItem[ 3 ];
		for ( i = 0; i < 3; i = checked( i + 1 ) )
			  _base.menu_items[ i ] = new DRAVATROMenuItem( );

		_base.menu_items[0].onTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/training/" + "about_basis_on") as Texture;
		_base.menu_items[0].offTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/training/" + "about_basis_off") as Texture;
		_base.menu_items[0].selBox = selBox;
		_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_TRAINING_TEXT;
		_base.menu_items[0].isTextSelect = true;
		// TRAINING_L1 "10" becomes part of the page texture name read by menu_training_text.
		_base.menu_items[0].SetPrefKey = "TRAINING_L1";
		_base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
		_base.menu_items[0].SetPrefString = "10";
		
		_base.menu_items[1].onTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/training/" + "about_trick_on") as Texture;
		_base.menu_items[1].offTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/training/" + "about_trick_off") as Texture;
		_base.menu_items[1].selBox = selBox;
		_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_TRTRICK;
		_base.menu_items[1].isTextSelect = true;
		
		
		_base.menu_items[2].onTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/training/" + "about_SI_on") as Texture;
		_base.menu_items[2].offTex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/training/" + "about_SI_off") as Texture;
		_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_CONFIRM;
		_base.menu_items[2].selBox = selBox;
		_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_TRSHOTITEM;
		_base.menu_items[2].isTextSelect = true;
		
		_base.menuPositionSet = false;
		// Row height for the selection box, set before the base's InitResources runs.
		_base.selRectH = 55;
		_base.InitResources();
		_base.isInit = true;
	}
	
	/// <summary>
	/// An answer of 1 removes every PlayerPrefs key, not only training ones, so grade, stage and
	/// shop values are lost too.
	/// </summary>
	public virtual void ConfirmClosed( int ret ){
		if ( ret == 1 ){
			PlayerPrefs.DeleteAll();
		}
	}
	
	public virtual  int  gcenter ( int i )
	{
		// Integer offset centring entry i's on texture on the background.
		return checked( _base.bg_image.width/2 - _base.menu_items[ i ].onTex.width/2 );
	}
	
	public virtual  void  Main ()
	{
	}
}
