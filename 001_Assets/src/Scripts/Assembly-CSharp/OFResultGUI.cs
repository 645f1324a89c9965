/*
 * Shows the end-of-race result panel. init scales the layout from a 480-wide virtual screen, posts
 * the score to an OpenFeint leaderboard, and starts the panel sliding up into place. Once the
 * panel settles it draws three right-aligned numbers: points, rank points and their sum. The first
 * fresh press or touch starts a slide back down, after which Update tells GameSystem the result is
 * closed and destroys this object. Awake must run before init, because init measures the digit
 * textures and posts the score through GAME.
 */
using System;
using UnityEngine;

[Serializable]
public class OFResultGUI : MonoBehaviour
{
	// virtual base resolution
	float targetWidth = 480;
	float targetHt = 300;
	/// <summary>
	/// Ratio of virtual width to real width. Virtual coordinates are divided by it to get pixels: a
	/// 960-pixel-wide screen gives 0.5, so virtual x 100 lands at pixel 200.
	/// </summary>
	float	sdp=1.0f;
	int		currentH, currentW;

	// GUI reference
	UnityEngine.Texture resultBG=null;
	Rect resultRect;
	int result_mode;
	/// <summary>
	/// Starts true, so a press still held when the panel appears is ignored until it is released.
	/// </summary>
	bool touchSet = true;
	/// <summary>
	/// Resting top edge of the panel, in pixels.
	/// </summary>
	float endY;
	float moveUp;
	/// <summary>
	/// moveDown is -1 while idle; otherwise it counts down from moveDownSet to 0 during the exit
	/// slide.
	/// </summary>
	float moveDown,moveDownSet;

	// result number graphic
	Texture[] timeN = new Texture[11];
	public int numberMargin=1;
	public int rightMargin=7;
	Rect[] lapRect = new Rect[8];
	Rect[] pointRect = new Rect[8];
	Rect[] firstplrect = new Rect[8];
	Rect[] totalRect = new Rect[8];
	Texture	 Pts;
	
	// GUI contents
	public float guiAlpha = 0.8f;
	
	private GameDefine GAME;
	
	private bool rankingShown=false;
	private Texture feintTex = null;
	private Rect feintRect;

    /// <summary>
    /// Converts a rect from virtual coordinates to screen pixels using the sdp set by init; before
    /// init, sdp is 1 and the rect passes through unchanged.
    /// </summary>
    public virtual Rect fixSize(float x, float y, float w, float h)
    {
        return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }

    public virtual void Awake()
    {
		moveDown=-1;
		
		// Just the time numbers
		for (int i = 0; i < 10; i++)  // score
			timeN[i] = Resources.Load("img/char/tchar_" + i) as Texture;
		// The digit drawers only index entries 0 to 9.
		timeN[10] = Resources.Load("img/char/tchar_c") as Texture;
		
		GAME = GameObject.Find("level").GetComponent("GameDefine") as GameDefine;
		rankingShown=false;
	}
	
	// mode: 0=exhibition(one lap) 1=trickmatch
	
    public virtual void init(int rmode)
    {
		// Get the Device screen Height & Width
		float screenH;
		float screenW;
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			screenH = GameSystem.getIPW();
			screenW = GameSystem.getIPH();
		}
		else {
			screenH = Screen.height;
			screenW = Screen.width;
		}
		// A 960-wide screen gives sdp 0.5; multiplying the sizes by sdp below turns them into
		// virtual units, 480 wide.
		sdp= targetWidth/screenW;
		currentH=(int)screenH;
		currentW=(int)screenW;

		screenH *= sdp;
		screenW *= sdp;
	
		result_mode = rmode;
		resultBG = Resources.Load("img/bg/cps_bggree_0") as Texture;
		Pts = Resources.Load("img/gui/pointf") as Texture;

		resultRect = fixSize(screenW / 2 - (resultBG.width / 2), screenH/2 - (resultBG.height/2),resultBG.width,resultBG.height);
		// endY is the centred top edge converted back to pixels, and both slide distances start at
		// targetHt minus it. With endY 100, moveUp starts at 200 and reaches 0 after 17 updates of
		// 12.
		endY = screenH/2 - (resultBG.height/2);
		endY/=sdp;
		moveDownSet=moveUp=targetHt-endY;
		
