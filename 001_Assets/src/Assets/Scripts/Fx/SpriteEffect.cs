/*
 * Draws full-screen overlay sprites (a screen fade, a boost or fog effect and a goal banner)
 * through the SpriteManager on the same object, in a virtual space 480 units wide scaled from the
 * real screen. Awake finds the manager and the level's GameDefine, InitResources must then build
 * the sprites, and LateUpdate reads GameDefine flags each frame to pick which texture region each
 * sprite shows. Cached indices such as curEffect, curGoal and curFade skip repeated UV and colour
 * updates, and the mesh renderer is switched off when nothing is visible.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class  SpriteEffect : MonoBehaviour
{
	float	ELAPSED_TIME;
	SpriteManager spriteManager;
	GameObject	gameLevel;
	GameDefine	GAME;
	public	int		currentH;
	public	int		currentW;
	float	targetWidth = 480;
	float	targetHt = 300;
	/// <summary>
	/// Virtual-to-screen scale set by InitResources, e.g. a 960-pixel-wide screen gives 480 / 960 =
	/// 0.5.
	/// </summary>
	float	sdp = 1;
	int		curGoal = -1;
	Sprite	effectSprite;
	Sprite	fadeSprite;
	Sprite	goalRect;
	
	public	float	alpha = 1;
	public	int		fadeDir;
	public	float	fadeSpeed = 0.3f;
	public	Material matl;
	public	bool	isMeshRender;
	float	wt;
	float	ht;
	int		curEffect = -1;
	int		curEffectCol = -1;
	Color[]	effectCol;
	int		simplect = 0;
	float	effectAlphaAdd = 0.002f;
	float	effectColor = 0;
	int		curFade = -1;
	
public virtual	 void	 Awake()
{
	spriteManager = GetComponent(typeof(SpriteManager)) as SpriteManager;
	gameLevel = GameObject.Find("level");
	GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
	isMeshRender = true;
}


public virtual	 Sprite	 makeSprite(float offX, float offY, float sizeW, float sizeH, float uvX, float  uvY)
{
	float tW = sizeW;
	float tH = sizeH;
	sizeW /= sdp;
	sizeH /= sdp;
	// Size is converted to screen pixels, while the texture rectangle keeps the unscaled size,
	// with its vertical coordinate given at uvY plus the height.
	Sprite sp = spriteManager.AddSprite(gameLevel, (sizeW) / 32, (sizeH) / 32, (int)uvX, (int)(uvY + tH), (int)tW, (int)tH, false);
	SetSpriteOffset(sp, offX, offY, sizeW, sizeH);
	return sp;
}


public virtual	 void	 SetSpriteOffset(Sprite sprite, float offX, float offY, float sizeW, float sizeH)
{
	offX /= sdp;
	offY /= sdp;
	sprite.offset.x = offX;
	sprite.offset.y = offY;
	sprite.offset.z = 0;
	// Offsets arrive as a top-left corner, so half the size is added to place the sprite's centre.
	sprite.offset.x += (sizeW) / 2;
	sprite.offset.y += (sizeH) / 2;
	
	sprite.offset.x *= SpriteManager.PXRATIO;
	sprite.offset.y *= SpriteManager.PXRATIO;
	sprite.offset.y -= spriteManager.guiTOP;
	sprite.offset.x -= spriteManager.guiRIGHT;
	sprite.SetSizeXY((sizeW) / 32,  (sizeH) / 32);
}


public virtual	 void	 InitResources()
{
	wt = Screen.width;
	ht = Screen.height;
	// Example: a 960x600 screen gives sdp 0.5, so wt and ht become 480 and 300 virtual units.
	sdp = targetWidth / wt;
	currentW = (int)wt;
	currentH = (int)ht;
	ht *= sdp;
	wt *= sdp;
	effectSprite = makeSprite(0, 0, 256, 256, 0, 0);
	effectCol = new Color[5];
	effectCol[0] = new Color(0.2f, 1.0f, 0.2f, 0.8f);
	effectCol[1] = new Color(1.0f, 0.6f, 0.3f, 0.8f);
	effectCol[2] = new Color(0.3f, 0.45f, 1.0f, 0.8f);
	effectCol[3] = new Color(1.0f, 1.0f, 1.0f, 0f);
	effectSprite.SetColor(effectCol[0]);
	curEffectCol = 0;
	
	// wt / sdp recovers the real screen size, so the effect covers the whole screen.
	SetSpriteOffset(effectSprite, 0, 0, wt / sdp, ht / sdp);
	HideSprite(effectSprite);
	curEffect = -1;
	effectColor = 0.4f;
	effectCol[4] = new Color(1.0f, 1.0f, 1.0f, 1f);
	fadeSprite = makeSprite(0, 0, 4, 4, 130, 384);
	SetSpriteOffset(fadeSprite, 0, 0, wt / sdp, ht / sdp);
	curFade = 0;
	
	// Centres the 256x64 banner in virtual units.
	goalRect = makeSprite((wt / 2) - 128, (ht / 2) - 32, 256, 64, 0, 0);
	HideSprite(goalRect);
	curGoal = -1;
	simplect = 0;
	alpha = 1;
}


/// <summary>
/// Coroutine that waits a frame between killing, destroying and replacing the manager; sprites made
/// earlier came from the old manager, and InitResources builds new ones.
/// </summary>
public virtual	 IEnumerator	 Clean()
{
	spriteManager.Kill();
	yield return null;
	Object.Destroy(spriteManager);
	yield return null;
	spriteManager = gameObject.AddComponent(typeof(SpriteManager)) as SpriteManager;
	spriteManager.setMaterial(matl);
	yield break;
}


public virtual	 void	 LateUpdate()
{
	if (GameDefine.IsPaused)
		return;
	
	if (!GAME.isUnityInit)
		return;

	bool render = false;
	
	/*	screen fade	*/
	if (alpha > 0 && fadeSprite != null)
	{
		render = true;
		
		if (curFade == -1)
		{
			// A finished fade hid this sprite, so its UVs are restored before a new fade draws it.
			fadeSprite.RePositionUVs(spriteManager.PixelCoordToUVCoord(130, 384), spriteManager.PixelSpaceToUVSpace(4, 4));	
			spriteManager.UpdateUV(fadeSprite);
			curFade = 0;
		}
	
		// With fadeSpeed 0.3 and fadeDir -1, a full fade from 1 to 0 takes about 3.3 seconds.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		
		effectCol[4].a = alpha;
			
		effectSprite.SetColor(effectCol[4]);
		fadeSprite.SetColor(effectCol[4]);
			
		if (alpha <= 0)
		{
			HideSprite(fadeSprite);	
			curFade = -1;
			// Clearing the cached colour index makes the effect colour be set again, since the
			// fade overwrote it.
			curEffectCol = -1;
		}
	}
	
	if (GAME.status == GameDefine.STATUS_COMMENDATION)
	{
		if (curGoal != -1)
		{
			HideSprite(goalRect);	
			curGoal = -1;
		}
	}
	else
	{
		if (GAME.showBigAir || GAME.showNitroEffect || GAME.showTurboEffect)
		{
			render = true;
			
			int i = 0;
			// Big air wins over nitro, which wins over turbo, choosing colour 0, 1 or 2.
			int j = GAME.showBigAir ? 0 : (GAME.showNitroEffect ? 1 : 2);
			
			// Switches the frame every two updates: counts 0 and 1 show region 0, counts 2 and 3
			// region 1.
			if ((simplect % 4) >= 2)	i++;
			
			if (curEffectCol != j)
			{
				effectSprite.SetColor(effectCol[j]);
				curEffectCol = j;
			}
			
			SetEffect(i);
		}
		else if (GAME.showFogEffect)
		{
			render = true;
			
			effectColor += effectAlphaAdd;
			
			// Alpha bounces between about 0.4 and 1 in 0.01 steps.
			if (effectColor > 1)	effectAlphaAdd = -0.01f;
			else if (effectColor < 0.4f)	effectAlphaAdd = 0.01f;
			
			curEffectCol = 3;
			
			effectCol[curEffectCol].a = effectColor;
			
			effectSprite.SetColor(effectCol[curEffectCol]);
			
			SetFog(2);
		}
		else if (curEffect != -1)
		{
			effectColor = 0.4f;
			effectAlphaAdd = 0.01f;
			HideSprite(effectSprite);
			curEffect = -1;
		}
		
		if (GAME.mode != GameDefine.MODE_SLALOM && GAME.mode != GameDefine.MODE_BOSSBATTLE)
		{
			// Outside slalom and boss battle, row 0 is shown while the user's checkpoint goal flag
			// is set; in those modes result + 1 picks the row.
			if (GAME.cp_goal[GAME.user])
			{
				SetGoal(0);
				render = true;
			}
			else if (curGoal != -1)
			{
				HideSprite(goalRect);
				curGoal = -1;	
			}
		}		
		else if (GAME.result >= 0)
		{
			SetGoal(GAME.result + 1);
			render = true;
		}
		else if (curGoal != -1)
		{
			HideSprite(goalRect);
			curGoal = -1;	
		}
		
		if (render != isMeshRender)
		{
			isMeshRender = render;
			spriteManager.setMeshRenderState(isMeshRender);
		}
	
		simplect++;
	}
}


