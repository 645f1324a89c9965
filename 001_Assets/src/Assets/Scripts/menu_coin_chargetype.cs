/*
 * Builds the coin shop screen by filling the menu_base_script on the same object with eight menu
 * items and six decals, which that component then draws and handles. Start fetches the component
 * and calls InitResources. InitResources converts the screen into a 480-wide logical space, lays
 * everything out there, and maps each rectangle back to pixels through fixSize. Items 0-4 are
 * priced purchases, item 5 converts saved money into coins, and items 6 and 7 show the two stored
 * balances. When a confirmation closes, ConfirmClosed applies the conversion to PlayerPrefs and
 * asks the base to switch menus.
 */
using UnityEngine;

[System.Serializable]
public class menu_coin_chargetype : MonoBehaviour {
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
	/// Purchase prices for items 0-4, one per row. This table is used whenever
	/// menu_control_script._SOCIAL_ is not 2; otherwise of_cost is used.
	/// </summary>
	private int[] greecost = new int[]{100,300,500,900,1500};
	private int[] of_cost = new int[]{99,299,499,899,1499};
	
	/// <summary>
	/// Maps a rectangle from the 480-wide logical layout back to screen pixels by dividing by sdp;
	/// with sdp = 0.5 on a 960-pixel-wide screen, x = 100 becomes 200.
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
		// sdp is logical units per pixel, so multiplying ht and wt by it expresses the screen in
		// the 480-wide layout; currentH and currentW keep the pixel size from before the scaling.
		sdp = targetWidth/wt;
		currentH = (int)ht;
		currentW = (int)wt;
		ht = ht*sdp;
		wt = wt*sdp;
		//set background
		_base.bg_image = Resources.Load("menu/image/bi/bg/coin_bg") as Texture;
		// fixSDP receives the three values through an array so it can change them in place, and
		// they are read back in the same order before any layout uses them.
		float[] _dummy = new float[]{wt,ht,sdp};
		_base.fixSDP(_dummy);
		wt = _dummy[0];
		ht = _dummy[1];
		sdp = _dummy[2];
		
