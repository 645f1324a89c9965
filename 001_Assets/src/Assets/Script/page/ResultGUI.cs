/*
 * Shows an end-of-run result panel that slides up from below the screen, shows time, symbol count
 * and bonus or boss points as digit textures, and slides back down when tapped. Awake loads the
 * time glyphs and finds GameDefine; init must then run before the first OnGUI, because it computes
 * the screen scale, the background and every glyph rectangle, and it posts the score. Update
 * advances the slide offsets moveUp and moveDown and turns taps into doTouchSelect. OnGUI reads
 * those offsets and draws the digits only once the panel has settled.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ResultGUI : MonoBehaviour {
	private float targetWidth = 480;		
	private float targetHt = 300;		
	/// <summary>
	/// Layout units per screen pixel, set in init as targetWidth / screen width.
	/// </summary>
	private float sdp=1;

	private int currentH;
	private int currentW;
	private Texture resultBG;
	private Rect resultRect;
	private int result_mode;

	private bool touchSet = true;
	private float endY;
	private float moveUp;

	private Texture feintTex;
	private Rect feintRect;
	
	/// <summary>
	/// -1 means the panel is not closing; Update counts it down only once it is zero or more.
	/// </summary>
	private float moveDown=-1;
	private float moveDownSet;

	private Texture[] num;
	private Texture Pts;

	private Texture[] timeN = new Texture[11];
	private Rect[] timeNRect = new Rect[8];
	public int numberMargin = 1;	
	public int rightMargin = 7;	

	private Rect[] symRect = new Rect[3];

	private Rect[] bonusRect = new Rect[7];

	public float guiAlpha = 0.8f;

	private GameDefine GAME;


	/// <summary>
	/// Converts layout units to screen pixels. For example, on a 960-pixel-wide screen sdp is 0.5,
	/// so each value is doubled.
	/// </summary>
	public virtual Rect fixSize(float x, float y, float w, float h) {
		return new Rect( x / sdp,  y / sdp, w / sdp, h / sdp);
	}

	// Use this for initialization

	public virtual void  Awake () {
		int i;
		// timeN[0..9] are the digits and timeN[10] is the separator glyph used by DrawTime; init
		// reads timeN[0]'s size, so this must run first.
		for(i=0; i<10; i++) timeN[i] = Resources.Load("img/char/tchar_"+i) as Texture;
		timeN[10] = Resources.Load("img/char/tchar_c") as Texture;

		GAME = GameObject.Find("level").GetComponent("GameDefine") as GameDefine;
	}
	
	public virtual void init(int rmode) {
		float sH; float sW;

		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			sH = GameSystem.getIPW(); sW = GameSystem.getIPH();
		} else {
			sH = Screen.height; sW = Screen.width;
		}


		sdp = targetWidth / sW;					// Screen dpi ratio

		currentH = (int)sH; currentW = (int)sW;
		// After scaling, sW always equals targetWidth (480), so the panel is laid out in a fixed
		// 480-unit-wide space.
		sH *= sdp; 
		sW *= sdp;


		result_mode = rmode;

		if(result_mode==GameDefine.MODE_SLALOM) resultBG = Resources.Load("img/bg/cps_bgsl_0") as Texture;
		else resultBG = Resources.Load("img/bg/cps_bgbb_0") as Texture;

		resultRect = fixSize(sW/2-resultBG.width/2, sH/2-resultBG.height/2, resultBG.width, resultBG.height);

		// Screen-pixel y of the centred panel top, which is where the slide ends.
		endY = (sH/2-resultBG.height/2)/sdp;
		// The starting offset below endY; Update lowers it by 12 each frame.
		moveUp = targetHt - endY;
		moveDownSet = moveUp;

		int i;

		int pos;

		num = new Texture[10];
		for(i=0; i<10; i++) num[i] = Resources.Load("img/gui/char_"+i) as Texture;
		Pts = Resources.Load("img/gui/pointf") as Texture;


		if(GAME.mode==GameDefine.MODE_SLALOM) {
			// Time ---------
			pos = (int)(sW/2+resultBG.width/2-rightMargin);
			for(i=0; i<8; i++) {
				pos -= (timeN[0].width-numberMargin);
				timeNRect[7-i] = fixSize(pos, sH/2-17, timeN[0].width, timeN[0].height);
			}	

			// SymCount
			pos = (int)(sW/2+resultBG.width/2-(rightMargin+ 5));
			for(i=0; i<3; i++) {
				pos -= (timeN[0].width-numberMargin);
				symRect[2-i] = fixSize(pos, sH/2+27, timeN[0].width, timeN[0].height);
		}	

			// Bonus
			pos = (int)(sW/2+resultBG.width/2-(rightMargin+3));
			for(i=0; i<7; i++) {
				pos -= (timeN[0].width-numberMargin);
				bonusRect[6-i] = fixSize(pos, sH/2+74, timeN[0].width, timeN[0].height);
			}	

		} else {		// BossMode
			// Time ---------
			pos = (int)(sW/2+resultBG.width/2-rightMargin);
			for(i=0; i<8; i++) {
				pos -= (timeN[0].width-numberMargin);
				timeNRect[7-i] = fixSize(pos, sH/2+27, timeN[0].width, timeN[0].height);
			}	

			// Bonus
			pos = (int)(sW/2+resultBG.width/2-(rightMargin+67));
			for(i=0; i<7; i++) {
				pos -= (timeN[0].width-numberMargin);
				bonusRect[6-i] = fixSize(pos, sH/2+59, timeN[0].width, timeN[0].height);
			}	
		}



		// Feint icon
		if(GameDefine._SOCIAL_ == 2) {
			feintTex = Resources.Load("menu/image/bi/sound/ofeint") as Texture;
			feintRect = fixSize(sW/2+resultBG.width/2- feintTex.width- 5, sH/2-resultBG.height/2+10+feintTex.height, feintTex.width*0.5f, feintTex.height*0.5f);
		}
		
		// Runs once per init, so the score is submitted when the panel opens, not when it closes.
		PostOnlineScore();
	}
	
	
	public virtual void PostOnlineScore() {
		int fieldNo = GAME.getFieldNo();
		// Post score
		if(GameDefine._SOCIAL_ == 2 && !GameSystem.UsingCheats()) {
			int score = 0;

			if (GAME.mode == GameDefine.MODE_SLALOM) {
				// Score is points plus a time bonus: with 10.5 time left and 4 symbols,
				// (int)(315)/3*4 = 420 is added. DrawBonus shows the same bonus.
				score = (int)(GAME.cp_point[GAME.user] + (int)(GAME.cp_timeleft*30)/3f * GAME.cp_symbolcnt); 
				OpenFeint.PostScore(OFResultGUI.getlbID(fieldNo, GAME.mode), score+"", score );
			} else {
				score = GAME.cp_point[GAME.user];
				OpenFeint.PostScore( OFResultGUI.getlbID(fieldNo,GAME.mode) , score+"" , score );
			}


		}


		
		if(GameDefine._SOCIAL_ == 1 && !GameSystem.UsingCheats()) {
			int score = 0;

			if(GAME.mode==GameDefine.MODE_SLALOM) {
				score = (int)(GAME.cp_point[GAME.user] + (int)(GAME.cp_timeleft*30)/3f * GAME.cp_symbolcnt); 
			} else {
				score = GAME.cp_point[GAME.user];
			}
				
		    // Submit the high score
		 	Gree.Sdk.Platform.RequestSubmitScore (GreeResultGUI.getlbID(fieldNo, GAME.mode ), score, this.name,"Callback_RequestSubmitScore");
				
			Gree.Sdk.Platform.SetDialogCallback(this.name,"Callback_DialogFinish");
			if( menu_control_script.HighRes) Gree.Sdk.Platform.Dialog("<a href=\"" + Gree.Sdk.Platform.GetApplicationURL() + "\">スノボキッズHD for GREE</a> で"+ score + "点！", false ); 
			else Gree.Sdk.Platform.Dialog("<a href=\"" + Gree.Sdk.Platform.GetApplicationURL() + "\">スノボキッズ for GREE</a> で"+ score + "点！", false ); 	
			
			
		}

	}
	
	public virtual void Callback_DialogFinish(Hashtable msg){
		// Code to execute after dialog
	}
	
		
	public virtual void Callback_RequestSubmitScore (Hashtable msg){
			// Code to execute succesfully or unsuccesfully
			Debug.Log("high score submitted");
	}

	
	public virtual void doTouchSelect(Vector2 touch) {
		
		// Ignored while the panel is still sliding up; once it has settled, a tap starts the slide
		// back down.
		if(moveUp==0) moveDown = moveDownSet;
	}
	
	public virtual void Update() {
		
		if(moveUp>0) {
			moveUp -= 12;			// 300/12 = 25 frame to complete
			if(moveUp < 0) moveUp = 0;
		}
		if(moveDown>=0) {
			moveDown-= 12;
			// The close finishes here: GameSystem is told the result screen closed, and this
			// object is destroyed.
			if(moveDown < 0) {
				moveDown = 0;
				(GameObject.Find("level").GetComponent("GameSystem") as GameSystem).ResultClosed = true;
				Destroy(gameObject);
			}
		}
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			// touchSet starts true, so a touch or click already held when the panel opens is
			// ignored until it is released. Each new press then fires only once.
			int t = Input.touchCount;
			if(t > 0) {
				if(!touchSet) {
					Touch t1;
					Vector2 gp;
					for (int i=0; i<t; i++) {
						t1 = Input.GetTouch(i);
						gp = t1.position;
						// Screen y is flipped to GUI coordinates, where y grows downward.
						gp.y = Screen.height - gp.y;
						doTouchSelect (gp);
					}
					touchSet = true;
				}
			} else touchSet = false;
		
		} else {
			if(Input.GetMouseButton(0)){
				if(!touchSet) {
					Vector3 m = Input.mousePosition;
					m.y = Screen.height - m.y;
					
					
					doTouchSelect (m);
					
					touchSet = true;
				}
			} else touchSet = false;
		}
	}
	
	public virtual void OnGUI () {
	
		float alpha = guiAlpha;

		Color tmpC = GUI.color;
		tmpC.a = alpha;
		GUI.color = tmpC;
		
		
		// While closing, the offset grows from 0 to moveDownSet, so the panel retraces its upward
		// path.
		if(moveUp > 0) resultRect.y = endY + moveUp;
		else if (moveDown > 0) resultRect.y = endY + (moveDownSet - moveDown);
		
		GUI.DrawTexture(resultRect, resultBG);
		
		// Only the background is drawn, at guiAlpha, while the panel moves. The digits appear at
		// full alpha only when it has stopped and is not closing.
		if( (moveUp<=0) && (moveDown<0) ) {
		    alpha = 1;
			tmpC = GUI.color;
			tmpC.a = alpha;
			GUI.color = tmpC;
			
			DrawTime();
			
			if(GAME.mode==GameDefine.MODE_SLALOM) {
				DrawSymCount();
				DrawBonus();
			} else DrawBossPoint();

			// Feint icon
			if(GameDefine._SOCIAL_ == 2)
				GUI.DrawTexture(feintRect, feintTex);

		}
	}

	public virtual void DrawTime() {
		float tt;
		if(GAME.mode != GameDefine.MODE_SLALOM) tt = GAME.cp_time;
		else tt = GAME.cp_timeleft;

		// Values at 6000 or more are capped at 99, 59, 99; values at zero or below show all zeros.
		if (tt >= 6000) {
			GUI.DrawTexture (timeNRect [0], timeN [9]);
			GUI.DrawTexture (timeNRect [1], timeN [9]);
			GUI.DrawTexture (timeNRect [2], timeN [10]);
			GUI.DrawTexture (timeNRect [3], timeN [5]);
			GUI.DrawTexture (timeNRect [4], timeN [9]);
			GUI.DrawTexture (timeNRect [5], timeN [10]);
			GUI.DrawTexture (timeNRect [6], timeN [9]);
			GUI.DrawTexture (timeNRect [7], timeN [9]);
		} else if (tt <= 0) {
			GUI.DrawTexture (timeNRect [0], timeN [0]);
			GUI.DrawTexture (timeNRect [1], timeN [0]);
			GUI.DrawTexture (timeNRect [2], timeN [10]);
			GUI.DrawTexture (timeNRect [3], timeN [0]);
			GUI.DrawTexture (timeNRect [4], timeN [0]);
			GUI.DrawTexture (timeNRect [5], timeN [10]);
			GUI.DrawTexture (timeNRect [6], timeN [0]);
			GUI.DrawTexture (timeNRect [7], timeN [0]);
		} else {
			// Worked example: tt = 125.37 gives digits 0 2, then 0 5, then the fraction 37 as 3 7,
			// with separators in slots 2 and 5.
			float mSec = tt / 60;
			int pos = (int)(mSec / 10);
			
			GUI.DrawTexture (timeNRect [0], timeN [pos]);
			pos = (int)(mSec % 10);
			GUI.DrawTexture (timeNRect [1], timeN [pos]);
			
			
			float Sec = tt % 60;
			pos = (int)(Sec / 10);
			GUI.DrawTexture (timeNRect [3], timeN [pos]);
			pos = (int)(Sec % 10);
			GUI.DrawTexture (timeNRect [4], timeN [pos]);
			
			float tratio = (tt - ((int)tt)) * 100;
			pos = (int)(tratio / 10);
			GUI.DrawTexture (timeNRect [6], timeN [pos]);
			pos = (int)(tratio % 10);
			GUI.DrawTexture (timeNRect [7], timeN [pos]);
			
			
			GUI.DrawTexture (timeNRect [2], timeN [10]);
			GUI.DrawTexture (timeNRect [5], timeN [10]);
		}
	}
	
	public virtual void DrawSymCount() {
		int symcnt = GAME.cp_symbolcnt;

		int pos = 2;
		
		// Fills digits right to left and pads with zeros. For example, 7 shows as 007, while 1234
		// keeps only 234 because the leftmost digits past three are dropped.
		while (symcnt != 0) {
			if (pos >= 0) {
				GUI.DrawTexture (symRect [pos], num [symcnt % 10]);
				pos--;
				symcnt /= 10;
			} else break;
		}
		
		for (; pos>=0; pos--) GUI.DrawTexture (symRect [pos], num [0]);
	}
	
	public virtual void DrawBonus() {
		int timeleft = (int)(GAME.cp_timeleft*30);
		int bonus = (int)(timeleft/3f*GAME.cp_symbolcnt);

		int pos = 6;
		
		// Slot 6 always holds the points mark. Digits fill right-aligned from slot 5 without zero
		// padding, so a bonus of 0 shows only the mark.
		GUI.DrawTexture (bonusRect [pos], Pts);
		pos--;
		
		
		while (bonus != 0) {
			if (pos >= 0) {
				GUI.DrawTexture (bonusRect [pos], num [bonus % 10]);
				pos--;
				bonus /= 10;
			} else break;
		}
		
	}
	
	public virtual void DrawBossPoint() {
		// Uses the same right-aligned layout as DrawBonus; digits beyond six are not drawn.
		int point = GAME.cp_point [GAME.user];

		int pos = 6;
		
		GUI.DrawTexture (bonusRect [pos], Pts);
		pos--;
		
		
		while (point != 0) {
			if (pos >= 0) {
				GUI.DrawTexture (bonusRect [pos], num [point % 10]);
				pos--;
				point /= 10;
			} else break;
		}
	}

}