		int tmp;
		int i;
		
		// Each row starts at the panel's right edge less rightMargin and steps left by one digit
		// width less numberMargin, so neighbouring digits overlap by numberMargin. Slot 6 is the
		// rightmost and holds the points label.
		tmp = (int)(screenW / 2 + resultBG.width / 2 - rightMargin);
		for ( i = 0; i < 7; i++ )
		{
			tmp -= (timeN[0].width-numberMargin);
			pointRect[6-i] = fixSize(tmp , screenH/2 -15 , timeN[0].width,timeN[0].height);
		}
		
		tmp = (int)(screenW / 2 + resultBG.width / 2 - rightMargin);
		for ( i = 0; i < 7; i++ )
		{
			tmp -= (timeN[0].width-numberMargin);
			firstplrect[6-i] = fixSize(tmp , screenH/2 +27 , timeN[0].width,timeN[0].height);
		}
		
		tmp = (int)(screenW / 2 + resultBG.width / 2 - rightMargin);
		for ( i = 0; i < 7; i++ )
		{
			tmp -= (timeN[0].width-numberMargin);
			totalRect[6-i] = fixSize(tmp , screenH/2 +70 , timeN[0].width,timeN[0].height);
		}
		
		feintTex = Resources.Load("menu/image/bi/sound/ofeint") as Texture;
		// Anchored near the panel's top-right corner and drawn at half the texture size.
		feintRect = fixSize(screenW/2+resultBG.width/2-feintTex.width-5, screenH/2-resultBG.height/2+10+feintTex.height, feintTex.width*0.5f, feintTex.height*0.5f);
		
