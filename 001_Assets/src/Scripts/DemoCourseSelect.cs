/*
 * Draws a grid of course buttons over a full-screen backdrop. Clicking a button writes the mode,
 * course, stage and class choices into PlayerPrefs as strings, then loads the next scene. Awake
 * must run before OnGUI, because it measures the screen, sets the scale factor sdp and builds
 * every button rectangle from a 480-wide layout through fixSize. Update sends Escape back to
 * StartMenu and otherwise counts frames. FadeOut and FadeIn share fadeStartTime and move alpha
 * between 0 and 1.
 */
using UnityEngine;

[System.Serializable]
public class DemoCourseSelect : MonoBehaviour {
	
	/// <summary>
	/// Applied as GUI.skin at the start of each OnGUI pass; when unassigned, only a log line is
	/// written and the current skin stays in use.
	/// </summary>
	public GUISkin gSkin;	
	public Texture2D backdrop;
	public float alpha = 1;
	public bool isFadingOut = false;
	public Texture fadeOutTexture;
	public int frmcount;
	public GUIStyle guistyle;
	public GUIStyle titlestyle;
	public Rect box_title_eb;
	public Rect box_title_sl;
	public Rect box_title_tm;
	public Rect box_title_bo;
	public Rect box_jp;
	public Rect box_sf;
	public Rect box_ny;
	public Rect box_fr;
	public Rect box_de;
	public Rect box_hk;
	public Rect box_uk;
	public Rect box_ca;
	public Rect box_de_sl;
	public Rect box_hk_sl;
	public Rect box_ca_sl;
	public Rect box_jp_boss;
	public Rect box_fr_boss;
	public Rect box_ny_boss;
	public Rect box_ch_tm;
	public Rect box_spipe;
	/// <summary>
	/// Zero means no fade has started; the first FadeOut or FadeIn call stamps it with Time.time,
	/// and nothing here clears it, so a later fade measures from the first one's start.
	/// </summary>
	public float fadeStartTime = 0;
	private bool isLoading;
	public float targetWidth = 480;			//base the design on this size
	public float targetHt = 300;
	/// <summary>
	/// Set in Awake to targetWidth divided by the screen width, e.g. 480/960 = 0.5, so design units
	/// double on a 960-wide screen.
	/// </summary>
	public float sdp =1;					//screen density for font stuff
	public int currentH;
	public int currentW;
	//---------------------
	public Rect fixSize ( float x, float y, float w, float h ){
		return new Rect(x/sdp,y/sdp,w/sdp,h/sdp);
	}
//---------------------
	public void Awake() {
		float _ht;
		float _wt;
		// On iPhone the reported width and height are swapped, so Screen.width is used as the
		// height; elsewhere they are taken as reported.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_ht = Screen.width;
			_wt = Screen.height;			
		}else{
			_ht = Screen.height;
			_wt = Screen.width;
		}
		// These keep the possibly swapped pixel size and size the full-screen backdrop in OnGUI.
		currentH = (int)_ht;
		currentW = (int)_wt;

		// The scale uses the width after the swap, so on iPhone it comes from Screen.height.
		sdp = targetWidth/_wt;
		
		alpha = 1;
		