void	 SetGoal(int i)
{
	if (curGoal == i)	return;
	
	curGoal = i;
	
	// Row i is read at vertical pixel 256 + (i + 1) * 64, e.g. row 0 at 320.
	goalRect.RePositionUVs(spriteManager.PixelCoordToUVCoord(256, 256 + (i * 64) + (64)), spriteManager.PixelSpaceToUVSpace(256, 64));
	spriteManager.UpdateUV(goalRect);
}


void	 SetEffect(int i)
{
	if (curEffect == i)	return;
	
	curEffect = i;
	
	effectSprite.RePositionUVs(spriteManager.PixelCoordToUVCoord(i * 256, 256), spriteManager.PixelSpaceToUVSpace(256, 256));
	spriteManager.UpdateUV(effectSprite);
}


/// <summary>
/// Uses index 2 so that going back to SetEffect's 0 or 1 re-points the UVs; the fog region itself
/// is fixed.
/// </summary>
void	 SetFog(int i)
{
	if (curEffect == i)	return;
	
	curEffect = i;
	
	effectSprite.RePositionUVs(spriteManager.PixelCoordToUVCoord(0, 512), spriteManager.PixelSpaceToUVSpace(256, 256));
	spriteManager.UpdateUV(effectSprite);
}


void	 HideSprite(Sprite sp)
{
	// Hides by pointing the sprite at a single pixel instead of removing it.
	sp.RePositionUVs(spriteManager.PixelCoordToUVCoord(128, 128), spriteManager.PixelSpaceToUVSpace(1, 1));
	spriteManager.UpdateUV(sp);
}


public virtual	 void	 Main()
{
}


}
