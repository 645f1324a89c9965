/*
 * Wall item dropped behind a player or boss, run as a state machine in stat. Init or BossInit lays
 * out a drop from 10 units above the dropper to 7 units behind it and 10 below, and sets stat 0.
 * In stat 0 Run advances the appear timer while domove blends position and scale along a hopping
 * arc, then Run snaps to the end and switches to stat 1. OnTriggerEnter reacts only in stat 1,
 * moving to stat 2 when a player or shot touches the wall. From stat 2 the wall falls to stat 3,
 * where domove drops alpha to 0 and Run then calls Kill.
 */
using UnityEngine;

[System.Serializable]
public class ItemWall : MonoBehaviour {

    /// <summary>
    /// Set only by a player collision; read in stat 2.
    /// </summary>
    public PlayerControl target_char;
    public Vector3[] coli_vert;
    public Vector3 start_pos;
    public Vector3 start_scale;
    public Vector3 end_pos;
    public Vector3 end_scale;
    /// <summary>
    /// appear_time counts up from 0 to appear_time_max (0.5 seconds) during stat 0.
    /// </summary>
    public float appear_time;
    public float appear_time_max;

    float age = 0.0f;
    /// <summary>
    /// 0 appearing, 1 idle, 2 hit, 3 fading out.
    /// </summary>
    public int stat;
    public float alpha = 1;

    public int level;
    public Vector3 dir;
    public Quaternion rotatn;
		
   		GameDefine GAME;
    GameObject gameLevel;
    public ItemIFace itemIF;
    /// <summary>
    /// Counts domove calls so the idle blink steps once every 9 calls.
    /// </summary>
    private float frmct;
    Transform mTf;
	Component[] renderers;
	
    public virtual PlayerControl getChar()
    {
        return target_char;
    }

    public virtual void Awake()
    {
        gameLevel = GameObject.Find("level");
        GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
        itemIF = gameObject.GetComponent("ItemIFace") as ItemIFace;
        itemIF.itype = GameDefine.ITEM_WALL;
        itemIF.itemWall = this;
        mTf = transform;
        // Defaults for a wall placed without a dropper; Init and BossInit overwrite position and
        // direction when given one.
        dir = mTf.forward;
        rotatn = mTf.rotation;
        start_scale.x = 0.5f;
        start_scale.y = 0.5f;
        start_scale.z = 0.5f;
        end_scale.x = 1.0f;
        end_scale.y = 1.5f;
        end_scale.z = 1.0f;
        start_pos = mTf.position;
        start_pos.y = start_pos.y + 1.0f;
        end_pos = mTf.position;
        renderers = gameObject.GetComponentsInChildren(typeof(Renderer)) as Component[];
    }

    public virtual void Kill()
    {
        itemIF.Kill();
    }

    /// <summary>
    /// Same layout as Init, taken from a boss instead of a player.
    /// </summary>
    public virtual void BossInit(BossCtrl _boss, int _level)
    {
        itemIF.isDestroy = false;
        level = _level;
        appear_time = 0;
        appear_time_max = 0.5f;
        // With no boss the drop is skipped and the wall stays idle at its Awake position.
        if (_boss != null)
        {
            start_pos = _boss.getPos();
            start_pos.y = start_pos.y + 10.0f;
            end_pos = _boss.getPos() - _boss.getActDir() * 7.0f;
            end_pos.y = end_pos.y - 10.0f;
            dir = _boss.getDir();
            rotatn = _boss.getRotation();
            mTf.position = start_pos;
            stat = 0;
        }
        else
        {
            stat = 1;
        }
        frmct = 0;
    }

    public virtual void Init(PlayerControl _char, int _level)
    {
        itemIF.isDestroy = false;
        level = _level;
        appear_time = 0;
        appear_time_max = 0.5f;
        if (_char != null)
        {
            start_pos = _char.getPos();
            start_pos.y = start_pos.y + 10.0f;
            // Ends 7 units behind along the action direction and 10 units lower.
            end_pos = _char.getPos() - _char.getActDir() * 7.0f;
            end_pos.y = end_pos.y - 10.0f;
            dir = _char.getDir();
            rotatn = _char.getRotation();
            mTf.position = start_pos;
            stat = 0;
        }
        else
        {
            stat = 1;
        }
        frmct = 0;
    }