		isFadingOut = false;
		frmcount = 0;
		GUI.color = new Color(1,1,1,1);
		// Every button is 100 by 30 design units. The columns sit at x 5, 120, 235 and 350, with
		// titles at y 5 above them. TrickMatch is the exception: its title sits at y 150 above its
		// single button at y 190.
		int bwt = 100;		
		int bht = 30;
		box_title_eb = fixSize(5,5,bwt,bht);
		box_title_sl = fixSize(235,5,bwt,bht);
		box_title_tm = fixSize(235,150,bwt,bht);
		box_title_bo = fixSize(350,5,bwt,bht);
		box_jp = fixSize(5,30,bwt,bht);
		box_sf = fixSize(5,70,bwt,bht);
		box_ny = fixSize(5,110,bwt,bht);
		box_fr = fixSize(5,150,bwt,bht);
		box_de = fixSize(5,190,bwt,bht);				
		box_hk = fixSize(120,30,bwt,bht);
		box_uk = fixSize(120,70,bwt,bht);
		box_ca = fixSize(120,110,bwt,bht);		
		box_de_sl = fixSize(235,30,bwt,bht);
		box_hk_sl = fixSize(235,70,bwt,bht);
		box_ca_sl = fixSize(235,110,bwt,bht);
		box_ch_tm = fixSize(235,190,bwt,bht);
		box_jp_boss = fixSize(350,30,bwt,bht);
		box_fr_boss = fixSize(350,70,bwt,bht);
		box_ny_boss = fixSize(350,110,bwt,bht);
		box_spipe = fixSize(350,210,bwt,bht);
	}
	//---------------------
	public void Update () {
		if (Input.GetKeyUp (KeyCode.Escape))		
        	Application.LoadLevel ("StartMenu");		
		
		else frmcount += 1;
	}
	//---------------------
	public void FadeOut() {	
		// Moves alpha from 1 to 0 over 2.5 seconds after the first call. The factor 0.4 turns
		// elapsed seconds into a 0..1 fraction, and Mathf.Lerp clamps past it; e.g. 1.25 s in
		// gives alpha 0.5. It only advances when called again each frame.
		if (fadeStartTime == 0)
			fadeStartTime = Time.time;
		alpha = Mathf.Lerp(1, 0, (Time.time - fadeStartTime) * 0.4f);
	}
	//---------------------
	public void FadeIn() {
		// Same timing as FadeOut in the other direction, 0 to 1 over 2.5 seconds, using the same
		// fadeStartTime.
		if (fadeStartTime == 0)
			fadeStartTime = Time.time;
		alpha = Mathf.Lerp(0, 1, (Time.time - fadeStartTime) * 0.4f);
	}
	//---------------------
	public void OnGUI () {
				
		if (gSkin) 
			GUI.skin = gSkin;
		else 
			Debug.Log("StartMenuGUI: GUI Skin object missing!");
				
		//Show backdrop
		GUI.DrawTexture(new Rect(0,0,currentW, currentH),backdrop);
		// Titles and buttons are drawn in the same OnGUI pass. GUI.Button returns true only in the
		// pass where a click completes, so each settings block below runs once per click.
		GUI.Label (box_title_eb,"Exhibition",titlestyle);
		GUI.Label (box_title_sl,"Slalom",titlestyle);
		GUI.Label (box_title_tm,"TrickMatch",titlestyle);
		GUI.Label (box_title_bo,"Boss Battle",titlestyle);
				
        if (GUI.Button (box_jp, "Japan", guistyle))
		{
			// Every course button writes the same string keys before loading menu_stage. GAME_MODE
			// is 3 in the Exhibition column, 1 in Slalom, 4 in TrickMatch and 2 in Boss Battle.
			// GAME_COURSE holds the two-letter course code, and STAGE_SET, WHICH_WT and CLASS_TYPE
			// carry the remaining choices.
			PlayerPrefs.SetString("GAME_MODE","3");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","0");
			PlayerPrefs.SetString("GAME_COURSE","jp");
			PlayerPrefs.SetString("CLASS_TYPE","2");
			Application.LoadLevel ("menu_stage");
		}
        if (GUI.Button (box_sf, "San Fran", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","3");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","1");
			PlayerPrefs.SetString("GAME_COURSE","sf");
			PlayerPrefs.SetString("CLASS_TYPE","0");
			Application.LoadLevel ("menu_stage");
		}
        if (GUI.Button (box_ny, "New York", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","3");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","3");
			PlayerPrefs.SetString("GAME_COURSE","ny");
			PlayerPrefs.SetString("CLASS_TYPE","0");
			Application.LoadLevel ("menu_stage");
		}
        if (GUI.Button (box_fr, "France", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","3");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","5");
			PlayerPrefs.SetString("GAME_COURSE","fr");
			PlayerPrefs.SetString("CLASS_TYPE","0");
			Application.LoadLevel ("menu_stage");
		}        
        if (GUI.Button (box_de, "Germany", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","3");
			// The keys are written in a different order here than above, but the set of keys is
			// the same, so the order has no effect.
			PlayerPrefs.SetString("GAME_COURSE","de");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","8");
			PlayerPrefs.SetString("CLASS_TYPE","1");
			Application.LoadLevel ("menu_stage");
		}
        if (GUI.Button (box_hk, "Hong Kong", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","3");
			PlayerPrefs.SetString("GAME_COURSE","hk");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","5");
			PlayerPrefs.SetString("CLASS_TYPE","2");
			// Only this button stores WT_RESULT, and as an int rather than a string. No other
			// button sets or clears it, so the value stays after a different course is chosen
			// later.
			PlayerPrefs.SetInt ("WT_RESULT",1);
			Application.LoadLevel ("menu_stage");
		}
        if (GUI.Button (box_uk, "United K", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","3");
			PlayerPrefs.SetString("GAME_COURSE","uk");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","7");
			PlayerPrefs.SetString("CLASS_TYPE","2");
			Application.LoadLevel ("menu_stage");
		}
        if (GUI.Button (box_ca, "Canada", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","3");	
			PlayerPrefs.SetString("GAME_COURSE","ca");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","14");
			PlayerPrefs.SetString("CLASS_TYPE","0");
			Application.LoadLevel ("menu_stage");
		}
                
        // The Slalom column reuses course codes from Exhibition but stores GAME_MODE 1 and its own
        // STAGE_SET values.
        if (GUI.Button (box_de_sl, "Germany", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","1");
			PlayerPrefs.SetString("GAME_COURSE","de");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","6");
			PlayerPrefs.SetString("CLASS_TYPE","2");
			Application.LoadLevel ("menu_stage");
		}
        if (GUI.Button (box_hk_sl, "Hong Kong", guistyle))
		{			
			PlayerPrefs.SetString("GAME_MODE","1");
			PlayerPrefs.SetString("GAME_COURSE","hk");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","2");
			PlayerPrefs.SetString("CLASS_TYPE","2");
			Application.LoadLevel ("menu_stage");
		}
        if (GUI.Button (box_ca_sl, "Canada", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","1");
			PlayerPrefs.SetString("GAME_COURSE","ca");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","10");
			PlayerPrefs.SetString("CLASS_TYPE","0");
			Application.LoadLevel ("menu_stage");
		}

        //Trickmatch
        if (GUI.Button (box_ch_tm, "ALPS", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","4");
			PlayerPrefs.SetString("GAME_COURSE","ch");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","4");
			PlayerPrefs.SetString("CLASS_TYPE","2");
			Application.LoadLevel ("menu_stage");
		}

        //Boss1
        if (GUI.Button (box_jp_boss, "Japan", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","2");
			PlayerPrefs.SetString("GAME_COURSE","jp");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","1");
			PlayerPrefs.SetString("CLASS_TYPE","1");
			Application.LoadLevel ("menu_stage");
		}
        if (GUI.Button (box_fr_boss, "France", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","2");
			PlayerPrefs.SetString("GAME_COURSE","fr");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","2");
			PlayerPrefs.SetString("CLASS_TYPE","0");
			Application.LoadLevel ("menu_stage");
		}
        if (GUI.Button (box_ny_boss, "NewYork", guistyle))
		{
			PlayerPrefs.SetString("GAME_MODE","2");
			PlayerPrefs.SetString("GAME_COURSE","ny");
			PlayerPrefs.SetString("WHICH_WT","0");	
			PlayerPrefs.SetString("STAGE_SET","11");
			PlayerPrefs.SetString("CLASS_TYPE","0");
			Application.LoadLevel ("menu_stage");
		}

        // Superpipe skips menu_stage and loads game_sp_event directly. It writes ENTER_SET but not
        // WHICH_WT or STAGE_SET, so those keep whatever an earlier choice stored.
        if (GUI.Button (box_spipe, "Superpipe",guistyle))
        {
			PlayerPrefs.SetString("GAME_MODE","7");
			PlayerPrefs.SetString("GAME_COURSE","sp");
			PlayerPrefs.SetString("CLASS_TYPE","0");
			PlayerPrefs.SetString("ENTER_SET","3");
			Application.LoadLevel ("game_sp_event");
        }
    }
	
	//---------------------
	public void OnApplicationPause() {
		// Whenever Unity delivers the pause message to this component, the application quits.
		Application.Quit();
	}

}