		// Each init call posts once, so calling init twice submits the score twice.
		PostOnlineScore();
	}
	
    public virtual void doTouchSelect(Vector2 touch)
    {
		// Only the first press matters, and the touch position is ignored.
		if( rankingShown == false )
		{
			rankingShown = true;
			ShowRankDialog();
		}
	}
	
	public static string getlbID(int map, int mode)
	{
		if( mode == GameDefine.MODE_EXHIBITION )
			return "LEADERBOARD_ID_EXHIBITION";
		else if( mode == GameDefine.MODE_TRICKMATCH )
			return "LEADERBOARD_ID_TRICKMATCH";
		else if( mode == GameDefine.MODE_SLALOM )
		{
			switch(map)
			{
			case 4: return "LEADERBOARD_ID_SLALOM_4";
			case 5: return "LEADERBOARD_ID_SLALOM_5";
			case 7: return "LEADERBOARD_ID_SLALOM_7";
			}
		}
		else if( mode == GameDefine.MODE_BOSSBATTLE )
			return "LEADERBOARD_ID_BOSSBATTLE";
		// Any other mode, or a slalom map other than 4, 5 or 7, yields "0".
		return "0";
	}
	
    public virtual void PostOnlineScore()
    {
		int score=0;
		int field = 0;
		score=CalcTotal();
		
		field = GAME.getFieldNo();
		// Submits points plus rank points under the id chosen from the current field and mode.
		OpenFeint.PostScore( getlbID(field, GAME.mode), null, score );
	}
	
    public virtual void ShowRankDialog()
    {
		moveDown=moveDownSet;
	}
	
    public virtual void Update()
    {
		// Entry slide: closes 12 units per frame and clamps at 0, so the panel settles exactly on
		// endY.
		if (moveUp > 0) { 
			moveUp-=12;
			if(moveUp < 0) moveUp=0;
		}
		
		if( moveDown >= 0 )
		{
			moveDown -= 12;
			// When the exit slide finishes, GameSystem is flagged and this object is destroyed,
			// which ends the result screen.
			if( moveDown < 0 )
			{
				moveDown=0;
				(GameObject.Find("level").GetComponent("GameSystem") as GameSystem).ResultClosed = true;
				UnityEngine.Object.Destroy(gameObject);
			}
		}

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			int touchC = Input.touchCount;
			if (touchC != 0) {
				if (touchSet == false) {
					Touch singleTouch;
					Vector2 pos;
					// Every touch present on the first frame of a press is forwarded. touchSet
					// then latches until all fingers lift, so holding a press does not repeat it.
					for (int i = 0; i < touchC; i++) {
						singleTouch = Input.GetTouch (i);
						pos = singleTouch.position;
						// Touch origin is bottom-left while GUI rects use top-left, hence the
						// flip.
						pos.y = Screen.height - pos.y;
						doTouchSelect (pos);
					}
					touchSet = true;
				}
			} else touchSet = false;
		}
		else {
			if (Input.GetMouseButton(0)) {
				if (touchSet == false) {
					Vector3 v = Input.mousePosition;
					v.y = Screen.height - v.y;
					doTouchSelect (v);
					
					touchSet = true;
				}
			} else touchSet = false;
		}
	}
	
    public virtual void OnGUI()
    {
		float guiAlpha = this.guiAlpha;
		Color c = GUI.color; c.a = guiAlpha;	GUI.color = c;
		// Panel y follows whichever slide is active. During the exit slide, moveDownSet minus
		// moveDown grows from 0 toward moveDownSet, pushing the panel down.
		if (moveUp > 0) resultRect.y = endY + moveUp;
		else if( moveDown > 0 ) resultRect.y = endY + ( moveDownSet - moveDown );
		
		GUI.DrawTexture(resultRect, resultBG);
		
		// Numbers and the badge appear only after the entry slide is done and before the exit
		// slide starts.
		if(moveUp <= 0 && moveDown < 0 )
		{
			guiAlpha = 1;
			c = GUI.color; c.a = guiAlpha;	GUI.color = c;
			if( GAME.mode == GameDefine.MODE_EXHIBITION )
			{
				DrawPoints();
				DrawFirstPlace();
				DrawTotalPoints();
			}
			else
			{
				DrawPoints();
				DrawFirstPlace();
				DrawTotalPoints();
			}
			
			GUI.DrawTexture(feintRect, feintTex);
		}
	}
	
    public virtual void DrawTotalPoints()
    {
		int total = CalcTotal();
		
		// Digits are written right to left from slot 5 down to 0, so at most six fit and higher
		// digits are dropped. For example, 1234 fills slots 5 to 2 with 4, 3, 2, 1, and a zero
		// total shows a single 0.
		int i = 6;
		GUI.DrawTexture(totalRect[i], Pts);
		i--;
		
		if( total == 0 ) { GUI.DrawTexture(totalRect[i], timeN[0]); }
		else while (total != 0)
		{
			if (i >= 0) { GUI.DrawTexture(totalRect[i], timeN[(total % 10)]); i--; total /= 10; }
			else break;
		}
	}
	
    public virtual void DrawFirstPlace()
    {
		// Same right-to-left layout as the total, on the middle row.
		int rankpts = GAME.CalcRankPts();
		
		int i = 6;
		GUI.DrawTexture(firstplrect[i], Pts);
		i--;
		
		if( rankpts == 0 ) { GUI.DrawTexture(firstplrect[i], timeN[0]); }
		else while (rankpts != 0)
		{
			if (i >= 0) { GUI.DrawTexture(firstplrect[i], timeN[(rankpts % 10)]); i--; rankpts /= 10; }
			else break;
		}
	}
	
	public virtual void DrawPoints()
	{
		// Same layout again, on the top row.
		int points = CalcMoney();
		
		int i = 6;
		GUI.DrawTexture(pointRect[i], Pts);
		i--;
		
		if( points == 0 ) { GUI.DrawTexture(pointRect[i], timeN[0]); }
		else while (points != 0)
		{
			if (i >= 0) { GUI.DrawTexture(pointRect[i], timeN[(points % 10)]); i--; points /= 10; }
			else break;
		}
	}
	
    public virtual int CalcMoney()
    {
    	// Points of the current user, taken from cp_point at index GAME.user.
    	return GAME.cp_point[GAME.user];
    }

    public virtual int CalcTotal()
    {
    	// This sum is shown on the bottom row and is also the score posted to the leaderboard.
    	return CalcMoney() + GAME.CalcRankPts();
    }
}
