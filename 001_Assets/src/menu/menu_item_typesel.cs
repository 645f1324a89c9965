/// <summary>
/// Builds a three-entry selection menu on the menu_base_script component attached to the same
/// object. Start finds that component, then InitResources sets the back target and measures the
/// screen. It scales the screen to a 480-unit virtual width and loads the background and an on/off
/// texture pair for each entry from the language folder. It stacks the entries vertically, centred
/// on the background, then calls the base's own InitResources and sets isInit. fixSize divides
/// every rectangle by the shared factor sdp, turning virtual units back into device pixels.
/// </summary>
[System.Serializable]
public class menu_item_typesel:UnityEngine.MonoBehaviour
{
    menu_base_script  _base; 

    private string rsrcfolder="itemsel";

    private float targetWidth=480;	
    private float targetHt=300;
    
    //device-virtualdevice
	
	private float sdp=1.0f;
    private int currentH;
    private int currentW;
	private float ht;
	private float wt;
    /// <summary>
    /// Example: with sdp 0.5, Rect(10,20,100,40) becomes Rect(20,40,200,80).
    /// </summary>
    public virtual UnityEngine.Rect fixSize(float x,float y,float w,float h){
        return new UnityEngine.Rect(x/sdp,y/sdp,w/sdp,h/sdp);
    }



    int menuN;

	public virtual void Start () {
		this._base = (((menu_base_script)(UnityEngine.Component)this.GetComponent(typeof(menu_base_script))));
        this.InitResources();
	}
	
	public virtual void InitResources () {        
        this._base.SetBackMenu(menu_control_script.WHICH_MENU_SHOPTOP);

		if (UnityEngine.Application.platform==UnityEngine.RuntimePlatform.IPhonePlayer) {
            ht=this._base.getIPW();
            wt=this._base.getIPH();
		} else {
			ht=UnityEngine.Screen.height;
			wt=UnityEngine.Screen.width;
        }
        // A 960-pixel-wide screen gives sdp 480/960 = 0.5; a width of zero would make it infinite.
        this.sdp=this.targetWidth/wt;

		// The device size is kept before scaling; afterwards wt equals targetWidth and ht is
		// scaled by the same ratio.
		currentH=((int)ht);
		currentW=((int)wt);
		ht*=this.sdp;
		wt*=this.sdp;

        int money=0;
        if(UnityEngine.PlayerPrefs.HasKey("PLAYER_MONEY")==true){
            money=UnityEngine.PlayerPrefs.GetInt("PLAYER_MONEY");
        }
        UnityEngine.Debug.Log("PM="+money);

		this._base.bg_image=(UnityEngine.Texture)UnityEngine.Resources.Load("menu/image/bi/bg/sps_bg");
		// The values go in an array so fixSDP can adjust them in place; they are copied back
		// below.
		float[] inp={wt,ht,sdp};
	    this._base.fixSDP(inp);
	    wt=inp[0];
	    ht=inp[1];
	    sdp=inp[2];

        UnityEngine.Texture selBoxBase=(UnityEngine.Texture)UnityEngine.Resources.Load("menu/image/bi/sel/selmode_b1");

        // basex centres the background horizontally; endY is its vertically centred top converted
        // back to device units.
        float basex=wt/2-this._base.bg_image.width/2;
        this._base.endY=(ht/2-this._base.bg_image.height/2)/sdp;

        // The background starts at y equal to the scaled screen height, and moveUp is measured
        // from targetHt to endY.
        this._base.bg_image_rect=fixSize(basex,ht,
                                          (float)this._base.bg_image.width,(float)this._base.bg_image.height);
        this._base.moveUp=targetHt-this._base.endY;


        string ss;
        int stage=0;
        // An empty string leaves stage at 0; non-numeric text makes Convert.ToInt32 throw.
        if(UnityEngine.PlayerPrefs.HasKey("STAGE_SET")==true){
             ss =UnityEngine.PlayerPrefs.GetString("STAGE_SET");
             if(ss.Length>0){
                stage=System.Convert.ToInt32(ss);
             }
        }

        int i;
        float boadInitY=ht/2-this._base.bg_image.height/2+2;
        
        menuN = 3;
        this._base.menu_items = new DRAVATROMenuItem[menuN];
        for(i=0;i<menuN;i++){              	 	
             this._base.menu_items[i]=new DRAVATROMenuItem();
        }
              

		this._base.menu_items[0].onTex=(UnityEngine.Texture)UnityEngine.Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/ck_on");
		this._base.menu_items[0].offTex=(UnityEngine.Texture)UnityEngine.Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/ck_off");	
        this._base.menu_items[0].isTextSelect=true;
		this._base.menu_items[0].gotomenu=menu_control_script.WHICH_MENU_ITEM_CHARSETTING;
        this._base.menu_items[0].selBox=selBoxBase;


		this._base.menu_items[1].onTex=(UnityEngine.Texture)UnityEngine.Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/bk_on");
		this._base.menu_items[1].offTex=(UnityEngine.Texture)UnityEngine.Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/bk_off");
        this._base.menu_items[1].isTextSelect=true;
		this._base.menu_items[1].gotomenu=menu_control_script.WHICH_MENU_ITEM_BOADSETTING;
        this._base.menu_items[1].selBox=selBoxBase;

        
		this._base.menu_items[2].onTex=(UnityEngine.Texture)UnityEngine.Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/gk");
		this._base.menu_items[2].offTex=(UnityEngine.Texture)UnityEngine.Resources.Load("menu/image/"+menu_control_script.MENU_LANG+"/"+rsrcfolder+"/gk_off");
        this._base.menu_items[2].isTextSelect=true;
		this._base.menu_items[2].gotomenu=menu_control_script.WHICH_MENU_ITEM_GAMESETTING;
        this._base.menu_items[2].selBox=selBoxBase;


        // Each entry sits 10 below boadInitY plus the heights of the entries above it; with
        // 40-high textures the tops are +10, +50 and +90.
        this._base.menu_items[0].onTexRect=fixSize(basex+gcenter(0),boadInitY+10,
                                                    (float)this._base.menu_items[0].onTex.width,(float)this._base.menu_items[0].onTex.height);

        
        this._base.menu_items[1].onTexRect=fixSize(basex+gcenter(1),boadInitY+10+this._base.menu_items[0].onTex.height,
                                                    (float)this._base.menu_items[1].onTex.width,(float)this._base.menu_items[1].onTex.height);
        
        this._base.menu_items[2].onTexRect=fixSize(basex+gcenter(2),boadInitY+10+this._base.menu_items[0].onTex.height+this._base.menu_items[1].onTex.height,
                                                    (float)this._base.menu_items[2].onTex.width,(float)this._base.menu_items[2].onTex.height);
		// Must run after menu_items is filled; isInit is set only once everything is ready.
		this._base.InitResources();
        this._base.isInit=true; 

	}



	/// <summary>
	/// Integer division: a 400-wide background and a 100-wide texture give an offset of 150.
	/// </summary>
	public virtual int gcenter (int i) {
        return this._base.bg_image.width/2-this._base.menu_items[i].onTex.width/2;
	}

	public virtual void Main () {

	}
}
