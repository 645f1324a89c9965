/*
 * Builds a two-entry training menu on the sibling menu_base_script when the component starts. It
 * scales the screen to a 480-wide layout, centres the shared background, and fills two text-select
 * items that both lead to the training text menu with different "TRAINING_L1" values. It then runs
 * the base's own InitResources and sets isInit. fixSize maps layout coordinates back to screen
 * pixels with the sdp found there.
 */
using System;
using UnityEngine;


[Serializable]
public class menu_trtrick : MonoBehaviour {
	/// <summary>
	/// Fetched in Start; every other method dereferences it, so they must not run before Start.
	/// </summary>
	private menu_base_script _base;
				
	private float targetWidth;
	private float targetHt;
	private float sdp;
	private int currentH;
	private int currentW;
	private float ht;
	private float wt;
	
	public menu_trtrick ()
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
		_base.SetBackMenu (menu_control_script.WHICH_MENU_TRAINING);

		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			ht = _base.getIPW();
			wt = _base.getIPH();
		}
		else {
			ht = Screen.height;
			wt = Screen.width;
		}

		// For example, a 960-pixel-wide screen gives sdp 0.5, so wt becomes 480 and a height of
		// 640 becomes 320; fixSize divides by sdp to get back to pixels.
		sdp = targetWidth/wt;

		currentH = (int)ht;
		currentW = (int)wt;

		ht = ht * sdp;
		wt = wt * sdp;

		_base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;
		
		float[] fixResult = {wt, ht, sdp};
		// fixSDP receives width, height and sdp in one array and its results are read back, so all
		// later layout uses those values.
		_base.fixSDP(fixResult);
			
		wt = fixResult[0];
		ht = fixResult[1];
		sdp = fixResult[2];
			
		
		float drawx = wt/2 - _base.bg_image.width/2;

		_base.endY = (ht/2 - _base.bg_image.height/2) / sdp; 
			
		// The background's top starts at ht, the bottom edge of the scaled screen, while endY
		// holds its centred top in pixels.
		_base.bg_image_rect = fixSize(drawx, ht , (float)_base.bg_image.width, (float)_base.bg_image.height);

		_base.moveUp = (targetHt-_base.endY);



		/*
		  menu class 별로 중복되는 부분 시작: 리퀘스트 이미지 설정
		*/
		Texture selBox = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
		
		/* menu class 마다 중복 시작 리퀘스트 버튼 설정 */
		
		int i = 0;
		int menu_button_size = 2;
			
		_base.menu_items = new DRAVATROMenuItem[menu_button_size];
		for(i = 0; i < menu_button_size; ++i)
			_base.menu_items[i] = new DRAVATROMenuItem();
		
		
		/* menu class 마다 중복 끝 리퀘스트 버튼 설정 */
			
		_base.menu_items[0].onTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/trtrick/basis_trick_on") as Texture;
		_base.menu_items[0].offTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/trtrick/basis_trick_off") as Texture;
		
		_base.menu_items[0].selBox = selBox; 
		_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_TRAINING_TEXT;
		_base.menu_items[0].isTextSelect = true;

		// Both items write the same key as a string; only the value differs, 2a here and 2b for
		// item 1.
		_base.menu_items[0].SetPrefKey = "TRAINING_L1";
		_base.menu_items[0].SetPrefType = menu_control_script.PREF_TYPE_STRING;
		_base.menu_items[0].SetPrefString = "2a";
		

		_base.menu_items[1].onTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/trtrick/ts_trick_on") as Texture;
		_base.menu_items[1].offTex = Resources.Load("menu/image/" + menu_control_script.MENU_LANG + "/trtrick/ts_trick_off") as Texture;
		
		_base.menu_items[1].selBox = selBox; 
		_base.menu_items[1].gotomenu =menu_control_script.WHICH_MENU_TRAINING_TEXT ;
		_base.menu_items[1].isTextSelect = true;

		_base.menu_items[1].SetPrefKey = "TRAINING_L1";
		_base.menu_items[1].SetPrefType = menu_control_script.PREF_TYPE_STRING;
		_base.menu_items[1].SetPrefString = "2b";

		_base.menuPositionSet = false;
		

		// Set before the base's InitResources, which runs last so it sees these values.
		_base.selRectH = 55;
		/*
		  menu class 별로 중복되는 부분 시작: 마무리.
		*/
		_base.InitResources();
		
		_base.isInit = true;
	
	}
	
	/* menu class 마다 중복 ConfirmClosed */
	// Cleanup-Registry을 하겠다는 confirm에 yes를 받았을 때 자료를 다 날린다.
	public virtual void ConfirmClosed (int ret) {
		// A result of 1 erases every PlayerPrefs key, not only the training one.
		if(ret == 1) { PlayerPrefs.DeleteAll(); }
	}
	
	
	/* menu class 마다 중복 ConfirmClosed 끝 */

	/*
	  menu class 별로 중복되는 부분 시작: 메뉴를 가운대로 정렬
	*/
	public virtual int gcenter (int i) {
		return _base.bg_image.width/2 - _base.menu_items[i].onTex.width/2;
	}
}
