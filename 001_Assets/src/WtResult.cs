/*
 * Draws a framed speech line at the bottom of the screen that slides up and fades in whenever a
 * new line is set. InitResource lays out the frame tiles in a 480-wide virtual space and calls
 * SetLine. SetLine loads the line texture and restarts the slide by setting moveUp. Update shrinks
 * moveUp each frame, and OnGUI offsets every rect by it while it is positive. Nothing is drawn
 * while no line texture is loaded.
 */
using System;
using UnityEngine;

[Serializable]
public class WtResult : MonoBehaviour
{
    public Rect borderPointRect;

    public Texture borderPointTex;

    public Rect[] borderRect;

    public Texture[] borderTex;

    public Rect lineRect;

    public Texture lineTex;

    public GameObject gameLevel;

    public GameDefine GAME;

    public float targetWidth;

    public float targetHt;

    public float sdp;

    public int currentH;

    public int currentW;

    public float moveUpDist;

    public float moveUp;

    public float m_ht1;

    public float m_ht2;

    public float m_ht3;

    public float m_htline;

    public WtResult()
    {
        targetWidth = 480f;
        targetHt = 300f;
        sdp = 1f;
    }

    public virtual Rect fixSize(float x, float y, float w, float h)
    {
        return new Rect(x / sdp, y / sdp, w / sdp, h / sdp);
    }

    public virtual void Awake()
    {
        gameLevel = GameObject.Find("level");
        GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
        InitResource();
    }

