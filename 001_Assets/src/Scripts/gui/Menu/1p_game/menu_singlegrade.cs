/*
 * Builds the three-entry grade selection screen on the shared menu_base_script component. Start
 * finds that component, and InitResources fills its background, items, decals and scale fields,
 * then calls the base's own InitResources and marks it initialised. Progress comes from the
 * GRADE_CLEAR_0 to GRADE_CLEAR_2 integer prefs, each 0 when missing. Clearing grade 1 or 2 unlocks
 * the entry before it and adds a king decal beside that grade's row, while the last entry is
 * always open. Layout is worked out in a 480-wide logical space, and fixSize converts it back to
 * pixels through sdp.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class menu_singlegrade : MonoBehaviour
{
	/// <summary>
	/// Shared menu component on the same GameObject; every item, decal and layout value built here
	/// is written into it.
	/// </summary>
	private menu_base_script _base;
	public menu_singlegrade()
	{
		targetWidth = 480;
		targetHt = 300;
		sdp = 1.0f;
	}

	/// <summary>
	/// Converts a rect from logical units to pixels by dividing by sdp; with sdp 0.5 (a
	/// 960-pixel-wide screen), x 100 becomes 200.
	/// </summary>
	public virtual Rect fixSize( float x, float y, float w, float h )
	{
		return new Rect( x/sdp, y/sdp, w/sdp, h/sdp);
	}
	
	public virtual  void  Start ()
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
		if ( Application.platform == RuntimePlatform.IPhonePlayer){
			ht = _base.getIPW ();
			wt = _base.getIPH ();
        }
        else{
	        ht = Screen.height;
	        wt = Screen.width;
        }
        
        // Scales the screen to 480 logical units wide: a 960x640 screen gives sdp 0.5, then wt 480
        // and ht 320.
        sdp = targetWidth/wt;
        currentH = checked( (int)ht );
        currentW = checked( (int)wt );
        ht *= sdp;
        wt *= sdp;
		
		_base.bg_image = Resources.Load ("menu/image/bi/mss_bg_0") as Texture;
		
		{
		  // fixSDP receives the three values in an array so it can adjust them in place; they are
		  // copied back so later layout uses the adjusted values.
		  float[] __dravatro_1_ = new float[3]{ wt, ht, sdp };
		  _base.fixSDP( __dravatro_1_ );
		  wt = __dravatro_1_[ 0 ];
		  ht = __dravatro_1_[ 1 ];
		  sdp = __dravatro_1_[ 2 ];
		}
		
		Texture selBox = Resources.Load ("menu/image/bi/sel/selmode_b1") as Texture;
		
		float bgx = ((wt/2) - (_base.bg_image.width/2));
		// The background rect starts at y = ht, below the logical screen, while endY keeps the
		// centred top position divided by sdp.
		_base.endY = (ht/2 - _base.bg_image.height/2)/sdp;
		_base.bg_image_rect = fixSize (bgx, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		
		int i;
		int decalN = 0;
		_base.menu_items = new DRAVATROMenuItem[ 3 ];
		for ( i = 0; i < 3; i = checked( i + 1 ) )
			  _base.menu_items[ i ] = new DRAVATROMenuItem( );
		// decal_items is sized for all three rows, but only cleared grades fill slots, packed from
		// index 0, so trailing entries may stay null.
		decalN = 3;
		
		int clear0 = 0;
		if ( PlayerPrefs.HasKey( "GRADE_CLEAR_0" ) )
			clear0 = PlayerPrefs.GetInt( "GRADE_CLEAR_0" );
		int clear1 = 0;
		if ( PlayerPrefs.HasKey( "GRADE_CLEAR_1" ) )
			clear1 = PlayerPrefs.GetInt( "GRADE_CLEAR_1" );
		int clear2 = 0;
		if ( PlayerPrefs.HasKey( "GRADE_CLEAR_2" ) )
			clear2 = PlayerPrefs.GetInt( "GRADE_CLEAR_2" );
		
		// openSel starts at the last entry, which is never locked, and is lowered by the unlock
		// checks further down.
		int openSel = 2;
		// Centred background top plus 5; king decals sit 30 right and 15 down from it, one item
		// height per row.
		float bgy = ((ht/2) - (_base.bg_image.height/2)) + 5;
		if ( decalN > 0 )
			_base.decal_items = new DRAVATRODecalItem[ decalN ];
		decalN = 0;
		
		_base.menu_items[0].onTex = Resources.Load ( "menu/image/bi/grade/g_a_on") as Texture;
		_base.menu_items[0].offTex = Resources.Load ( "menu/image/bi/grade/g_a_off") as Texture;
		_base.menu_items[0].selBox = selBox;
		_base.menu_items[0].isTextSelect = true;
		if ( clear0 == 1 ){
			_base.decal_items[decalN] = new DRAVATRODecalItem( );
			_base.decal_items[decalN].tex = Resources.Load ( "menu/image/bi/grade/king") as Texture;
			_base.decal_items[decalN].rec = fixSize( bgx + 30, bgy + 15, _base.decal_items[decalN].tex.width, _base.decal_items[decalN].tex.height );
			decalN = checked( decalN + 1 );
		}
		// Entry 0 opens only when grade 1 is cleared; it then stores CLASS_TYPE "0" and goes to
		// character intro, otherwise it beeps, shows the alternate info image and is marked
		// locked.
		if ( clear1 == 1 ){
			_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_CHARINTRO;
			_base.menu_items[0].SetPrefKey = "CLASS_TYPE";
			_base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
			_base.menu_items[0].SetPrefString = "0";
			_base.menu_items[0].infoString = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/grade/" + "gri_ok_00") as Texture;
		}
		else{
			_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
			_base.menu_items[0].infoString = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/grade/" + "gri_no_00") as Texture;
			_base.menu_items[0].isLocked = true;
		}
		
		_base.menu_items[1].onTex = Resources.Load ( "menu/image/bi/grade/g_b_on") as Texture;
		_base.menu_items[1].offTex = Resources.Load ( "menu/image/bi/grade/g_b_off") as Texture;
		_base.menu_items[1].selBox = selBox;
		_base.menu_items[1].isTextSelect = true;
		if ( clear1 == 1 ){
			_base.decal_items[decalN] = new DRAVATRODecalItem( );
			_base.decal_items[decalN].tex = Resources.Load ( "menu/image/bi/grade/king") as Texture;
			_base.decal_items[decalN].rec = fixSize( bgx + 30, bgy + 15 + _base.menu_items[0].onTex.height, _base.decal_items[decalN].tex.width, _base.decal_items[decalN].tex.height );
			// Setting 0 here, before the grade 2 check, keeps it at 0 when both are cleared;
			// clear1 0 with clear2 1 gives 1, and neither gives 2.
			openSel = 0;
			decalN = checked( decalN + 1 );
		}
		if ( clear2 == 1 ){
			_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_CHARINTRO;
			_base.menu_items[1].SetPrefKey = "CLASS_TYPE";
			_base.menu_items[1].SetPrefType = menu_control_script.PREF_TYPE_STRING;
			_base.menu_items[1].SetPrefString = "1";
			_base.menu_items[1].infoString = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/grade/" + "gri_ok_01") as Texture;
			if ( openSel != 0 )
				openSel = 1;
		}
		else{
			_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
			_base.menu_items[1].infoString = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/grade/" + "gri_no_01") as Texture;
			_base.menu_items[1].isLocked = true;
		}
		
		_base.menu_items[2].onTex = Resources.Load ( "menu/image/bi/grade/g_c_on") as Texture;
		_base.menu_items[2].offTex = Resources.Load ( "menu/image/bi/grade/g_c_off") as Texture;
		_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_CHARINTRO;
		_base.menu_items[2].selBox = selBox;
		_base.menu_items[2].isTextSelect = true;
		_base.menu_items[2].SetPrefKey = "CLASS_TYPE";
		_base.menu_items[2].SetPrefType = menu_control_script.PREF_TYPE_STRING;
		_base.menu_items[2].SetPrefString = "2";
		_base.menu_items[2].infoString = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/grade/" + "gri_ok_02") as Texture;
		if ( clear2 == 1 ){
			_base.decal_items[decalN] = new DRAVATRODecalItem( );
			_base.decal_items[decalN].tex = Resources.Load ( "menu/image/bi/grade/king") as Texture;
			// The row offset uses entry 0's texture height twice, so rows are spaced as if every
			// entry were as tall as the first.
			_base.decal_items[decalN].rec = fixSize( bgx + 30, bgy + 15 + checked( _base.menu_items[0].onTex.height * 2 ), _base.decal_items[decalN].tex.width, _base.decal_items[decalN].tex.height );
			decalN = checked( decalN + 1 );
		}
		
		_base.startopenselect = openSel;
		_base.menuPositionSet = false;
		_base.SetInfoForRes(false,true);
		if ( !menu_control_script.HighRes )
			_base.infoLeftPad = 10;
		// The base's InitResources runs only after menu_items, decals and startopenselect are all
		// set, and isInit is raised last.
		_base.InitResources();
		_base.isInit = true;
	}
	
	public virtual  int  gcenter ( int i )
	{
		// Horizontal offset that centres entry i's on texture on the background using integer
		// halves: widths 400 and 150 give 200 - 75 = 125.
		return checked( _base.bg_image.width/2 - _base.menu_items[ i ].onTex.width/2 );
	}
	
	public virtual  void  Main ()
	{
	}
}
