/*
 * Builds the single-player mode menu as three vertically stacked entries (world tour, slalom, boss
 * battle) on a centred background, stored in the shared menu_base_script that does the drawing and
 * navigation. Start finds the base component and runs InitResources once. InitResources measures
 * the screen, scales it to a 480-wide logical space, lets the base adjust the scale, then loads
 * textures and computes rects. Everything is written into the base before its own InitResources
 * runs and isInit is set.
 */
using UnityEngine;

[System.Serializable]
public class menu_single_script : MonoBehaviour {
	private menu_base_script	_base;
	private float targetWidth	= 480;
	private float targetHt		= 300;
	
	float sdp = 1; // system dependent pixel
	int	currentH;
	int	currentW;
	float	ht;
	float	wt;
	
	/// <summary>
	/// Turns logical (480-wide) coordinates back into screen pixels by dividing by sdp; with sdp
	/// 0.5, x 240 becomes 480.
	/// </summary>
	public virtual Rect fixSize(float x, float y, float w, float h)
	{
		return new Rect(x/sdp,y/sdp, w/sdp, h/sdp);
	}
	
	public virtual void Start () {
		_base = (GetComponent(typeof(menu_base_script)) as menu_base_script);
		InitResources();
	}
	
	public virtual void InitResources() {
		if( Application.platform == RuntimePlatform.IPhonePlayer ) {
			ht = _base.getIPW();
			wt = _base.getIPH();
		}
		else {
			ht = Screen.height;
			wt = Screen.width;
		}
		
		// sdp is logical units per screen pixel; a 960-pixel-wide screen gives 480/960 = 0.5.
		sdp = targetWidth/wt;
		
		currentH = (int)ht;
		currentW = (int)wt;
		
		// ht and wt now hold the screen size in logical units, which is the space x1 and y1 below
		// are computed in.
		ht = ht*sdp;
		wt = wt*sdp;
		
		_base.bg_image = Resources.Load("menu/image/bi/mss_bg_0") as Texture;

		float[] tempfloat = new float[]{wt, ht, sdp};
		_base.fixSDP(tempfloat); // 数値を固定SDPに補正する
		// fixSDP may change the array entries in place, so all three values are read back before
		// any layout uses them.
		wt = tempfloat[0];
		ht = tempfloat[1];
		sdp = tempfloat[2];
		
		float x1 = wt/2 - _base.bg_image.width/2;
		float y1 = ht/2 - _base.bg_image.height/2;
		
		_base.endY = y1/sdp;
		
		// The background rect's top is ht, the bottom edge of the screen in logical units, while
		// endY keeps the centred top edge in screen pixels.
		_base.bg_image_rect = fixSize(x1, ht, _base.bg_image.width, _base.bg_image.height);
		_base.moveUp = targetHt - _base.endY;
		
		Texture _selBox = Resources.Load("menu/image/bi/sel/selmode_b1") as Texture;
		
		int i;

		int menuN = 3;
		_base.menu_items = new DRAVATROMenuItem[menuN];
		for(i=0;i<menuN;i++) _base.menu_items[i] = new DRAVATROMenuItem();

		_base.menu_items[0].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/singlemenu/worldtour") as Texture;
		_base.menu_items[0].offTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/singlemenu/worldtour_off") as Texture;
		_base.menu_items[0].gotomenu = menu_control_script.WHICH_MENU_SINGLESTART;
		_base.menu_items[0].selBox = _selBox;

		_base.menu_items[1].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/singlemenu/slalom") as Texture;
		_base.menu_items[1].offTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/singlemenu/slalom_off") as Texture;
		_base.menu_items[1].gotomenu = menu_control_script.WHICH_MENU_SLALOM1;
		_base.menu_items[1].selBox = _selBox;

		_base.menu_items[2].onTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/singlemenu/boss") as Texture;
		_base.menu_items[2].offTex = Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/singlemenu/boss_off") as Texture;
		_base.menu_items[2].gotomenu = menu_control_script.WHICH_MENU_BOSSBATTLE1;
		_base.menu_items[2].selBox = _selBox;
		
		// Every entry is horizontally centred in the background, and each row starts below the
		// heights of the entries above it, 30 units under the background top. The onTex textures
		// must therefore be loaded before this point.
		_base.menu_items[0].onTexRect = fixSize(x1+gcenter(0), y1+30, _base.menu_items[0].onTex.width,_base.menu_items[0].onTex.height);
		_base.menu_items[1].onTexRect = fixSize(x1+gcenter(1), y1+30+_base.menu_items[0].onTex.height, _base.menu_items[1].onTex.width,_base.menu_items[1].onTex.height);
		_base.menu_items[2].onTexRect = fixSize(x1+gcenter(2), y1+30+_base.menu_items[0].onTex.height+_base.menu_items[1].onTex.height, _base.menu_items[2].onTex.width,_base.menu_items[2].onTex.height);
		
		_base.InitResources();
		_base.isInit = true;
	}
	
	/// <summary>
	/// Left offset that centres entry i inside the background, using integer halves: background 400
	/// and entry 201 give 200 - 100 = 100.
	/// </summary>
	public virtual int gcenter(int i) {
		var w = _base.bg_image.width;
		var w2 = _base.menu_items[i].onTex.width;
		
		return (w/2 - w2/2);
	}
	
	public virtual void Main (){
	}
}