    public virtual void InitResource()
    {
        float screenH = default(float);
        float screenW = default(float);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            screenH = GameSystem.getIPW();
            screenW = GameSystem.getIPH();
        }
        else
        {
            screenH = Screen.height;
            screenW = Screen.width;
        }
        // sdp is virtual units per real pixel, and fixSize divides by it to turn virtual
        // coordinates back into pixels. A 960-pixel-wide screen gives sdp 0.5, so virtual x 240
        // becomes pixel 480.
        sdp = targetWidth / screenW;
        currentH = checked((int)screenH);
        currentW = checked((int)screenW);
        screenH *= sdp;
        screenW *= sdp;
        borderTex = new Texture[6];
        borderTex[0] = Resources.Load("img/wtresult/stm_w_ll") as Texture;
        borderTex[1] = Resources.Load("img/wtresult/stm_w_ul") as Texture;
        borderTex[2] = Resources.Load("img/wtresult/stm_w_lr") as Texture;
        borderTex[3] = Resources.Load("img/wtresult/stm_w_ur") as Texture;
        borderTex[4] = Resources.Load("img/wtresult/stm_w_b") as Texture;
        borderTex[5] = Resources.Load("img/wtresult/stm_w_t") as Texture;
        borderRect = new Rect[6];
        // Resting y values in pixels for the bottom tile row, the row above it and the point
        // marker; OnGUI adds moveUp to them during the slide.
        m_ht1 = (screenH - borderTex[0].height) / sdp;
        m_ht2 = (screenH - checked(borderTex[0].height * 2)) / sdp;
        borderPointTex = Resources.Load("img/wtresult/stm_w_point") as Texture;
        m_ht3 = (screenH - checked(borderTex[0].height * 2) - borderPointTex.height + 12) / sdp;
        // The slide distance is two tile heights, the full frame height, so the frame starts
        // entirely below the bottom edge.
        moveUpDist = (float)(borderTex[0].height * 2) / sdp;
        moveUp = 0f;
        // Every tile is sized by borderTex[0]. Even indices sit in the bottom row and odd ones in
        // the row above. Indices 0 and 1 are at the left edge, 2 and 3 at the right edge, and 4
        // and 5 stretch across the width between them.
        borderRect[0] = fixSize(0f, screenH - (float)borderTex[0].height, borderTex[0].width, borderTex[0].height);
        borderRect[1] = fixSize(0f, screenH - (float)(borderTex[0].height * 2), borderTex[0].width, borderTex[0].height);
        borderRect[2] = fixSize(screenW - (float)borderTex[0].width, screenH - (float)borderTex[0].height, borderTex[0].width, borderTex[0].height);
        borderRect[3] = fixSize(screenW - (float)borderTex[0].width, screenH - (float)(borderTex[0].height * 2), borderTex[0].width, borderTex[0].height);
        borderRect[4] = fixSize(borderTex[0].width, screenH - (float)borderTex[0].height, screenW - (float)(borderTex[0].width * 2), borderTex[4].height);
        borderRect[5] = checked(fixSize(borderTex[0].width, screenH - (float)(borderTex[0].height * 2), screenW - (float)(borderTex[0].width * 2), borderTex[5].height));
        // The point marker sits 40 virtual units from the left, and its lower 12 units overlap the
        // top of the frame.
        borderPointRect = fixSize(40f, screenH - (float)(borderTex[0].height * 2) - borderPointTex.height + 12, borderPointTex.width, borderPointTex.height);
        SetLine(0, 1);
    }

    public virtual void SetLine(int chr, int msg)
    {
        // A msg of -1 clears the line, which also hides the frame, since OnGUI draws only when a
        // line texture is loaded.
        if (msg == -1)
        {
            lineTex = null;
            return;
        }
        // Numbers below 10 get a leading zero, so chr 3 and msg 7 load .../serifu/c3_07_cp for the
        // current language.
        string text = string.Empty + msg;
        if (msg < 10)
        {
            text = "0" + text;
        }
        lineTex = Resources.Load("img/lang/" + GameDefine._LANG + "/serifu/c" + chr + "_" + text + "_cp") as Texture;
        if ((bool)lineTex)
        {
            // The line's top edge rests 9 virtual units above the frame's top.
            lineRect = fixSize(0f, (float)currentH * sdp - checked(borderTex[0].height * 2) - 9, lineTex.width, lineTex.height);
            m_htline = (float)currentH * sdp - checked(borderTex[0].height * 2) - 9;
            m_htline /= sdp;
        }
        // The slide restarts even when the texture failed to load.
        moveUp = moveUpDist;
    }

    public virtual void Update()
    {
        if (!(moveUp <= 0f))
        {
            // At 3 pixels per frame, a 60-pixel slide takes 20 frames.
            moveUp -= 3f;
            if (!(moveUp >= 0f))
            {
                moveUp = 0f;
            }
        }
    }

    public virtual void OnGUI()
    {
        if ((bool)lineTex)
        {
            for (int i = 0; i < 6; i = checked(i + 1))
            {
                // Rects are moved only while moveUp is positive; once it reaches 0 they keep the y
                // set on the last sliding frame.
                if (!(moveUp <= 0f))
                {
                    if (i % 2 == 0)
                    {
                        borderRect[i].y = m_ht1 + moveUp;
                    }
                    else
                    {
                        borderRect[i].y = m_ht2 + moveUp;
                    }
                }
                GUI.DrawTexture(borderRect[i], borderTex[i]);
            }
            if (!(moveUp <= 0f))
            {
                borderPointRect.y = m_ht3 + moveUp;
            }
            GUI.DrawTexture(borderPointRect, borderPointTex);
            if (!(moveUp <= 0f))
            {
                lineRect.y = m_htline + moveUp;
                Color fadeColor = GUI.color;
                // Line alpha grows from 0 to 1 over the slide and is 0.5 when moveUp is half of
                // moveUpDist. It is set back to 1 after drawing so later GUI is not faded.
                fadeColor.a = (moveUpDist - moveUp) / moveUpDist;
                GUI.color = fadeColor;
            }
            GUI.DrawTexture(lineRect, lineTex);
            if (!(moveUp <= 0f))
            {
                Color restoreColor = GUI.color;
                restoreColor.a = 1f;
                GUI.color = restoreColor;
            }
        }
    }
}
