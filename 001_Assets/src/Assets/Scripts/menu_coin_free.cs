/*
 * Builds the free-coin screen by filling the menu_base_script on the same object with five menu
 * items and nine decals. Start fetches that component and calls InitResources. InitResources
 * scales the screen to a 480-wide logical layout and picks each button's textures and target menu
 * from PlayerPrefs, the trial flag and the user ID. It also counts earned but unpaid awards into
 * aw_left, which the decals show as up to two digit images. ConfirmClosed then uses the base's
 * selected index to convert money, grant the one-time bonus or pay out the counted awards, writing
 * the results back to PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class menu_coin_free : MonoBehaviour {
	private menu_base_script _base;
	
	private string rsrcfolder = "boardtype";
	
	private float targetWidth = 480;
	private float targetHt = 300;
	
	private float sdp = 1;
	
	private int currentH;
	private int currentW;
	private float ht;
	private float wt;
	
	private int menuN;
	
	/// <summary>
	/// Unpaid award count, filled in InitResources and read again by ConfirmClosed to pay 100 coins
	/// per award. The award keys span aw_grp groups by aw_id ids, 45 pairs in all.
	/// </summary>
	private int aw_left = 0;
	private int aw_grp = 5;
	private int aw_id = 9;
	/// <summary>
	/// PLAYER_MONEY needed for, and taken by, one conversion into 100 coins.
	/// </summary>
	private int cvtpoint = 30000;
	
	/// <summary>
	/// Divides by sdp to turn logical layout units into pixels; with sdp = 0.5, a 100-wide rect
	/// becomes 200 pixels wide.
	/// </summary>
	public virtual Rect fixSize(float x, float y, float w, float h)
	{
		return new Rect(x / sdp , y / sdp, w / sdp, h / sdp);
	}
	// Use this for initialization
	public virtual void Start () 
	{
		_base = this.GetComponent(typeof(menu_base_script)) as menu_base_script;
		InitResources();
	}
	public virtual void InitResources()
	{
		
		//set back menu
		_base.SetBackMenu(menu_control_script.WHICH_MENU_SHOPTOP);
		
		//fit to iphone
		if (Application.platform==RuntimePlatform.IPhonePlayer){
			ht = _base.getIPW();
			wt = _base.getIPH();
		}else{
			ht = Screen.height;
			wt = Screen.width;
		}
		// sdp is logical units per pixel; ht and wt are rescaled into the 480-wide layout, and
		// currentH and currentW keep the pixel size from before.
		sdp = targetWidth/wt;
		currentH = (int)ht;
		currentW = (int)wt;
		ht = ht*sdp;
		wt = wt*sdp;
		//set background
		_base.bg_image = Resources.Load("menu/image/bi/bg/coin_bg") as Texture;
		// fixSDP may change the values in place through the array, so they are read back in the
		// same order before layout.
		float[] _dummy = new float[]{wt,ht,sdp};
		_base.fixSDP(_dummy);
		wt = _dummy[0];
		ht = _dummy[1];
		sdp = _dummy[2];
		
		var unsel_box = Resources.Load("menu/image/bi/sel/selmode_b4") as Texture;
		// ofx centers the background horizontally. Its rect starts at y = ht, and endY is its
		// centered top converted back to pixels.
		var ofx = wt/2-_base.bg_image.width/2;
		_base.endY = (ht/2-_base.bg_image.height/2)/sdp;
		_base.bg_image_rect = fixSize(ofx, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt-_base.endY;
		
		var conftex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sys/coin_purchased") as Texture;
		
		int i;
		int j;
		
		// Trial builds (GameDefine._TRIAL_ == 1) lock the conversion and the award payout and skip
		// counting awards.
		var _trialver = GameDefine._TRIAL_==1;
		
		var mvup_ht = ht/2-_base.bg_image.height/2+2;
		
		// Index 0 converts money, 1 and 2 display the two balances, 3 is the one-time bonus and 4
		// pays out awards. Unlike in the coin shop screen, these instances are created once and
		// reused.
		menuN = 5;
		_base.menu_items = new DRAVATROMenuItem[menuN];
		for(i = 0; i<menuN; i++)
		{
			_base.menu_items[i] = new DRAVATROMenuItem();
			_base.menu_items[i].selBox= unsel_box;
		}
		
		var pramr_m = PlayerPrefs.GetInt("PLAYER_MONEY", 0);
		var sp_pass = 0;
		if (PlayerPrefs.HasKey("SHOP_HELI_PASS"))
		{
			sp_pass = PlayerPrefs.GetInt("SHOP_HELI_PASS");
		}
		//get
		_base.menu_items[0].onTex = Resources.Load("menu/image/bi/sys/sys_get_coin") as Texture;
		_base.menu_items[0].offTex = Resources.Load("menu/image/bi/sys/sys_get_coin_off") as Texture;
		_base.menu_items[0].selBox= unsel_box;
		_base.menu_items[0].priceUnit=1;
		_base.menu_items[0].priceBottomPad=22;
		_base.menu_items[0].priceLeftPad=-85;
		_base.menu_items[0].price=cvtpoint;
		_base.menu_items[0].isLocked = _trialver;
		_base.menu_items[0].lockedOffX = -15;
		_base.menu_items[0].lockedOffY = -9;
		// Three outcomes: a trial build shows the disabled texture and toggles, at least 30000
		// money opens the coin_get confirmation, and anything else beeps.
		if(_trialver)
		{
			_base.menu_items[0].onTex = Resources.Load("menu/image/bi/sys/sys_get_disable") as Texture;
			_base.menu_items[0].offTex = Resources.Load("menu/image/bi/sys/sys_get_disable") as Texture;
			_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
		}else if(pramr_m>=_base.menu_items[0].price)
		{
			_base.menu_items[0].gotomenu=menu_control_script.WHICH_MENU_COIN_CHARGETYPE;
			_base.menu_items[0].confirmString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sys/coin_get") as Texture;
		}else{
			_base.menu_items[0].gotomenu=menu_control_script.WHICH_MENU_NULLBEEP;
		}
		// A zero or negative balance is shown as -9999 instead of the amount.
		var prammon = PlayerPrefs.GetInt("PLAYER_MONEY", 0);
		//YourMoney
		_base.menu_items[1].price = (prammon>0)?prammon:-9999;
		_base.menu_items[1].onTex =Resources.Load("menu/image/bi/dummy_decal") as Texture;
		_base.menu_items[1].offTex = Resources.Load("menu/image/bi/dummy_decal") as Texture;
		_base.menu_items[1].onTexRect = fixSize(ofx+20, ht/2-_base.bg_image.height/2+2, 100, 10);
		_base.menu_items[1].priceLeftPad=0;
		_base.menu_items[1].priceBottomPad=10;
		_base.menu_items[1].priceUnit=1;
		_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
		_base.menu_items[1].tapExecute=true;
		
		var ofcur = PlayerPrefs.GetInt("GREE_COIN", 0);
		//Ofmoney
		_base.menu_items[2].price = (ofcur>0)?ofcur:-9999;
		_base.menu_items[2].onTex =Resources.Load("menu/image/bi/dummy_decal") as Texture;
		_base.menu_items[2].offTex = Resources.Load("menu/image/bi/dummy_decal") as Texture;
		_base.menu_items[2].onTexRect = fixSize(ofx+140, ht/2-_base.bg_image.height/2+2, 100, 10);
		_base.menu_items[2].priceLeftPad=0;
		_base.menu_items[2].priceBottomPad=10;
		_base.menu_items[2].priceUnit=0;
		_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
		_base.menu_items[2].tapExecute=true;
		var ofid = OpenFeint.GetOFUserID();
		Debug.Log("ofid "+ofid);
		// Without a user ID (empty or "0") the bonus beeps. With one, it can be claimed while
		// FREE_COIN_OFENABLE is 0; once ConfirmClosed sets that key to 1, the button shows the
		// current texture and is disabled.
		if(ofid=="0" || ofid==string.Empty)
		{
			_base.menu_items[3].onTex = Resources.Load("menu/image/bi/sys/sys_get_coin_off") as Texture;
			_base.menu_items[3].offTex = Resources.Load("menu/image/bi/sys/sys_get_coin_off") as Texture;
			_base.menu_items[3].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
		}else if(PlayerPrefs.GetInt("FREE_COIN_OFENABLE", 0)==0)
		{
			_base.menu_items[3].onTex = Resources.Load("menu/image/bi/sys/sys_get_coin") as Texture;
			_base.menu_items[3].offTex = Resources.Load("menu/image/bi/sys/sys_get_coin_off") as Texture;
			_base.menu_items[3].gotomenu = menu_control_script.WHICH_MENU_COIN_CHARGETYPE;
			_base.menu_items[3].confirmString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sys/coin_get") as Texture;
		}else{
			_base.menu_items[3].onTex = Resources.Load("menu/image/bi/sys/current") as Texture;
			_base.menu_items[3].offTex = Resources.Load("menu/image/bi/sys/current") as Texture;
			_base.menu_items[3].gotomenu = menu_control_script.WHICH_MENU_DISABLED;
		}
		bool aw_list =false;
		int pramcheck;
		int pramchecked;
		// Counts awards whose AWARD_ value is positive but whose AWARD_PAID_ value is still 0, and
		// aw_list records that at least one was found. For example, three earned awards of which
		// one is paid give aw_left = 2.
		if(!_trialver){
			for(i=0; i<aw_grp; i++)
			{
				for(j=0; j<aw_id; j++)
				{
					pramcheck = PlayerPrefs.GetInt("AWARD_"+i+"_"+j, 0);
					if(pramcheck>0)
					{
						pramchecked = PlayerPrefs.GetInt("AWARD_PAID_"+i+"_"+j, 0);
						if(pramchecked==0)
						{
							if(!aw_list)
								aw_list=true;
							aw_left++;
						}
					}
				}
			}
		}
		// Award payout: a trial build gets a locked, disabled button that toggles; no unpaid
		// awards beeps; otherwise it opens the coin_get confirmation.
		if(_trialver)
		{
			_base.menu_items[4].onTex = Resources.Load("menu/image/bi/sys/sys_get_disable") as Texture;
			_base.menu_items[4].offTex = Resources.Load("menu/image/bi/sys/sys_get_disable") as Texture;
			_base.menu_items[4].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
			_base.menu_items[4].isLocked = _trialver;
			_base.menu_items[4].lockedOffX = -15;
			_base.menu_items[4].lockedOffY = -9;
		}else if(!aw_list)
		{
			_base.menu_items[4].onTex = Resources.Load("menu/image/bi/sys/sys_get_coin_off") as Texture;
			_base.menu_items[4].offTex = Resources.Load("menu/image/bi/sys/sys_get_coin_off") as Texture;
			_base.menu_items[4].gotomenu = menu_control_script.WHICH_MENU_NULLBEEP;
		}else{
			_base.menu_items[4].onTex = Resources.Load("menu/image/bi/sys/sys_get_coin") as Texture;
			_base.menu_items[4].offTex = Resources.Load("menu/image/bi/sys/sys_get_coin_off") as Texture;
			_base.menu_items[4].gotomenu = menu_control_script.WHICH_MENU_COIN_CHARGETYPE;
			_base.menu_items[4].confirmString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sys/coin_get") as Texture;
		}
		//set menu
		_base.menu_items[0].onTexRect = fixSize(ofx+gcenter(0)+80, mvup_ht+30+(_base.menu_items[0].onTex.height+4), _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
		// Only items 0, 3 and 4 get rectangles here, all sized from item 0's texture. The growing
		// offsets (30, 55, 85) leave room for the decals between rows.
		_base.menu_items[3].onTexRect = fixSize(ofx+gcenter(0)+80, mvup_ht+55+((_base.menu_items[0].onTex.height+4)*2), _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
		_base.menu_items[4].onTexRect = fixSize(ofx+gcenter(0)+80, mvup_ht+85+((_base.menu_items[0].onTex.height+4)*3), _base.menu_items[0].onTex.width, _base.menu_items[0].onTex.height);
		
		//set decal
		var decal_num = 9;
		// Decals 0-4 label the rows, 5-7 draw the unpaid-award count, and 8 shows one of two
		// version images.
		_base.decal_items = new DRAVATRODecalItem[decal_num];
		for(i=0;i<decal_num;i++)
			_base.decal_items[i] = new DRAVATRODecalItem();
		
		
		//0item
		_base.decal_items[0].tex = Resources.Load("menu/image/bi/skcoin/1coin") as Texture;
		// Row decals share a column 80 units left of the centered texture and are drawn at 80%
		// size; decals 1 and 3 load images from the MENU_LANG folder.
		_base.decal_items[0].rec = fixSize(ofx+gcenter(0)-80, mvup_ht+25+_base.menu_items[0].onTex.height, _base.decal_items[0].tex.width*80/100, _base.decal_items[0].tex.height*80/100);
		//1item
		_base.decal_items[1].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/skcoin/ofenable") as Texture;
		_base.decal_items[1].rec = fixSize(ofx+gcenter(0)-80, mvup_ht+35+((_base.menu_items[0].onTex.height+7)*2), _base.decal_items[1].tex.width*80/100, _base.decal_items[1].tex.height*80/100);
		//2item
		_base.decal_items[2].tex = Resources.Load("menu/image/bi/skcoin/3coin") as Texture;
		_base.decal_items[2].rec = fixSize(ofx+gcenter(0)-80, mvup_ht+38+_base.menu_items[0].onTex.height*3, _base.decal_items[2].tex.width*80/100, _base.decal_items[2].tex.height*80/100);
		//3item
		_base.decal_items[3].tex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/skcoin/achunlock") as Texture;
		_base.decal_items[3].rec = fixSize(ofx+gcenter(0)-80, mvup_ht+35+((_base.menu_items[0].onTex.height+7)*4), _base.decal_items[3].tex.width*80/100, _base.decal_items[3].tex.height*80/100);
		//4item
		_base.decal_items[4].tex = Resources.Load("menu/image/bi/skcoin/1coin") as Texture;
		_base.decal_items[4].rec = fixSize(ofx+gcenter(0)-80, mvup_ht+38+_base.menu_items[0].onTex.height*5, _base.decal_items[4].tex.width*80/100, _base.decal_items[4].tex.height*80/100);
		//aw_left
		if(aw_left>=100) aw_left=99;
		// The count is drawn as digits, so it is first capped at 99. With 23, decal 5 shows the
		// tens digit 2, decal 7 sits 10 units left of it, and decal 6 shows 3. With 7, decal 5 is
		// set to null and decal 7 moves into the tens position.
		if(aw_left>=10)
		{
			var aw_f = aw_left/10;
			_base.decal_items[5].tex = Resources.Load("menu/image/bi/decal/bo_no"+aw_f) as Texture;
			_base.decal_items[5].rec = fixSize(ofx+gcenter(0)-20, mvup_ht+55+_base.menu_items[0].onTex.height*5, _base.decal_items[5].tex.width, _base.decal_items[5].tex.height);
			_base.decal_items[7].tex = Resources.Load("menu/image/bi/decal/bo_nop") as Texture;
			_base.decal_items[7].rec = fixSize(ofx+gcenter(0)-30, mvup_ht+55+_base.menu_items[0].onTex.height*5, _base.decal_items[7].tex.width, _base.decal_items[7].tex.height);
		}else{
			_base.decal_items[5] = null;
			_base.decal_items[7].tex = Resources.Load("menu/image/bi/decal/bo_nop") as Texture;
			_base.decal_items[7].rec = fixSize(ofx+gcenter(0)-20, mvup_ht+55+_base.menu_items[0].onTex.height*5, _base.decal_items[7].tex.width, _base.decal_items[7].tex.height);
		}
		var aw_s = aw_left%10;
		_base.decal_items[6].tex = Resources.Load("menu/image/bi/decal/bo_no"+aw_s) as Texture;
		_base.decal_items[6].rec = fixSize(ofx+gcenter(0)-10, mvup_ht+55+_base.menu_items[0].onTex.height*5, _base.decal_items[6].tex.width, _base.decal_items[6].tex.height);
		
		// The tversion image is chosen only for a trial build after the bonus was claimed; every
		// other case loads fversion.
		if(_trialver && PlayerPrefs.GetInt("FREE_COIN_OFENABLE", 0)==1)
		{
			_base.decal_items[8].tex = Resources.Load("menu/image/jp/skcoin/tversion") as Texture;
			_base.decal_items[8].rec = fixSize(ofx+20, mvup_ht+20, _base.decal_items[8].tex.width*0.8f, _base.decal_items[8].tex.height*0.8f);
		}else{
			_base.decal_items[8].tex = Resources.Load("menu/image/jp/skcoin/fversion") as Texture;
			_base.decal_items[8].rec = fixSize(ofx+20, mvup_ht+20, _base.decal_items[8].tex.width*0.8f, _base.decal_items[8].tex.height*0.8f);
		}
		_base.SetInfoForRes(false, true);
		_base.InitResources();
		_base.isInit = true;
	}
	
	/// <summary>
	/// On an accepted confirmation, the base's current touch selection decides the reward, and a
	/// negative index leaves everything unchanged.
	/// </summary>
	public virtual void ConfirmClosed(int ret)
	{
		Debug.Log("ConfirmClosed "+ret);
		if(ret==1)
		{
			var idx = _base.getCurTouchSelect();
			if(idx<0) return;
			if(idx==0)
			{
				var prammon = PlayerPrefs.GetInt("PLAYER_MONEY", 0);
				PlayerPrefs.SetInt("GREE_COIN", PlayerPrefs.GetInt("GREE_COIN", 0)+100);
				PlayerPrefs.SetInt("PLAYER_MONEY", prammon-cvtpoint);
			}else if(idx==3)
			{
				// Sets FREE_COIN_OFENABLE so the next InitResources shows item 3 as already
				// claimed.
				PlayerPrefs.SetInt("GREE_COIN", PlayerPrefs.GetInt("GREE_COIN", 0)+700);
				PlayerPrefs.SetInt("FREE_COIN_OFENABLE", 1);
			}else if(idx==4 && aw_left>0)
			{
				// Pays 100 coins for each award counted in InitResources, then marks every earned
				// award as paid, so the next count leaves them out.
				PlayerPrefs.SetInt("GREE_COIN", PlayerPrefs.GetInt("GREE_COIN", 0)+100*aw_left);
				int i;
				int j;
				int pramcheck;
				for(i=0; i<aw_grp; i++)
				{
					for(j=0; j<aw_id; j++)
					{
						pramcheck = PlayerPrefs.GetInt("AWARD_"+i+"_"+j, 0);
						if(pramcheck>0)
						{
							if(PlayerPrefs.GetInt("AWARD_PAID_"+i+"_"+j, 0)==0)
								PlayerPrefs.SetInt("AWARD_PAID_"+i+"_"+j, 1);
						}
					}
				}
			}
			// move to another level
			_base.curTouchSpeedBlink = true;
			// Every accepted choice, including indexes with no branch above, requests the
			// WHICH_MENU_COIN_CHARGETYPE menu after delayTime 1.
			_base.delayTime = 1;
			_base.goToLevel = menu_control_script.WHICH_MENU_COIN_CHARGETYPE;
		}
	}
	/// <summary>
	/// Same centering as in the coin shop screen; every layout call here passes 0, so item 0's
	/// texture width sets the column.
	/// </summary>
	public virtual int gcenter(int i)
	{
		return (_base.bg_image.width/2-_base.menu_items[i].onTex.width/2);
	}
	
	public virtual void Main () 
	{
	
	}
}