		var unsel_box = Resources.Load("menu/image/bi/sel/selmode_b4") as Texture;
		// ofx is the left edge that centers the background horizontally. The background rect
		// starts at y = ht, endY stores its centered top converted to pixels, and moveUp is
		// measured from targetHt.
		var ofx = wt/2-_base.bg_image.width/2;
		_base.endY = (ht/2-_base.bg_image.height/2)/sdp;
		_base.bg_image_rect = fixSize(ofx, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt-_base.endY;
		
		string STAGE_SET = null;
		int toggle = 0;
		if (PlayerPrefs.HasKey("STAGE_SET"))
		{
			STAGE_SET = PlayerPrefs.GetString("STAGE_SET");
			if(STAGE_SET.Length>0)
				toggle = UnityScript.Lang.UnityBuiltins.parseInt(STAGE_SET);
		}
		
		var conftex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sys/coin_purchased") as Texture;
		
		int i;
		int j;
		
		var mvup_ht = ht/2-_base.bg_image.height/2+2;
		
		// The price unit set on items 0-4 below follows the same _SOCIAL_ test: 3 with greecost, 4
		// with of_cost.
		var costs = (menu_control_script._SOCIAL_ != 2)?greecost:of_cost;
		
		// Eight items: five purchases, the money-to-coin conversion at index 5 and the two balance
		// displays at 6 and 7. The loop below fills only the first menuN-3 = 5 of them.
		menuN = 5+1+1+1;
		_base.menu_items = new DRAVATROMenuItem[menuN];
		for(i = 0; i<menuN; i++)
			_base.menu_items[i] = new DRAVATROMenuItem();
		
		for(i=0; i<menuN-3;i++)
		{
			_base.menu_items[i].onTex = Resources.Load("menu/image/bi/sys/sys_buy_coin") as Texture;
			_base.menu_items[i].offTex = Resources.Load("menu/image/bi/sys/sys_buy_coin_off") as Texture;
			_base.menu_items[i].selBox= unsel_box;
			_base.menu_items[i].doFunction="purchase_coin";
			_base.menu_items[i].confirmString=conftex;
			_base.menu_items[i].priceUnit=(menu_control_script._SOCIAL_ != 2)?3:4;
			_base.menu_items[i].priceBottomPad=22;
			_base.menu_items[i].priceLeftPad=-80;
			_base.menu_items[i].price = costs[i];
		}
		
		var pramr_m = PlayerPrefs.GetInt("PLAYER_MONEY", 0);
		var sp_pass = 0;
		if (PlayerPrefs.HasKey("SHOP_HELI_PASS"))
		{
			sp_pass = PlayerPrefs.GetInt("SHOP_HELI_PASS");
		}
		//100000 get
		_base.menu_items[5].onTex = Resources.Load("menu/image/bi/sys/sys_get_coin") as Texture;
		_base.menu_items[5].offTex = Resources.Load("menu/image/bi/sys/sys_get_coin_off") as Texture;
		_base.menu_items[5].selBox= unsel_box;
		_base.menu_items[5].priceUnit=1;
		_base.menu_items[5].priceBottomPad=22;
		_base.menu_items[5].priceLeftPad=-80;
		_base.menu_items[5].price=100000;
		// The conversion stays locked unless SHOP_HELI_PASS is exactly 2. It leads to a
		// confirmation only when it is unlocked and the player holds at least its 100000 price;
		// otherwise a tap goes to the beep menu.
		_base.menu_items[5].isLocked=(sp_pass!=2);
		_base.menu_items[5].lockedOffX = -15;
		_base.menu_items[5].lockedOffY = -9;
		if(pramr_m>=_base.menu_items[5].price && !_base.menu_items[5].isLocked)
		{
			_base.menu_items[5].gotomenu=menu_control_script.WHICH_MENU_COIN_CHARGETYPE;
			_base.menu_items[5].confirmString = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/sys/coin_get") as Texture;
		}else{
			_base.menu_items[5].gotomenu=menu_control_script.WHICH_MENU_NULLBEEP;
		}
		//yourmoney
		var prammon = PlayerPrefs.GetInt("PLAYER_MONEY", 0);
		
		//YourMoney
		_base.menu_items[6] = new DRAVATROMenuItem();
		// Items 6 and 7 are replaced with fresh instances, dropping the ones created above; a zero
		// or negative balance is stored as -9999 instead of the amount.
		_base.menu_items[6].price = (prammon>0)?prammon:-9999;
		_base.menu_items[6].onTex =Resources.Load("menu/image/bi/dummy_decal") as Texture;
		_base.menu_items[6].offTex = Resources.Load("menu/image/bi/dummy_decal") as Texture;
		_base.menu_items[6].onTexRect = fixSize(ofx+20, ht/2-_base.bg_image.height/2+2, 100, 10);
		_base.menu_items[6].priceLeftPad=0;
		_base.menu_items[6].priceBottomPad=10;
		_base.menu_items[6].priceUnit=1;
		_base.menu_items[6].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
		_base.menu_items[6].tapExecute=true;
		
		var ofcur = PlayerPrefs.GetInt("GREE_COIN", 0);
		//Ofmoney
		_base.menu_items[7] = new DRAVATROMenuItem();
		_base.menu_items[7].price = (ofcur>0)?ofcur:-9999;
		_base.menu_items[7].onTex =Resources.Load("menu/image/bi/dummy_decal") as Texture;
		_base.menu_items[7].offTex = Resources.Load("menu/image/bi/dummy_decal") as Texture;
		_base.menu_items[7].onTexRect = fixSize(ofx+140, ht/2-_base.bg_image.height/2+2, 100, 10);
		_base.menu_items[7].priceLeftPad=0;
		_base.menu_items[7].priceBottomPad=10;
		_base.menu_items[7].priceUnit=0;
		_base.menu_items[7].gotomenu = menu_control_script.WHICH_MENU_TOGGLE;
		_base.menu_items[7].tapExecute=true;
		
		//set menu
		for(i=0; i<5; i++)
			_base.menu_items[i].onTexRect = fixSize(ofx+gcenter(i)+75, mvup_ht+25+((_base.menu_items[i].onTex.height+4)*i), _base.menu_items[i].onTex.width, _base.menu_items[i].onTex.height);
		// Purchase rows step down by each texture's height plus 4, and gcenter plus 75 places each
		// button right of center. Item 5 sits one row below the last purchase, using item 0's
		// height for spacing plus 5 extra units.
		_base.menu_items[5].onTexRect = fixSize(ofx+gcenter(5)+75, mvup_ht+30+((_base.menu_items[0].onTex.height+4)*5), _base.menu_items[5].onTex.width, _base.menu_items[5].onTex.height);
		
		//set decal
		_base.decal_items = new DRAVATRODecalItem[6];
		for(i=0;i<6;i++)
			_base.decal_items[i] = new DRAVATRODecalItem();
		
		// Decals 0-4 load the numbered images 1coin to 5coin beside each purchase row; each is
		// sized to 80% of decal 0's texture, not its own.
		for(i =0; i<5; i++)
		{
			j = i+1;
			_base.decal_items[i].tex = Resources.Load("menu/image/bi/skcoin/"+j+"coin") as Texture;
			_base.decal_items[i].rec = fixSize(ofx+gcenter(i)-70, mvup_ht+15+((_base.menu_items[0].onTex.height+7)*i), _base.decal_items[0].tex.width*80/100, _base.decal_items[0].tex.height*80/100);
		}
		_base.decal_items[5].tex = Resources.Load("menu/image/bi/skcoin/1coin") as Texture;
		// After the loop i is 5, so gcenter(i) centers on item 5's texture.
		_base.decal_items[5].rec = fixSize(ofx+gcenter(i)-70, mvup_ht+10+((_base.menu_items[0].onTex.height+7)*5), _base.decal_items[0].tex.width*80/100, _base.decal_items[0].tex.height*80/100);
		
		_base.SetInfoForRes(false, true);
		_base.InitResources();
		_base.isInit = true;
	}
	
	/// <summary>
	/// A result of 1 means the confirmation was accepted. It adds 100 to the second stored balance
	/// and takes item 5's price, 100000, from PLAYER_MONEY.
	/// </summary>
	public virtual void ConfirmClosed(int ret)
	{
		Debug.Log("ConfirmClosed "+ret);
		if(ret==1)
		{
			var prammon = PlayerPrefs.GetInt("PLAYER_MONEY", 0);
			PlayerPrefs.SetInt("GREE_COIN", PlayerPrefs.GetInt("GREE_COIN", 0)+100);
			PlayerPrefs.SetInt("PLAYER_MONEY", prammon-_base.menu_items[5].price);
			
			// move to another level
			_base.curTouchSpeedBlink = true;
			// Requests the WHICH_MENU_COIN_CHARGETYPE menu after delayTime 1, with the touched
			// item blinking.
			_base.delayTime = 1;
			_base.goToLevel = menu_control_script.WHICH_MENU_COIN_CHARGETYPE;
		}
	}
	/// <summary>
	/// Integer offset that centers item i's texture inside the background; with a 400-wide
	/// background and a 120-wide texture it returns 200 - 60 = 140.
	/// </summary>
	public virtual int gcenter(int i)
	{
		return (_base.bg_image.width/2-_base.menu_items[i].onTex.width/2);
	}
	
	public virtual void Main () 
	{
	
	}
}
