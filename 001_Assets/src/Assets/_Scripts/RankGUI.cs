/*
 * Draws a ranking panel with IMGUI. The background slides up into place, and then up to four saved
 * ranks are listed, each with a place icon, a character face, a time and a point count read from
 * PlayerPrefs. init must be called after Awake and before the first OnGUI, because it loads the
 * textures and lays out every Rect. Layout is worked out in a 480-wide target space and divided by
 * sdp to give screen pixels. A new press starts the slide-out; when it ends, GameSystem.RankClosed
 * is set and the object destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class RankGUI : MonoBehaviour {

	/// <summary>
	/// sdp stays at 1 until init sets it to targetWidth divided by the screen width.
	/// </summary>
	float targetWidth = 480; float targetHt = 300; float sdp = 1;

	//RectをDisplayサイズ前提に変換する。
	public Rect fixSize(float x, float y, float w, float h) {
		// For example, on a 960-wide screen sdp is 0.5, so a 100-unit target width becomes 200
		// pixels.
		return new Rect(x/sdp, y/sdp, w/sdp, h/sdp);
	}


	int currentH; int currentW;
	Texture rankBG;
	Rect rankRect;
	Texture[] timeN; Rect[] timeNRect;
	Texture[] faceTex;
	public Texture[] placex;
	public Texture[] num;
	public Texture Pts;
	public int numberMargin;
	public int rightMargin = 7;
	Rect[] pointRect;
	Rect faceRect;
	Rect placeRect;
	int rank_mode;
	GameDefine GAME;

	//======================================================================
	// Awake
	//======================================================================
	public void Awake()
	{
		// A value of -1 means no slide-out is in progress; Update only counts down when the value
		// is 0 or more.
		moveDown = -1;

		faceTex = new Texture[4];
		// Slots 0 to 9 hold digit glyphs and slot 10 holds the separator. The eight time slots
		// form the pattern mm, separator, ss, separator, cc.
		timeN = new Texture[11]; timeNRect = new Rect[8];
		// Slot 8 holds the points label, and slots 0 to 7 hold up to eight digits.
		pointRect = new Rect[9];

		
		
		int i=0;
		for(i=0;i<10;i++) timeN[i] = Resources.Load("img/char/tchar_"+i) as Texture;
		timeN[10] = Resources.Load("img/char/tchar_c") as Texture;

		GAME = GameObject.Find("level").GetComponent("GameDefine") as GameDefine;
	}
	//======================================================================
	// init
	//======================================================================
	public void init(int rmode){
		float h; float w;

		if(Application.platform==RuntimePlatform.IPhonePlayer){
			h = GameSystem.getIPW();
			w = GameSystem.getIPH();
		}else{
			h = Screen.height;
			w = Screen.width;
		}
		// With the width scaled by sdp, w becomes 480, and h keeps the screen's aspect ratio.
		sdp = targetWidth/w;
		currentH = (int)h;
		currentW = (int)w;
		h *= sdp;
		w *= sdp;
		rank_mode=rmode; //0 arcade/ time rank; 1 freeride ; 2 exhibition; 3 match;
		
		rankBG = Resources.Load("img/bg/rnm_bg0_0") as Texture;
		rankRect = fixSize(w/2-rankBG.width/2, h/2-rankBG.height/2, rankBG.width, rankBG.height);
		endY = h/2 - rankBG.height/2;
		endY/=sdp;
		// The slide-in and the slide-out both cover the same distance.
		moveDownSet = moveUp = targetHt-endY;
		int i;

		placex = new Texture[4];
		for(i=0;i<4;i++) placex[i] = Resources.Load("img/gui/rank_"+i) as Texture;
		num = new Texture[10];
		for(i=0;i<10;i++) num[i] = Resources.Load("img/gui/char_"+i) as Texture;
		Pts = Resources.Load("img/gui/pointf") as Texture;

		int px;

		// Time slots are laid out from right to left. Each step moves left by one digit width
		// minus numberMargin. The y of 200 is a placeholder that DrawRank replaces for each row.
		px = (int)(w/2-rankBG.width/2+10+placex[0].width+32+8*(timeN[0].width+numberMargin));
		for(i=0;i<8;i++){
			px-=(timeN[0].width-numberMargin);
			timeNRect[7-i] = fixSize(px, 200, timeN[0].width, timeN[0].height);
		}

		// Point slots are right-aligned inside the panel's right edge, inset by rightMargin plus
		// 10, with slot 8 furthest right.
		px = (int)(w/2+rankBG.width/2-(rightMargin+10));
		for(i=0;i<9;i++){
			px-=(timeN[0].width-numberMargin);
			pointRect[8-i] = fixSize(px, h/2+74, timeN[0].width, timeN[0].height);
		}

		// The first row sits 50 units below the top of the panel.
		rankStartY = (h/2f-float.Parse(rankBG.height.ToString())/2f + 50f)/sdp ;

		// A y of 0 here is replaced for each row in DrawRank.
		placeRect = fixSize(w/2-rankBG.width/2+10, 0, placex[0].width, placex[0].height);
		faceRect = fixSize(w/2-rankBG.width/2+10+placex[0].width, 0, 32, 32);
	}
	public void doTouchSelect (Vector2 touch){
		moveDown = moveDownSet;
	}

	bool touchSet = true;
	float endY;
	float moveUp;
	float moveDown;
	float moveDownSet;
	public float guiAlpha = 0.8f;
	float rankStartY;
	//======================================================================
	// Update
	//======================================================================
	public void Update(){

		if(moveUp>0) {
			// The slide-in moves 12 units per frame and is clamped at 0.
			moveUp -= 12;
			if(moveUp<0) moveUp = 0;
		}
		if(moveDown>=0) {
			moveDown -= 12;
			// When the slide-out passes zero, GameSystem on "level" is told the ranking is closed
			// and the panel removes itself.
			if(moveDown<0) {
				moveDown = 0;
				(GameObject.Find("level").GetComponent("GameSystem") as GameSystem).RankClosed = true;
				Destroy(this.gameObject);
			}
		}

		if(Application.platform==RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			int tCount = Input.touchCount;
			if(tCount!=0) {
				// touchSet makes a press act only on the frame it begins, and it resets once all
				// touches or the mouse button are released. Because it starts as true, a press
				// already held when the panel appears is ignored until it is released.
				if(!touchSet){
										Touch touch;
					for(int i = 0; i<tCount; i++)
					{
						touch = Input.GetTouch(i);			
						Vector2 tt = touch.position;
						// Flips y so it matches GUI coordinates, which start at the top-left.
						tt.y = Screen.height - tt.y;
						doTouchSelect(tt);
					}
					touchSet = true;
				}
			}else touchSet = false;
		} else {
			if(Input.GetMouseButton(0)){
				if(!touchSet){
					Vector3 tt = Input.mousePosition;
					tt.y = Screen.height-tt.y;
					doTouchSelect(tt);
					touchSet=true;
				}
			}else touchSet = false;
		}
		// frmCtr drives the blinking of the current rank in DrawRank.
		frmCtr++;
	}
	//======================================================================
	// OnGUI
	//======================================================================
	int frmCtr=0;
	public void OnGUI()
	{
		float a = guiAlpha;
		Color temp = GUI.color;
		temp.a = (float)a;
		GUI.color = temp;

		if(moveUp>0)
		{
			rankRect.y = endY+moveUp;
		}else if(moveDown>0)
		{
			// As moveDown falls from moveDownSet to 0, the panel moves from endY down by
			// moveDownSet.
			rankRect.y = endY+moveDownSet-moveDown;
		}

		GUI.DrawTexture(rankRect,rankBG);
		// Rows are drawn only after the slide-in has finished and before any slide-out begins, and
		// they are drawn fully opaque while the background uses guiAlpha.
		if(moveUp<=0 && moveDown<0){
			a = 1;
			temp = GUI.color;
			temp.a = (float)a;
			GUI.color = temp;
			int i;
			float ry = (float)rankStartY;
			for(i=0;i<4;i++)
			{
				DrawRank(i, ry);
				// Rows are spaced 42 target units apart.
				ry+=(float)42/sdp;
			}
		}
	}
	//======================================================================
	// DrawRank
	//======================================================================
	public void DrawRank(int r, float sy){
//r rank placeNo
			string prefix = GameSystem.GetModePrefix(GAME.mode);
			// Field 3 adds "_03_", and the keys then read like "RANK_" + prefix + "_CHR_1".
			prefix += "_0"+(GAME.getFieldNo()) + "_";

			// A rank with no saved character is skipped, which leaves its row blank.
			if(!PlayerPrefs.HasKey("RANK_"+prefix+"_CHR_"+(r+1))) return;

			// The player's own rank blinks: it is hidden when frmCtr % 8 is 5, 6 or 7.
			if(GAME.ranking==r) if(frmCtr%8>4) return;

			int i;
			
			placeRect.y = sy;
			GUI.DrawTexture(placeRect,placex[r]);
			//face
			if(!faceTex[r]) faceTex[r] = Resources.Load("img/face/rface_"+PlayerPrefs.GetInt("RANK_"+prefix+"_CHR_"+(r+1))) as Texture;
			faceRect.y = sy;
			GUI.DrawTexture(faceRect,faceTex[r]);
			
			if(GAME.mode!=GameDefine.MODE_TRICKMATCH)
			{
				for(i=0;i<8;i++)timeNRect[i].y = sy;
				float time = (float)PlayerPrefs.GetInt("RANK_"+prefix+"_TIME_"+(r+1));
				// Times are stored as integer hundredths of a second, so 9050 becomes 90.5
				// seconds.
				float timM = time/100f;
				DrawTime(timM);
			}

			if(GAME.mode!=GameDefine.MODE_EXHIBITION)
			{
				// The points line sits 16 target units below the time line.
				for (i = 0; i < 9; i++) pointRect[i].y = sy+16f/sdp;
				int pts = PlayerPrefs.GetInt("RANK_"+prefix+"_PT_"+(r+1));
				DrawPts(pts);
			}
	}
	//======================================================================
	// DrawTime
	//======================================================================
	public void DrawTime(float tim){
		// Times of 6000 seconds or more are shown as the capped value 99:59:99.
		if(tim>=6000)
		{
			GUI.DrawTexture( timeNRect[0],timeN[9]);
			GUI.DrawTexture( timeNRect[1],timeN[9]);
			GUI.DrawTexture( timeNRect[2],timeN[10]);
			GUI.DrawTexture( timeNRect[3],timeN[5]);
			GUI.DrawTexture( timeNRect[4],timeN[9]);
			GUI.DrawTexture( timeNRect[5],timeN[10]);
			GUI.DrawTexture( timeNRect[6],timeN[9]);
			GUI.DrawTexture( timeNRect[7],timeN[9]);
		}
		else if(tim<=0)
		{
			GUI.DrawTexture( timeNRect[0],timeN[0]);
			GUI.DrawTexture( timeNRect[1],timeN[0]);
			GUI.DrawTexture( timeNRect[2],timeN[10]);
			GUI.DrawTexture( timeNRect[3],timeN[0]);
			GUI.DrawTexture( timeNRect[4],timeN[0]);
			GUI.DrawTexture( timeNRect[5],timeN[10]);
			GUI.DrawTexture( timeNRect[6],timeN[0]);
			GUI.DrawTexture( timeNRect[7],timeN[0]);

		}else{
			// For 90.5 seconds, the minutes are 1.508, giving "01". The seconds are 90.5 % 60 =
			// 30.5, giving "30". The fraction is 0.5 × 100 = 50, giving "50". The result is
			// 01:30:50.
			float tt = tim/60;
			int i;
			i = (int)(tt/10);
			GUI.DrawTexture( timeNRect[0],timeN[i]);
			i=(int)(tt%10);
			GUI.DrawTexture( timeNRect[1],timeN[i]);
			tt = tim%60;
			i = (int)(tt/10);
			GUI.DrawTexture( timeNRect[3],timeN[i]);
			i = (int)(tt%10);
			GUI.DrawTexture( timeNRect[4],timeN[i]);
			tt = tim-(int)tim;
			tt = (tt*100);
			i = (int)(tt/10);
			GUI.DrawTexture( timeNRect[6],timeN[i]);
			i=(int)(tt%10);
			GUI.DrawTexture( timeNRect[7],timeN[i]);
			GUI.DrawTexture( timeNRect[2],timeN[10]);
			GUI.DrawTexture( timeNRect[5],timeN[10]);
		}
	}
	public void DrawPts(int np){
				
			// Digits are drawn from the least significant upward, moving leftward from slot 7. For
			// example, 305 puts 5 in slot 7, 0 in slot 6 and 3 in slot 5. A value of 0 shows only
			// the label, and digits beyond eight are dropped.
			int ox = 8;
			GUI.DrawTexture(pointRect[ox],Pts);
			ox--;

			while(np!=0)
			{
				if(ox>=0)
				{
				GUI.DrawTexture(pointRect[ox],num[np%10]);
				ox--;
				np/=10;
				}else{
				   break;
				}
			}
	}
}
