using System;
using System.Collections;
using Gree.Sdk;
using UnityEngine;
[Serializable]
public class GreeResultGUI : MonoBehaviour
{
	float targetWidth = 480;
	float targetHt = 300;
	float sdp = 1.0f;
	int currentH,currentW;
	Texture resultBG;
	Rect resultRect;
	int result_mode; //リザルトの表示をどうするか決める
	bool touchSet=true;
	
	float endY;
	float moveUp;
	float moveDown=-1;
	float moveDownSet;
	Texture[] num;//0 1 2 ...→ 23445100など
	Texture Pts;//ポイントの文字
	public int numberMargin=1;//数字と数字の間隔
	public int rightMargin=7;//右からのマージン
	Rect[] pointRect;
	Rect[] firstplrect;
	Rect[] totalRect;
	
	public float guiAlpha = 0.8f;
    GameDefine GAME;
	bool rankingShown;
	

	public Rect fixSize(float x,float y , float w , float h)
	{
		return new Rect ( x/sdp, y/sdp , w/sdp, h/sdp);
	}
	
	public virtual void Awake()
	{
		//初期化
		moveDown = -1;
		pointRect = new Rect[7];
		firstplrect = new Rect[7];
		totalRect = new Rect[7];
		GameObject obg = GameObject.Find ("level");
		GAME = obg.GetComponent("GameDefine") as GameDefine;
		
		rankingShown = false;
	}
	
	public virtual void init(int rmode)
	{
		float ph,pw;
		if(Application.platform == RuntimePlatform.IPhonePlayer
#if UNITY_BLACKBERRY
		  || Application.platform == RuntimePlatform.BB10Player
#endif
		  )
		{
			ph = GameSystem.getIPW(); pw = GameSystem.getIPH();
		}else{
			ph = Screen.height; pw = Screen.width;
		}
		
		sdp = (float)targetWidth / pw;
		currentH = (int)ph; currentW = (int)pw;
		
		ph *= sdp; pw *= sdp;
		
		result_mode=rmode; //
		resultBG = (Texture)Resources.Load ("img/bg/cps_bggree_0");
		
		resultRect = fixSize( pw / 2 - resultBG.width / 2 , ph/2 - resultBG.height / 2 , resultBG.width, resultBG.height);
		
		endY = ( ph / 2 - resultBG.height / 2) / sdp;
		moveDownSet = moveUp = targetHt - endY;
		////////////////////////////////
		
		//num[i]が0~9の数字
		int i;
		int n;
		num = new Texture[10];
		for(i=0;i<10;i++) num[i] = (Texture)Resources.Load("img/gui/char_"+i);
		Pts = (Texture)Resources.Load ("img/gui/pointf");
		
		n = (int)(( pw/2+resultBG.width / 2 ) - rightMargin);
		for(i=0;i<7;i++)
		{
			n -= (num[0].width - numberMargin);
			pointRect [6-i] = fixSize ( n , ph / 2 - 15 , num[0].width , num[0].height);
		}
		
		n = (int)((pw/2 + resultBG.width / 2 ) - rightMargin);
		for(i=0;i<7;i++)
		{
			n -= (num[0].width - numberMargin);
			firstplrect[6-i] = fixSize ( n , ph / 2 + 27 , num[0].width , num[0].height);
		}
		
		n = (int)((pw/2 + resultBG.width / 2 ) - rightMargin);
		for(i=0;i<7;i++)
		{
			n -= (num[0].width - numberMargin);
			totalRect[6-i] = fixSize ( n , ph / 2 + 70 , num[0].width , num[0].height);
		}
		
		ShowRankDialog ();
	}
	public virtual void doTouchSelect( Vector2 touch ){
		if(moveUp==0){
			moveDown = moveDownSet;
		}
	}

	public virtual void Callback_DialogFinish (Hashtable msg)
	{

	}
	
	public virtual void ShowRankDialog ()
	{
		Platform.SetDialogCallback (this.name, "Callback_DialogFinish");
		int Total = CalcTotal ();
		string lID = getlbID(GAME.getFieldNo() , GAME.mode);
		Platform.RequestSubmitScore (lID, (long)Total, this.name, "Callback_RequestSubmitScore");
		
		if (menu_control_script.HighRes) {
			Platform.Dialog( "<a href=\"" + Platform.GetApplicationURL() + "\">スノボキッズHD for GREE</a> で" + Total + "点！", false);
		} else {
			Platform.Dialog( "<a href=\"" + Platform.GetApplicationURL() + "\">スノボキッズ for GREE</a> で" + Total + "点！", false);
		}
	}
	
	
	
	public virtual void Callback_RequestLeaderboard(Hashtable msg)
	{

	}
	
