/*
 * Title screen: draws a letterboxed backdrop. After 1.5 seconds it plays the intro sound once per
 * run and blinks a touch prompt; a click then fades out and loads menu_main. Awake must run first,
 * since it fixes the screen size and the prompt and backdrop rectangles that OnGUI draws. Update
 * drives the flow. It ticks frmcount about 30 times a second for the blinking and waits for the
 * held press to be released. It then starts FadeOut on the next click and loads menu_main once
 * alpha drops below 0.01.
 */
using UnityEngine;

[System.Serializable]
public class MenuGUI : MonoBehaviour {
	public Texture2D backdrop;
	public float alpha = 1;
	public bool isFadingOut = false;
	public Texture fadeOutTexture;
	public Texture2D touchText;
	private Rect touchBox;
	private int frmcount;
	private float fadeStartTime = 0;
	private int currentH;
	private int currentW;
	
	
	private float targetWidth = 480;			//base the design on this size
	private float targetHt = 300;
	private float sdp =1;						//screen density for font stuff
	private AudioSource audiosrc;
	private float elapsed_time;
	private float frmtime;
	private Rect bgrect;
	private Rect scrrect;
	/// <summary>
	/// Starts true, so a press still held when the screen opens is ignored; once it reads false,
	/// nothing sets it back.
	/// </summary>
	private bool held =true;
	public static bool isReturning;
	private bool isLoading;
	private float newW;
	private float newH;
	private float pushX;
	private float pushY;
	/// <summary>
	/// Static, so the intro sound plays only on the first visit during a run of the application.
	/// </summary>
	private static bool introPlayed;
	//---------------------
	public Rect fixSize ( float x, float y, float w, float h ){
		return new Rect(x/sdp,y/sdp,w/sdp,h/sdp);
	}
	//---------------------
	public void Awake() {
		alpha = 1;
		isFadingOut = false;
		float _ht;
		float _wt;
		
		_ht = Screen.height;
		_wt = Screen.width;
		
		currentH = (int)_ht;
		currentW = (int)_wt;
		
		frmtime = 0;
		frmcount = 0;
		elapsed_time = 0;
		held = true;
		audiosrc = GetComponent<AudioSource>();
		sdp = targetWidth/_wt;
		_ht  *= sdp;
		_wt  *= sdp;
		touchBox = fixSize(_wt/2-touchText.width/2,_ht-touchText.height*2,touchText.width,touchText.height);
		
		// Aspect ratio of the backdrop, treated as 384 units tall. A wider image fills the screen
		// width and is centred vertically; otherwise it fills the height and is centred
		// horizontally. E.g. a 512-wide image gives 1.333, so on a 1280x720 screen (1.778) it
		// becomes 960 wide with pushX 160.
		float imgAr = backdrop.width/384f;
		float ar = currentW;
		ar/=currentH;
		if(imgAr>ar) {
			newW = currentW;
			newH = newW/imgAr;
			pushY = (currentH-newH)/2;
		}else{
			newH = currentH;
			newW = newH*imgAr;
			if(currentW>newW)pushX = (currentW-newW)/2;
		}
		float ht = newH*1.3333334f;  // Image textures are 384x288. So we need to scale UP
		
		bgrect = new Rect(pushX,pushY,newW,ht);
		
		scrrect = new Rect(0,0,currentW,currentH);	//Full screen
		if(GameDefine._SOCIAL_==1)
			Gree.Sdk.Platform.disableAds();

		if (isReturning == true) {
			if(GameDefine._SOCIAL_==2) OpenFeint.AdsShow(false);
			isReturning = false ;
		}
	}
	//---------------------
	public void Update() {
		if (Input.GetKeyUp (KeyCode.Escape))
			quitCleanly();
		
		if (isFadingOut)
			FadeOut();
		
		// alpha only drops once FadeOut runs, passing 0.01 about 2.475 seconds after the fade
		// starts; LoadLevel is then called on every frame while it stays below.
		if(alpha<0.01f) {
			isLoading=true;
			Application.LoadLevel ("menu_main");
		}
		
		if(elapsed_time>1.50f)
		{
		if(held)
			held=Input.GetMouseButton(0);
	
		if(!held){
			if(Input.GetMouseButtonUp(0)) {
				isFadingOut=true;
				isLoading=true;
				}			
		}
		}
		
		elapsed_time+=Time.deltaTime;
		
		// frmcount steps once the summed frame time exceeds about 1/30 s, then frmtime restarts.
		// Blink timing therefore follows elapsed time rather than the frame rate.
		if(frmtime > 0.0333333f) {
			frmcount++;
			frmtime=0;
		}else {
			frmtime+=Time.deltaTime;
		}
		
		
	}
	
	public void quitCleanly() {
		Application.Quit();
	}
	
	public void FadeOut() {	
		if (fadeStartTime == 0)
			fadeStartTime = Time.time;
		alpha = Mathf.Lerp(1, 0, (Time.time - fadeStartTime) * 0.4f);
	}
	
	public void FadeIn() {	
		if (fadeStartTime == 0)
			fadeStartTime = Time.time;
		alpha = Mathf.Lerp(0, 1, (Time.time - fadeStartTime) * 0.4f);
	}
	
	//---------------------
	public void OnGUI () {	
		// While fading, the overlay texture is drawn at opacity 1 - alpha, and then the tint is
		// set to alpha for the rest of the pass.
		if(isFadingOut) {
			Color c = GUI.color;
			c.a = 1-alpha;
			GUI.color = c;
        	GUI.depth = -1000;
        	GUI.DrawTexture(scrrect,fadeOutTexture); // With color characteristics above, animation will run.
			c = GUI.color;
			c.a = alpha;
			GUI.color = c;
		}
			GUI.DrawTexture (scrrect, fadeOutTexture);
			GUI.DrawTexture (bgrect, backdrop);
		if(elapsed_time > 1.50f) {
			
			if(!introPlayed)
			{
				//Check if Sound is enable
				bool isSound;
				isSound = false;
				if(PlayerPrefs.HasKey("SOUND_ENABLE"))
					{
						if(PlayerPrefs.GetString("SOUND_ENABLE") == "ON") isSound =true;						
					}
				if(isSound == true) audiosrc.Play();

				introPlayed = true;
			}
			
			if(isFadingOut) {
				// The prompt shows on 7 of every 8 ticks normally and on every other tick while
				// fading, so it flickers faster after a click.
				if (frmcount%2 != 0 )	//ON/OFF
					GUI.DrawTexture (touchBox, touchText);
			}else {
				if(frmcount%8!=0)//ON/OFF
					GUI.DrawTexture (touchBox, touchText);
			}
		}
	}	
	//---------------------
	public void OnApplicationPause() {
	}
}