    public virtual void domove()
    {

        switch (stat)
        {
            case 0:
                // add_rate runs 0 to 1 over the appear time and blends scale and position linearly
                // from start to end.
                float add_rate = appear_time / appear_time_max;
                mTf.localScale = end_scale * add_rate + start_scale * (1.0f - add_rate);
                mTf.position = end_pos * add_rate + start_pos * (1.0f - add_rate);
                // Adds a hop of sin(pi*t)*15; e.g. t=0.5 lifts 15 units, while t=0 and t=1 add
                // nothing, so the ends match the blend.
                float py = mTf.position.y + Mathf.Sin(add_rate * 3.1415925f) * 15.0f;
                Vector3 VA = mTf.position;
                VA.y = py;
                mTf.position = VA;
                mTf.rotation = rotatn;
                alpha = 1;
                break;
            case 1:
                // Non-normal walls blink: every 9th call adds 0.05, and passing 1 wraps to 0, so
                // starting from 1 the first step drops straight to 0.
                if ((level != GameDefine.ITEMLVL_NORMAL) && (frmct % 9 == 0))
                {
                    alpha += 0.05f;

                    if (alpha > 1.0f)
                    {
                        alpha = 0;
                    }
                }
                break;
            case 2:
                alpha = 1;
                break;
            case 3:

                // From 1 this gives 0.5 then exactly 0; a negative value is clamped to 0 on the
                // next call, which Run's exact test needs.
                alpha = (alpha > 0) ? alpha - 0.5f : 0;
                break;
            default:
                break;
        }
        frmct = frmct + 1;

    }

    public virtual void SetTrans(float _a)
    {
        foreach (Component comp in renderers)
        {
            Renderer mr = comp as Renderer;
            Color cl = mr.material.color;
            cl.a = _a;
            mr.material.color = cl;
        }
    }

    public virtual void Run()
    {
        switch (stat)
        {
            case 0:
                appear_time += Time.deltaTime;
                // Snaps to the exact end state so any overshoot of the timer leaves no gap.
                if (appear_time >= appear_time_max)
                {
                    mTf.position = end_pos;
                    mTf.localScale = end_scale;
                    stat = 1;
                }
                break;
            case 1:
                age += Time.deltaTime;
                break;
            case 2:
                if (target_char != null)
                {
                    // The wall holds in stat 2 while the struck player is still in the OTA and
                    // RUNSTAR state, then starts fading.
                    if (target_char.getcstatus2() == PlayerDataClass.Status2.STAT2_PLAYER_OTA && target_char.getcstatus() == PlayerDataClass.Status.STATMAIN_RUNSTAR) return;
                    stat = 3;
                }
                else
                    stat = 3;
                if (alpha == 0) Kill();
                break;
            case 3:
                if (alpha == 0) Kill();
                break;
            default:
                break;
        }

    }

    public virtual void OnTriggerEnter(Collider col)
    {
        // Only an idle wall reacts; appearing, hit and fading walls ignore triggers.
        if (stat != 1) return;
        GameObject csr = col.gameObject;
        if (csr)
        {
            PlayerControl pl_player = csr.GetComponent("PlayerControl") as PlayerControl;
            if (pl_player)
            {
                if (pl_player.getRandomHit() == true)
				{
                    target_char = pl_player;
                    stat = 2;
                    if (pl_player.getflag1000t() == false)
                    {
                        PlayerDataClass.Status2 cstat_2 = pl_player.getcstatus2();
                        PlayerDataClass.Status csta = pl_player.getcstatus();
                        // A player already in OTA with RUNSTAR is left alone so the hit is not
                        // applied twice.
                        if ((cstat_2 != PlayerDataClass.Status2.STAT2_PLAYER_OTA) ||
                                (csta != PlayerDataClass.Status.STATMAIN_RUNSTAR))
                        {
                            pl_player.reset_flag_all();
                            pl_player.setStatus2(PlayerDataClass.Status2.STAT2_PLAYER_OTA);
                            // Moves the player along the wall direction by distance minus 9; e.g.
                            // distance 12 moves 3 forward, distance 5 moves 4 backward.
                            pl_player.movePlayer(dir * (Mathf.Abs(Vector3.Distance(pl_player.getPos(), mTf.position)) - 9.0f));
                            pl_player.setDir(dir);
                            pl_player.setNorm(Vector3.up);
                            pl_player.setSpeed(Vector3.zero);
                            // The crash sound plays only for the local user.
                            if (pl_player.getControlNo() == GAME.user) GAME.PlaySound(GameDefine.SE_CRASH_OBJ, false, true);
                        }
                    }
                }
            }
            else
            {
                ShotCtrl pl_shot = csr.GetComponent("ShotCtrl") as ShotCtrl;
                if (pl_shot)
                {
                    // A shot also marks the wall hit, but is reflected only in exhibition mode.
                    stat = 2;
                    alpha = 1;
                    if (GAME.mode == GameDefine.MODE_EXHIBITION) pl_shot.ReflectShot(mTf.position, 10);
                }
            }
        }

    }
}
