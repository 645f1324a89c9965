/*
 * Drives the pause menu. init lays out the buttons around the background texture from a 480-wide
 * virtual screen, Update turns the first frame of each press into doTouchSelect calls and pulses
 * the selection box, and OnGUI draws everything. Exit, resume and retry need two taps: the first
 * selects the button (selecN 0, 1 or 2) with a cursor sound, and a second tap on the same button
 * acts. Sound, voice, music and control-mode buttons act on one tap and save the setting to
 * PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMan : MonoBehaviour
{
	public Texture bgTex, exitTex, resumeTex, retryTex;
	public Texture exitTexOn, resumeTexOn, retryTexOn;
	Texture selBox;
	
	Rect bgRect, exitRect, resumeRect, retryRect, ctlRect; // 280x120
	
	// virtual base resolution
	float targetWidth = 480;
	float targetHt = 300;
	float	sdp=1.0f;
	int		currentH, currentW;
	
	Rect soundRect, voiceRect, bgmRect;
	public Texture soundOn, soundOff;
	public Texture[] ctlTex;
	public Texture voiceOn, voiceOff;
	public Texture bgmOn, bgmOff;
	
	GameDefine GAME;
	bool sound_on, voice_on, bgm_on;
	int ctl_n;
	bool touchSet;
	GameSystem systm;
	
	/// <summary>
	/// -1 means no button is selected; 0 is exit, 1 resume, 2 retry.
	/// </summary>
	int selecN=-1;
	/// <summary>
	/// Per-frame alpha step for the selection box; its sign flips when alpha reaches 0 or 1.
	/// </summary>
	float curAlphaAdd=-0.1f;
	
	bool curTouchSpeedBlink;
	
	// GUI contents
	public float guiAlpha = 0.9f;
	float curAlpha = 1;
	
    public virtual Rect fixSize(float x, float y, float w, float h)
    {
        return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }
    
    public virtual void Awake()
    {
		systm = (GameObject.Find("level") as GameObject).GetComponent("GameSystem") as GameSystem;
		selBox = Resources.Load("img/pause/sel") as Texture;
		
		// Each setting defaults to on, and is off only when its key exists and holds something
		// other than "ON".
		sound_on = voice_on = bgm_on = true;
		if (PlayerPrefs.HasKey("SOUND_ENABLE"))
			sound_on = PlayerPrefs.GetString("SOUND_ENABLE") == "ON";
		if (PlayerPrefs.HasKey("VOICE_ENABLE"))
			voice_on = PlayerPrefs.GetString("VOICE_ENABLE") == "ON";
		if (PlayerPrefs.HasKey("BGM_ENABLE"))
			bgm_on = PlayerPrefs.GetString("BGM_ENABLE") == "ON";
		
		GAME = ((GameObject.Find("level") as GameObject).GetComponent ("GameDefine") as GameDefine);
		// The starting control mode comes from GAME, not from PlayerPrefs.
		ctl_n = GAME.control_mode;
	}
    
    public virtual void doTouchSelect(Vector2 touch)
    {
		// Buttons are tested in a fixed order, and only the first hit acts.
		if( exitRect.Contains(touch) )
		{
			if( selecN == 0 )
			{
				// Unpausing before loading StartMenu keeps the next scene from starting with time
				// stopped, since Time.timeScale carries across scene loads.
				Time.timeScale = 1;
				GameDefine.IsPaused = false;
				Application.LoadLevel("StartMenu");
			}
			else
			{
				selecN = 0;
				GAME.PlaySound(GameDefine.SE_CUR_MOVE, false, true);
			}
		}
		else if( resumeRect.Contains(touch) )
		{
			if( selecN == 1 )
			{
				Time.timeScale = 1;
				GameDefine.IsPaused = false;
				// Sound is turned back on before the menu destroys itself and GAME refreshes its
				// GUI.
				GAME.ToggleSound(true);
				UnityEngine.Object.Destroy(gameObject);
				GAME.RefreshGUI();
			}
			else
			{
				selecN = 1;
				GAME.PlaySound(GameDefine.SE_CUR_MOVE, false, true);
			}
		}
		else if( retryRect.Contains(touch) )
		{
			if( selecN == 2 )
			{
				// GameSystem reinitialises first, then time resumes and the menu is removed.
				systm.SystemReInit();
				Time.timeScale = 1;
				GameDefine.IsPaused = false;
				UnityEngine.Object.Destroy(gameObject);
			}
			else
			{
				selecN = 2;
				GAME.PlaySound(GameDefine.SE_CUR_MOVE, false, true);
			}
		}
		else if( soundRect.Contains(touch) )
		{
			// Toggles take effect at once, without the two-tap confirm.
			sound_on = !sound_on;
			PlayerPrefs.SetString("SOUND_ENABLE", sound_on ? "ON" : "OFF");
			GAME.PlaySound(GameDefine.SE_CUR_MOVE, false, true);
		}
		else if( voiceRect.Contains(touch) )
		{
			voice_on = !voice_on;
			PlayerPrefs.SetString("VOICE_ENABLE", voice_on ? "ON" : "OFF");
			GAME.PlaySound(GameDefine.SE_CUR_MOVE, false, true);
		}
		else if( bgmRect.Contains(touch) )
		{
			bgm_on = !bgm_on;
			PlayerPrefs.SetString("BGM_ENABLE", bgm_on ? "ON" : "OFF");
			GAME.PlaySound(GameDefine.SE_CUR_MOVE, false, true);
		}
		else if( ctlRect.Contains (touch) )
		{
			// Cycles 0, 1, 2, 0, so ctlTex needs at least three textures. The new mode is written
			// to GAME and stored under CONTROLLER_MODE.
			ctl_n += 1;
			ctl_n %= 3;
			GAME.control_mode = ctl_n;
			PlayerPrefs.SetInt("CONTROLLER_MODE", ctl_n);
			PlayerPrefs.SetString("BGM_ENABLE", bgm_on ? "ON" : "OFF");
			GAME.PlaySound(GameDefine.SE_CUR_MOVE, false, true);
		}
	}
	
    public virtual void Update()
    {
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			int touchC = Input.touchCount;
			if (touchC != 0) {
				if (touchSet == false) {
					Touch singleTouch;
					Vector2 pos;
					for (int i = 0; i < touchC; i++) {
						singleTouch = Input.GetTouch (i);
						pos = singleTouch.position;
						pos.y = Screen.height - pos.y;
						
						doTouchSelect (pos);
					}
					touchSet = true;
				}
			} else touchSet = false;
		}
		else {
			if (Input.GetMouseButton(0)) {
				if (touchSet == false) {
					Vector3 v = Input.mousePosition;
					v.y = Screen.height - v.y;
					
					doTouchSelect (v);
					touchSet = true;
				}
			} else touchSet = false;
		}
		
		if( selecN >= 0 )
		{
			// Triangle-wave blink: with a step of 0.1, alpha goes from 1 to 0 in about ten frames
			// and back, five times faster when curTouchSpeedBlink is set. The blink starts only
			// after the first selection.
			curAlpha += curAlphaAdd * (curTouchSpeedBlink ? 5 : 1);
			if( curAlpha < 0 )
			{
				curAlpha = 0;
				curAlphaAdd = -curAlphaAdd;
			}
			else if( curAlpha > 1 )
			{
				curAlpha = 1;
				curAlphaAdd = -curAlphaAdd;
			}
		}
	}
	
	
    /// <summary>
    /// Must run after the textures are assigned and before input is handled, since every button
    /// rect is computed here.
    /// </summary>
    public virtual void init()
    {
		// Get the Device screen Height & Width
		float screenH;
		float screenW;
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			screenH = GameSystem.getIPW();
			screenW = GameSystem.getIPH();
		}
		else {
			screenH = Screen.height;
			screenW = Screen.width;
		}
		sdp= targetWidth/screenW;
		currentH=(int)screenH;
		currentW=(int)screenW;
		
		screenH *= sdp;
		screenW *= sdp;

		bgRect = fixSize(screenW / 2 - (bgTex.width / 2), screenH/2 - (bgTex.height/2),bgTex.width,bgTex.height);
		
		float tmpX = screenW / 2 - (bgTex.width / 2);
		float tmpY = screenH / 2.0f - (bgTex.height / 2) + 5;
		
		// Left column from the top: resume, exit, retry, each at 90% of exitTex size with 5-unit
		// gaps.
		resumeRect = fixSize(tmpX+8,tmpY+5, exitTex.width*0.9f,exitTex.height*0.9f);
		exitRect = fixSize(tmpX+8,tmpY+5+exitTex.height*0.9f+5, exitTex.width*0.9f,exitTex.height*0.9f);
		retryRect = fixSize(tmpX+8,tmpY+5+exitTex.height*0.9f*2+10, exitTex.width*0.9f,exitTex.height*0.9f);
		
		// Right column, shifted right by exitTex's width: music, sound, voice, all sized from
		// soundOn.
		bgmRect = fixSize(tmpX+5+exitTex.width,tmpY+5, soundOn.width*0.9f,soundOn.height*0.9f);
		soundRect = fixSize(tmpX+5+exitTex.width,tmpY+5+soundOn.height*0.9f+5, soundOn.width*0.9f,soundOn.height*0.9f);
		voiceRect = fixSize(tmpX+5+exitTex.width,tmpY+5+soundOn.height*0.9f*2+10, soundOn.width*0.9f,soundOn.height*0.9f);
		
		float ctlMargin = ctlTex[0].width*0.95f;
		// The control button is centred 128 units from the panel's left edge, below three
		// sound-button heights.
		ctlRect = fixSize(tmpX+(128-ctlMargin/2),tmpY+5+(soundOn.height*3)+15, ctlMargin, ctlTex[0].height*0.95f);
	}
	
    public virtual void OnGUI()
    {
		float guiAlpha = this.guiAlpha;
		Color c = GUI.color; c.a = guiAlpha;	GUI.color = c;
		
        GUI.DrawTexture(bgRect, bgTex);
		GUI.DrawTexture(soundRect, sound_on ? soundOn : soundOff);
		GUI.DrawTexture(voiceRect, voice_on ? voiceOn : voiceOff);
		GUI.DrawTexture(bgmRect, bgm_on ? bgmOn : bgmOff);
		
		// A selected button swaps to its highlighted texture.
		if( selecN == 1 )
			GUI.DrawTexture(resumeRect, resumeTexOn);
		else GUI.DrawTexture(resumeRect, resumeTex);
		
		if( selecN == 0 )
			GUI.DrawTexture(exitRect, exitTexOn);
		else GUI.DrawTexture(exitRect, exitTex);
		
		if( selecN == 2 )
			GUI.DrawTexture(retryRect, retryTexOn);
		else GUI.DrawTexture(retryRect, retryTex);
		
		GUI.DrawTexture(ctlRect, ctlTex[ctl_n]);

		// The selection box is drawn last, at the pulsing alpha, so it sits on top of the chosen
		// button.
		if( selecN >= 0 )
		{
			guiAlpha = curAlpha;
			c = GUI.color; c.a = guiAlpha;	GUI.color = c;
			
			switch( selecN )
			{
			case 0:
				GUI.DrawTexture(exitRect, selBox);
				break;
			case 1:
				GUI.DrawTexture(resumeRect, selBox);
				break;
			case 2:
				GUI.DrawTexture(retryRect, selBox);
				break;
			}
		}
	}
}
