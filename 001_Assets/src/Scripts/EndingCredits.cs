/*
 * Shows the ending screen: a backdrop, a centred logo picked by the stored CHAR_SET number, and
 * six character images that slide in from the right on a timer. Music loops when BGM_ENABLE is ON.
 * Awake loads the logo before calling Init, because Init sizes the logo rectangle from that
 * texture. touchDelay is the single clock: Update advances it, allows a touch or click back to
 * StartMenu after 5 seconds and forces that return after 60. OnGUI uses the same clock to move the
 * images and to show the touch prompt after 10 seconds.
 */
using UnityEngine;

[System.Serializable]
public class EndingCredits : MonoBehaviour {
	public Texture backDrop;
	private Texture endTex;
	private int grade_level;
	private int chr = 0;
	private Rect clearRect;
	public Texture touchTex;
	private Rect touchTexRet;
	private float targetWidth = 480;			//base the design on this size
	private float targetHt = 300;
	private float sdp =1;						//screen density for font stuff
	private int currentH;
	private int currentW;
	private float alpha =0;
	private float touchDelay=0;
	private bool touchSet =false;
	private Texture[] theend;
	private Rect[] theendRect;
	private AudioClip ebgm;
	private float elap;
	private float ht;
	private float wt;
	//---------------------
	public Rect fixSize ( float x, float y, float w, float h ){
		return new Rect(x/sdp,y/sdp,w/sdp,h/sdp);
	}
	//---------------------
	public void Awake() {
		if (PlayerPrefs.HasKey ("CHAR_SET")) {
			// CHAR_SET is stored as a string, and int.Parse throws if it is not a whole number.
			// When the key is absent, chr stays 0.
			chr = int.Parse(PlayerPrefs.GetString("CHAR_SET"));
		}
		endTex = Resources.Load ("img/wtour/end/ed_bg" + chr) as Texture;
		Init();
		elap = 0;
	}
	//---------------------
	public void Init() {
		ht = Screen.height;
		wt = Screen.width;

		// Pixel sizes are multiplied by sdp (480/width) to get a 480-wide design space, and
		// fixSize divides back, so the logo and prompt rectangles come out centred in pixels.
		sdp = targetWidth/wt;

		currentH = (int)ht;
		currentW = (int)wt;
				
		ht *= sdp;		//Screen density fix
		wt *= sdp;
		clearRect = fixSize(wt/2-endTex.width/2,ht/2-endTex.height/2,endTex.width,endTex.height);
		touchTexRet =  fixSize(wt/2-touchTex.width/2,ht-touchTex.height*1.5f,touchTex.width,touchTex.height);
		touchDelay = 0;
		touchSet = false;
		theend = new Texture[6];
		theend[0] = Resources.Load("img/char/char_29") as Texture;
		theend[1] = Resources.Load("img/char/char_17") as Texture;
		theend[2] = Resources.Load("img/char/char_14") as Texture;
		theend[3] = Resources.Load("img/char/char_14") as Texture;
		theend[4] = Resources.Load("img/char/char_23") as Texture;
		theend[5] = Resources.Load("img/char/char_13") as Texture;
		theendRect = new Rect[6];
		int i;
		for(i=0; i <6;++i)
		{
			// All six rectangles start at x = wt, the right edge in design units, which fixSize
			// turns into the screen width in pixels. All six take their size from theend[0].
			theendRect[i] = fixSize(wt,10,theend[0].width,theend[0].height);
		}

		if(PlayerPrefs.HasKey("BGM_ENABLE"))			
			{
				if(PlayerPrefs.GetString("BGM_ENABLE") == "ON")
				{	//Start Opening BGM
					AudioSource audio = GetComponent<AudioSource>();
					AudioClip ac;
					ac = Resources.Load("BGM/BGM_COMMANDATION") as AudioClip;
					audio.Stop();
					audio.loop = true;
					audio.clip = ac;
					audio.Play();   
				}
			}
	}
	//---------------------
	public void Update() {
		float dt = Time.deltaTime;
		RuntimePlatform _os;
		touchDelay += dt;
		// alpha grows by 0.2 per second with no cap, so the drawing is fully opaque after 5
		// seconds. OnGUI applies it only after the backdrop has been drawn.
		alpha+=dt*0.2f;
		_os = Application.platform;
		// On mobile, any touch after 5 seconds returns to StartMenu at once. On other platforms,
		// touchSet blocks repeat loads while the mouse button stays held.
		if(_os == RuntimePlatform.IPhonePlayer || _os == RuntimePlatform.Android) {	 		
			if((touchDelay > 5) ){
				int touchCount = Input.touchCount;
				if ( touchCount != 0 ) {
					touchSet = true;
					Application.LoadLevel ("StartMenu");
				} else {
					touchSet = false;
				}
			}
	 	}else {
			if(touchDelay>5){
				if(Input.GetMouseButton(0)){
					if(!touchSet){
						touchSet = true;
						Application.LoadLevel("StartMenu");
					}
				}else{
					touchSet = false;
				}
			}
		}
		if (touchDelay>60) Application.LoadLevel("StartMenu");
	}
	//---------------------
	public void OnGUI () {
		int i;		
		GUI.DrawTexture(new Rect(0,0,currentW, currentH),backDrop);		
		Color c = GUI.color;
		float wt = currentW;
		c.a = alpha;
		GUI.color = c;
		
		//Draw ED_Logo
		GUI.DrawTexture(clearRect,endTex);
		
		wt = currentW;
		// Each image slides during its own one-second window. Image 0 moves between 1 and 2 s from
		// x = wt toward wt - (wt/2 + 50/sdp), e.g. from 480 toward 190 on a 480-wide screen. Later
		// images stop further right, and images 3 to 5 enter between 6 and 9 s.
		if (touchDelay >= 1 && touchDelay < 2) theendRect[0].x = wt - (touchDelay - 1) * (((wt/2)+50/sdp));
		if (touchDelay >= 2 && touchDelay < 3) theendRect[1].x = wt - (touchDelay - 2) * (((wt/2)+34/sdp));
		if (touchDelay >= 3 && touchDelay < 4) theendRect[2].x = wt - (touchDelay - 3) * (((wt/2)+18/sdp));
		
		if (touchDelay >= 6 && touchDelay < 7) theendRect[3].x = wt - (touchDelay - 6) * (((wt/2)-18/sdp));
		if (touchDelay >= 7 && touchDelay < 8) theendRect[4].x = wt - (touchDelay - 7) * (((wt/2)-34/sdp));
		if (touchDelay >= 8 && touchDelay < 9) theendRect[5].x = wt - (touchDelay - 8) * (((wt/2)-50/sdp));
		
		for (i=0; i <6;++i)
		{
			GUI.DrawTexture(theendRect[i], theend[i]);
		}
		if (touchDelay>10)			
			GUI.DrawTexture(touchTexRet,touchTex); 						
	}
}
