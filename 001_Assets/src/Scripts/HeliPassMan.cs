using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class HeliPassMan : MonoBehaviour
{

	public Texture bgTex;
	public Texture exitTex;
	public Texture buyTex;

	public Texture messageTex;
	
	public Texture exitTexOn;
	public Texture buyTexOn;
	Texture selBox;
	
	Rect bgRect;
	Rect messageRect;
	Rect buyRect;
	Rect exitRect;
	
	
	float targetWidth = 480;
	float targetHt = 300;
	float sdp = 1.0f;
	int currentH,currentW;
	
	int tprice = 100;
	GameDefine GAME;
	
	bool buyProcessing=false;
	bool touchSet=false;
	GameSystem systm;

	int selecN=-1; //0:戻る 1:購入する
	float curAlphaAdd = -0.1f;
	float curAlpha = 1;
	bool curTouchSpeedBlink;
	
	int purchaseID=-1;

    public float guiAlpha = 0.9f;
	
	public Rect fixSize(float x,float y , float w , float h)
	{
		return new Rect ( x/sdp, y/sdp , w/sdp, h/sdp);
	}

	public virtual void Awake()
	{
		
		GameObject obg = GameObject.Find ("level");
		systm = obg.GetComponent("GameSystem") as GameSystem;
		
		selBox = (Texture)Resources.Load ("img/pause/sel");
		
		obg = GameObject.Find ("level");
		GAME = obg.GetComponent("GameDefine") as GameDefine;

		buyProcessing = false;
	}
	
	public virtual void doTouchSelect( Vector2 touch ){
		
		if(buyProcessing) return;
		if(exitRect.Contains(touch) == true){
			if(selecN==0){
				//戻る
				Time.timeScale = 1.0f;
				GameDefine.IsPaused = false;
				Application.LoadLevel ("StartMenu");
			}else{
				selecN = 0;
				GAME.PlaySound( GameDefine.SE_CUR_MOVE , false , true);
			}
		} else if (buyRect.Contains(touch) == true) {
			if(selecN==1){
				//購入する
				buyProcessing = true;
				
				if( GameDefine._SOCIAL_ == 1 )//GREE
				{
					GreeSDKController.SharedInstance().SetDialogCallback ("level", "storePaymentFinished");
					Gree.Sdk.Platform.OpenPaymentBrowser(
						"&itemid=91000");
					purchaseID = 91000;
				}else if( GameDefine._SOCIAL_ == 2 ){//OF
					BuyPassFinished();
				}else{//その他
					BuyPassFinished();
				}
			} else {				
				selecN = 1;
				GAME.PlaySound( GameDefine.SE_CUR_MOVE , false , true);
			}
		}
	}
	
	public virtual void BuyPassFinished(){
		
		GAME.HELI_PASS = 2;
		PlayerPrefs.SetInt("SHOP_HELI_PASS", 2);
		
		
		Time.timeScale = 1.0f;
		GameDefine.IsPaused = false;
		GAME.ToggleSound(true);
		
		Destroy (this.gameObject);
		GAME.sell_heli_pass_go = null;
		
		buyProcessing = false;
	}
	public virtual void storePaymentFinished(Hashtable msg)
	{
		int tmp=0;
		int tsda=0;
		bool typeFalse = true;
		Debug.Log("storePaymentFinished code:"+msg["code"]+"action "+msg["action"] );
		if(msg.ContainsKey("code") && msg.ContainsKey("action") && msg.ContainsKey("paymentId")){
			int code = int.Parse(msg["code"] as string);
			if(code==200 && object.Equals(msg["action"], "PAYMENTBROWSER_DONE")){
				if( purchaseID == 91000){//ヘリコプターのスキップ 相手側からのcallback
					BuyPassFinished();
					typeFalse = false;
				}
				
				
				if( purchaseID == 90000 ){ //前の処理系の生き残り 相手側からのcallback
					tmp = PlayerPrefs.GetInt("GREE_COIN",0);
					PlayerPrefs.SetInt("GREE_COIN",tmp+100);
					
					OFSDKController.SharedInstance().SetIAPCallback ("level", "storePaymentFinished");
					OpenFeint.InAppPurchaseStart ("50080");
					purchaseID = 50080;
					typeFalse = false;
				}else if(purchaseID == 50080){
					tsda = PlayerPrefs.GetInt("GREE_COIN",0);
					PlayerPrefs.SetInt("GREE_COIN",tsda-100);
					
					BuyPassFinished();
					typeFalse = false;
				}
			}
		}
		if (typeFalse)
			buyProcessing = false;
	}
	
	public virtual void Update(){
		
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
		
		//参照点の点滅
		
		if(selecN >= 0){
			curAlpha += curAlphaAdd * (curTouchSpeedBlink ? 5:1);
			if (curAlpha < 0){
				curAlpha = 0;
				curAlphaAdd = -curAlphaAdd;
			}else if(curAlpha > 1){
				curAlpha = 1;
				curAlphaAdd = -curAlphaAdd;
			}
		}
	}
	public virtual void init(){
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
		
		bgRect = fixSize(pw/2- bgTex.width/2 , ph/2-bgTex.height / 2 , bgTex.width , bgTex.height);
		
		float sx=pw/2- bgTex.width / 2;
		float ex=pw/2+ bgTex.width / 2;
		float sy=ph/2- bgTex.height / 2 +5;
		float ey=ph/2+ bgTex.height / 2;
		
		messageRect = fixSize(sx  + 8, sy - 4 , messageTex.width , messageTex.height);
		
		if( menu_control_script._SOCIAL_ == 2 ){
			buyRect = fixSize(ex  - 6 - buyTex.width, ey  - 15 - buyTex.height , buyTex.width , buyTex.height);
			exitRect = fixSize(ex  - 120 - exitTex.width - buyTex.width, ey - 15 - exitTex.height , exitTex.width ,exitTex.height);
		}else{
			buyRect = fixSize(ex  - 8- buyTex.width, ey  - 15- buyTex.height , buyTex.width , buyTex.height);
			exitRect = fixSize(ex  - 16 - exitTex.width - buyTex.width,  ey - 15 - exitTex.height , exitTex.width ,exitTex.height);
		}
	}
	
	
	
	public virtual void OnGUI()
	{	
		
		float alpha=guiAlpha;
		Color guiColor = GUI.color;// default
		guiColor.a = alpha;
		GUI.color = guiColor;
		
		GUI.DrawTexture(bgRect,bgTex);
		
		GUI.DrawTexture(messageRect,messageTex);
		
		if( selecN == 1 ){
			GUI.DrawTexture(buyRect,buyTexOn);
		}else{
			GUI.DrawTexture(buyRect,buyTex);
		}
		
		if(selecN == 0){
			GUI.DrawTexture(exitRect,exitTexOn);
		}else{
			GUI.DrawTexture(exitRect,exitTex);
		}
		
		if(selecN>=0){
			alpha=curAlpha;
			guiColor = GUI.color;// default
			guiColor.a = alpha;
			GUI.color = guiColor;
			
			switch(selecN){
			case 0:GUI.DrawTexture(exitRect,selBox);break;
			case 1: 
				if( buyProcessing ){
					alpha=1;
					guiColor = GUI.color;// default
					guiColor.a = alpha;
					GUI.color = guiColor;
				}
				GUI.DrawTexture(buyRect,selBox);break;
			}
		}
	}
	
	
	public virtual void Main()
	{
	}
}
