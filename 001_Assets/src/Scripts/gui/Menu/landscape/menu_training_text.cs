/*
 * Shows one page of training text per visit and steps through pages a, b and c by reopening
 * itself. InitResources reads the lesson code from TRAINING_L1 and the page letter from
 * TRAINING_L2. It shows the image "trs_" + lesson + page at 80% scale, then stores the next page
 * and sets which menu a touch continues to.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using Boo.Lang;

[System.Serializable]
public class menu_training_text : MonoBehaviour
{
	public menu_training_text()
	{
		targetWidth = 480;
		targetHt = 300;
		sdp = 1.0f;
	}

	private menu_base_script _base;
	public virtual Rect fixSize(float x, float y, float w, float h)
	{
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
		_base.SetBackMenu(menu_control_script.WHICH_MENU_TRAINING);
		if (Application.platform == RuntimePlatform.IPhonePlayer){
			ht = _base.getIPW ();
			wt = _base.getIPH ();
        }
        else{
	        ht = Screen.height;
	        wt = Screen.width;
        }
        
        sdp = targetWidth/wt;
        currentH = checked( (int)ht );
        currentW = checked( (int)wt );
        ht *= sdp;
        wt *= sdp;
		// Both parts default to "a" when missing; TRAINING_L2 is deleted on read, so a fresh entry
		// starts at page a.
		string str1 = "a";
		if ( PlayerPrefs.HasKey("TRAINING_L1"))
			str1 = PlayerPrefs.GetString("TRAINING_L1");
		string str2 = "a";
		if ( PlayerPrefs.HasKey("TRAINING_L2")){
			str2 = PlayerPrefs.GetString("TRAINING_L2");
			PlayerPrefs.DeleteKey("TRAINING_L2");
		}
		
		_base.bg_image = Resources.Load ("menu/image/bi/bg/trs_bg") as Texture;
		
		{
		  float[] __dravatro_1_ = new float[3]{ wt, ht, sdp };
		  _base.fixSDP( __dravatro_1_ );
		  wt = __dravatro_1_[ 0 ];
		  ht = __dravatro_1_[ 1 ];
		  sdp = __dravatro_1_[ 2 ];
		}
		float bgy = ((ht/2) - (_base.bg_image.height/2))+2;
		int i;
		_base.decal_items = new DRAVATRODecalItem[ 1 ];
		for ( i = 0; i < 1; i = checked( i + 1 ) )
			  _base.decal_items[ i ] = new DRAVATRODecalItem( );


		_base.decal_items[0].tex = Resources.Load ( "menu/image/" + menu_control_script.MENU_LANG + "/training/" + "trs_" + str1 + str2) as Texture;
		float bgx = ((wt/2) - (_base.bg_image.width/2));
		_base.endY = (ht/2 - _base.bg_image.height/2)/sdp;
		_base.bg_image_rect = fixSize (bgx, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		// gcenter reads decal 0's texture, so that texture must be loaded first, as it is just
		// above.
		_base.decal_items[0].rec = fixSize( bgx + ( gcenter ( 0 ) ), bgy + 20, _base.decal_items[0].tex.width*0.8f, _base.decal_items[0].tex.height*0.8f);
		

		// Pages a and b store the next letter and reopen this menu; page c returns to the training
		// menu and drops TRAINING_L1, and any other letter leaves isTouchContinue unchanged.
		if ( str2 == "a" ){
			PlayerPrefs.SetString("TRAINING_L2", "b");
			_base.isTouchContinue = menu_control_script.WHICH_MENU_TRAINING_TEXT;
		}
		else if ( str2 == "b" ) {
			PlayerPrefs.SetString("TRAINING_L2", "c");
			_base.isTouchContinue = menu_control_script.WHICH_MENU_TRAINING_TEXT;
		}
		else if ( str2 == "c" ) {
			_base.isTouchContinue = menu_control_script.WHICH_MENU_TRAINING;
			PlayerPrefs.DeleteKey("TRAINING_L1");
		}
		
		_base.guiAlpha = 1;
		_base.InitResources();
		_base.isInit = true;
	}
	
	public virtual  float  gcenter ( int i )
	{
		// Horizontal offset centring the 80%-scaled decal on the background, in float: widths 400
		// and 300 give 200 - 120 = 80.
		return _base.bg_image.width/2 - _base.decal_items[0].tex.width*0.8f/2;
	}
	
	public virtual void Main()
	{
	}
}
