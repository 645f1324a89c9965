/*
 * Sets up the credits screen on the sibling menu_base_script. It measures the screen and scales it
 * to a 480-wide design size, then loads the background and places it below the view with a scroll
 * target. Last it hands the credits text to the base to scroll.
 */
using UnityEngine;

[System.Serializable]
public class menu_credits : MonoBehaviour
{
    private menu_base_script _base;

    private float targetWidth  = 480;
    private float targetHt	    = 300;
    
    private float sdp = 1;		
    private int currentH;
	private int currentW;
	private float ht;
	private float wt;

    /// <summary>
    /// Turns design units into pixels by dividing by sdp; with sdp 0.5 (a 960-wide screen) a
    /// 100-unit width becomes 200 pixels.
    /// </summary>
    public virtual Rect fixSize(float x, float y, float w, float h)
	{
		return new Rect(x/sdp, y/sdp, w/sdp, h/sdp);
	}

    public virtual void Start() {
    	_base = GetComponent(typeof(menu_base_script)) as menu_base_script;
		InitResources();
    }

    public virtual void InitResources() {
		if (Application.platform == RuntimePlatform.IPhonePlayer){
			ht = _base.getIPW();
			wt = _base.getIPH();
		} else {
            ht = Screen.height;
			wt = Screen.width;
		}

		sdp = targetWidth/wt;
		currentH = (int)ht;
		currentW = (int)wt;
		
		ht *= sdp;
		wt *= sdp;

		string lang = PlayerPrefs.GetString("CHAR_SET");
		
		_base.bg_image = Resources.Load("menu/image/bi/bg/cred_bg") as Texture;
		
		// The array lets fixSDP hand back a changed width, height and sdp, which are read back
		// before any layout uses them.
		float[] vect = new float[] {wt, ht , sdp};
		_base.fixSDP(vect);
		wt = vect[0];
		ht = vect[1];
		sdp = vect[2];
		
		float left = wt/2 - _base.bg_image.width/2;
			
		_base.endY = (ht/2-_base.bg_image.height/2) / sdp;
		float gtop = ht;
		_base.bg_image_rect = fixSize(left, gtop, _base.bg_image.width, _base.bg_image.height);
		
		_base.moveUp = (targetHt)-_base.endY;   
		_base.isTouchContinue = menu_control_script.WHICH_MENU_OPTSOUND;         

		_base.InitResources();

		_base.isInit = true;

		_base.setScrollingText(CreditString.credits_all);
           
	}

    public virtual int gcenter(int i){
        return (_base.bg_image.width)/2 - ( _base.menu_items[i].onTex.width )/2;
    }

    public virtual void Main() {
    }
}
