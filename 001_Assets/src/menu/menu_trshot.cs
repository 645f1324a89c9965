using System;
using UnityEngine;
[Serializable]
public class menu_trshot : MonoBehaviour {
	private menu_base_script _base;
				
	private float targetWidth;
	private float targetHt;
	private float sdp;
	private int currentH;
	private int currentW;
	private float ht;
	private float wt;

	public menu_trshot ()
	{
		targetWidth = 480f;
		targetHt = 300f;
		sdp = 1f;
	}
	
	public virtual Rect fixSize (
		float x,
		float y,
		float w,
		float h) {

		return new Rect(x/sdp, y/sdp, w/sdp, h/sdp);
	}
			
	public virtual void Start () {
		_base = GetComponent(typeof(menu_base_script)) as menu_base_script;

		InitResources ();

	}
	
	public virtual void InitResources () {
		_base.SetBackMenu (menu_control_script.WHICH_MENU_TRSHOTITEM);

		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			ht = _base.getIPW();
			wt = _base.getIPH();
		}
		else {
			ht = Screen.height;
			wt = Screen.width;
		}

		sdp = targetWidth/wt;

		currentH = (int)ht;
		currentW = (int)wt;

		ht = ht * sdp;
		wt = wt * sdp;

		_base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		
		float[] fixResult = {wt, ht, sdp};
		_base.fixSDP(fixResult);
			
		wt = fixResult[0];
		ht = fixResult[1];
		sdp = fixResult[2];
			
		
		float drawx = wt/2 - _base.bg_image.width/2;
		_base.endY = (ht/2 - _base.bg_image.height/2) / sdp; 
			
		// Placed at y = ht, the bottom edge of the design space; moveUp below is measured from
		// targetHt of 300.
		_base.bg_image_rect = fixSize(drawx, ht , (float)_base.bg_image.width, (float)_base.bg_image.height);

		_base.moveUp = (targetHt-_base.endY);
		
			
		/*
		  menu class 별로 중복되는 부분 시작: 리퀘스트 이미지 설정
		*/
		Texture selBox = Resources.Load("menu/image/bi/sel/selmode_b2") as Texture;
		
		/* menu class 마다 중복 시작 리퀘스트 버튼 설정 */
		
		int i = 0;
		int menu_button_size = 8;
			
		_base.menu_items = new DRAVATROMenuItem[menu_button_size];
		for(i = 0; i < menu_button_size; ++i)
			_base.menu_items[i] = new DRAVATROMenuItem();
		
		
		for(i = 0; i < menu_button_size; ++i) {
			// Item i counts as unlocked when key "STORE_CHAR_0" + i holds a positive value, so i =
			// 3 reads "STORE_CHAR_03". A missing key counts as 0 and gets the q placeholder
			// textures and the tris_0x text.
			if(PlayerPrefs.GetInt("STORE_CHAR_0" + i , 0) > 0) {
				_base.menu_items[i].onTex = Resources.Load("menu/image/bi/trshot/trs" + i + "_on") as Texture;
				_base.menu_items[i].offTex = Resources.Load("menu/image/bi/trshot/trs" + i + "_off") as Texture;
				_base.menu_items[i].infoString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/trshot/tris_0" + i) as Texture;
			}
			else {
				_base.menu_items[i].onTex = Resources.Load("menu/image/bi/trshot/q_on") as Texture;
				_base.menu_items[i].offTex = Resources.Load("menu/image/bi/trshot/q_off") as Texture;
				_base.menu_items[i].infoString = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/trshot/tris_0x") as Texture;
			}
			
			_base.menu_items[i].gotomenu = menu_control_script.WHICH_MENU_INFO;
			_base.menu_items[i].selBox = selBox; 
			
			
		}
			
		float tempy = ht/2 - _base.bg_image.height/2 + 2;
		
		int ii = 0;
		int k = 0;
		// With eight items, the third row of the three-column grid holds only two cells (i = 6 and
		// 7). Every cell takes its size from item 0's on texture.
		for(i = 0 ; i < menu_button_size ; i++) {
			ii = i % 3;
			k = i / 3;

			_base.menu_items[i].onTexRect = fixSize(drawx + 2 + (ii * (_base.menu_items[0].onTex.width + 2)), tempy + (k*(_base.menu_items[0].onTex.height + 2)), (float)_base.menu_items[0].onTex.width, (float)_base.menu_items[0].onTex.height);
		}
		
		/*
		  menu class 별로 중복되는 부분 시작: Start 정보, 
		  필요한 Scene에 있는 Object만큼만 넣어 준다. 
		  수정해야할 Text, Object,  Texture2D, DRAVATROMenuItem
		*/
		_base.SetInfoForRes2(true);
		
		/*
		  menu class 별로 중복되는 부분 시작: 마무리.
		*/
		_base.InitResources();
		
		_base.isInit = true;
	
	}
	
	/* menu class 마다 중복 ConfirmClosed */
	// Cleanup-Registry을 하겠다는 confirm에 yes를 받았을 때 자료를 다 날린다.
	public virtual void ConfirmClosed (int ret) {
		// Clearing all PlayerPrefs also removes the STORE_CHAR keys, so every item shows as locked
		// on the next InitResources.
		if(ret == 1) { PlayerPrefs.DeleteAll(); }
	}
	
	
	/* menu class 마다 중복 ConfirmClosed 끝 */

	/*
	  menu class 별로 중복되는 부분 시작: 메뉴를 가운대로 정렬
	*/
	public virtual int gcenter (int i) {
		return _base.bg_image.width/2 - _base.menu_items[i].onTex.width/2;
	}


	/* menu class 별로 중복되는 부분 끝: 메뉴를 가운대로 정렬*/
}