	public virtual void Callback_RequestSubmitScore(Hashtable msg)
	{
		Debug.Log ("high score submitted");
	}
	
	
	
	
	public virtual void Update(){
		//目玉の演出とかを随時更新する…アイテム画像を出してアニメーションを取り入れるならこの関数で行う
		if(moveUp > 0){
			moveUp -= 12;
			if(moveUp<0) moveUp = 0;
		}
		if(moveDown>=0){
			moveDown -= 12;
			if(moveDown<0){
				moveDown = 0;
				GameObject obg = GameObject.Find ("level");
				GameSystem sys = obg.GetComponent ("GameSystem") as GameSystem;

				sys.ResultClosed = true;
				Destroy(this.gameObject);
			}
		}
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer
#if UNITY_BLACKBERRY
		  || Application.platform == RuntimePlatform.BB10Player
#endif
		  ){
			int touchCount = Input.touchCount;
			if(touchCount==0){
				touchSet = false;
			}else{
				if( !touchSet ){
					Touch touch;
					for( int i=0; i<touchCount; ++i ){
						touch = Input.GetTouch( i );
						Vector2 touchPos = touch.position;
						touchPos.y = Screen.height - touchPos.y;
						doTouchSelect(touchPos);
					}
					touchSet = true;
				}
			}
		}else{
			if(Input.GetMouseButton(0)==true){
				if( !touchSet ){
					Vector3 touchPos = Input.mousePosition;
					touchPos.y = Screen.height - touchPos.y;
					doTouchSelect( touchPos );
					touchSet = true;
				}
			}else{
				touchSet = false;
			}
		}
	}
	
	
	
	
	public virtual void OnGUI()
	{
		//resultRectでリザルトの窓口を表示させる
		
		float alpha=guiAlpha;
		Color guiColor = GUI.color;// default
		guiColor.a = alpha;
		GUI.color = guiColor;
		
		if( moveUp > 0 ){
			resultRect.y = endY+moveUp;
		}else{
			if(moveDown>0){
				resultRect.y = endY + (moveDownSet - moveDown);
			}
		}
		
		
		GUI.DrawTexture(resultRect,resultBG);
		
		if(moveUp<=0 && moveDown < 0){
			alpha = 1; //文字の色は1で固定
			guiColor = GUI.color;// default
			guiColor.a = alpha;
			GUI.color = guiColor;
			
			DrawPoint();
			DrawFirstPlace();
			DrawTotal();
		}
	}



	public virtual void DrawTotal()
	{
		int TP = CalcTotal();
		int k=6;
		
		GUI.DrawTexture(totalRect[k],Pts);
		
		k--;
		if(TP == 0){
			GUI.DrawTexture(totalRect[k],num[0]);
		}else{
			while(TP!=0){
				if(k>=0){
					GUI.DrawTexture(totalRect[k],num[TP%10]);
					k--;
					TP /= 10;
				}else break;
			}
		}
	}

	
	public static string getlbID(int map , int mode)
	{
		string ret = "0";
		
		if(mode==GameDefine.MODE_EXHIBITION) ret = "180";
		else if(mode==GameDefine.MODE_TRICKMATCH) ret = "185";
		else if(mode==GameDefine.MODE_SLALOM) {
		switch(map)
			{
			case 4: ret = "183"; break;
			case 5: ret = "181"; break;
				case 7: ret = "182"; break;
			}
		} else if (mode == GameDefine.MODE_BOSSBATTLE) ret = "184";
		
		return (ret);
	}
	
	public virtual void DrawFirstPlace(){

		int FPoint = GAME.CalcRankPts ();
		
		
		int k=6;
		
		GUI.DrawTexture(firstplrect[k],Pts);
		
		k--;
		if(FPoint == 0){
			GUI.DrawTexture(firstplrect[k],num[0]);
		}else{
			while(FPoint!=0){
				if(k>=0){
					GUI.DrawTexture(firstplrect[k],num[FPoint%10]);
					k--;
					FPoint /= 10;
				}else break;
			}
		}
		
		
	}
	public virtual void DrawPoint()
	{
		int Money = CalcMoney ();
		
		int k=6;
		
		GUI.DrawTexture(pointRect[k],Pts);
		
		k--;
		if(Money == 0){
			GUI.DrawTexture(pointRect[k],num[0]);
		}else{
			while(Money!=0){
				if(k>=0){
					GUI.DrawTexture(pointRect[k],num[Money%10]);
					k--;
					Money /= 10;
				}else break;
			}
		}
		
	}

	public virtual int CalcMoney(){
		return GAME.cp_point[GAME.user];
	}
	public virtual int CalcTotal(){
		return CalcMoney() + GAME.CalcRankPts();
	}
	public virtual void Main()
	{
	}
	
	
}
