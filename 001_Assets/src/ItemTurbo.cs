/*
 * Turbo effect that follows a running player. Awake caches the level's GameDefine, registers with
 * ItemIFace and collects the renderers under the "turbocenter" child. Init must come before Run:
 * it binds the character, boosts speed unless already in RUNSTAR, and loads the per-level lifetime
 * table. Each Run calls updatepos to move, spin and pulse the effect, then calls Kill when age
 * reaches the lifetime or the character leaves its turbo running state.
 */
using UnityEngine;

[System.Serializable]
public class ItemTurbo : MonoBehaviour
{
    /// <summary>
    /// Null until Init; Run dereferences it without a check.
    /// </summary>
    private PlayerControl turbo_char;
    private int level;
    private float age;
    private int turbo_char_no = -1;
    /// <summary>
    /// Lifetimes in seconds, indexed by level and compared against age.
    /// </summary>
    private float[] item_data;
    private GameObject gameLevel;
    private GameDefine GAME;

    public bool isEnabled;
    public ItemIFace itemIF;

    /// <summary>
    /// zscaler and trans bounce between bounds by their step each updatepos, overshooting by one
    /// step before reversing.
    /// </summary>
    public float zscaler = 1;
    public float zscaleadd = 0.25f;
    public float trans = 0.8f;
    public float transadd = 0.08f;
    public GameObject rootChild;
    public float zrot = 0;
    public float zrotadd = 40;
    private Transform mTf;
    private Component[] renderers;

    public virtual void Awake()
    {
        gameLevel = GameObject.Find("level");
        GAME = gameLevel.GetComponent("GameDefine") as GameDefine;
        
        itemIF = gameObject.GetComponent("ItemIFace") as ItemIFace;
        itemIF.itype = GameDefine.ITEM_TURBO;
        itemIF.itemTurbo = this;
        // Requires a child named "turbocenter"; if it is absent, reading gameObject from the null
        // Find result throws.
        rootChild = transform.Find("turbocenter").gameObject;
        renderers = rootChild.GetComponentsInChildren(typeof(Renderer)) as Component[];
        mTf = transform;
    }

    public virtual void domove()
    {

    }

    public virtual PlayerControl getChar()
    {
        return turbo_char;
    }

    public virtual void exec()
    {

    }

    public virtual void updatepos()
    {
        age += Time.deltaTime;
        if (turbo_char != null)
        {
            Vector3 dir_pad = turbo_char.getPadDir(2);
            float scale = turbo_char.getActScale();
            // Horizontal pad input is scaled and clamped to [-1,1], then shifts the effect up to
            // 5.3 units sideways; e.g. x 0.5 times scale 3 gives 1.5, clamped to 1, so 5.3 units
            // right.
            float padcsr = (dir_pad.x * scale);
            if (padcsr > 1) padcsr = 1;
            if (padcsr < -1) padcsr = -1;
            mTf.position = turbo_char.transform.position - turbo_char.transform.up * 0.5f + turbo_char.transform.right * (padcsr * 5.3f);
            mTf.rotation = turbo_char.transform.rotation;
            zrot += zrotadd;
            // zrot grows by 40 per call without bound; the modulo keeps the applied angle in
            // [0,360).
            rootChild.transform.localRotation = Quaternion.Euler(0, 0, zrot % 360);
            mTf.Rotate(mTf.forward * 3);

            // z focus
            zscaler += zscaleadd;
            // Starting at 1 with +0.25 the scale reaches 1.25, then reverses down to 0.25, so it
            // swings between 0.25 and 1.25.
            if (zscaler > 1) zscaleadd = -zscaleadd;
            if (zscaler < 0.3f) zscaleadd = -zscaleadd;
            Vector3 localScale = mTf.localScale;
            localScale.z = zscaler;
            mTf.localScale = localScale;
            //alpha focus
            trans += transadd;
            if (trans > 1) transadd = -transadd;
            if (trans < 0.35f) transadd = -transadd;
            SetTrans(trans);
        }
    }

    public virtual void Kill()
    {
        // Clears the shared showTurboEffect flag only when the owner is the local user, or when
        // there is no owner.
        if (turbo_char)
        {
            turbo_char.TurboItemEffect(false);
            if (turbo_char.getControlNo() == GAME.user) GAME.showTurboEffect = false;
        }
        else GAME.showTurboEffect = false;
        itemIF.Kill();
        isEnabled = false;
    }

    public virtual void SetTrans(float _a)
    {
        foreach (Component comp in renderers)
        {
            Renderer mr = comp as Renderer;
            // Skips materials without a _Color property, so setting color cannot fail on them.
            if (mr.material && mr.material.HasProperty("_Color"))
            {
                Color cl = mr.material.color;
                cl.a = _a;
                mr.material.color = cl;
            }
        }
    }

    public virtual void Run()
    {
        updatepos();
        // Lifetime expiry.
        if (age >= item_data[level]) Kill();
        else
        {
            PlayerDataClass.Status2 stat_2 = turbo_char.getcstatus2();
            PlayerDataClass.Status csta = turbo_char.getcstatus();
            // The turbo survives only while status2 is one of these three and the main status is
            // RUNSTAR with the turbo flag set; any other combination ends it.
            if ((stat_2 == PlayerDataClass.Status2.STAT2_MAIN_RUN)
                || (stat_2 == PlayerDataClass.Status2.SIT_SLIDE)
                || (stat_2 == PlayerDataClass.Status2.LANDING))
            {
                if (csta == PlayerDataClass.Status.STATMAIN_RUNSTAR && turbo_char.getFlag_turbo())
                {
                    return;
                }
            }
            Kill();
        }
    }

    public virtual void Init(PlayerControl _char, int _level)
    {
        itemIF.control_no = _char.getControlNo();
        level = _level;
        age = 0;
        isEnabled = true;
        itemIF.isDestroy = false;
        turbo_char = _char;

        // A character already in RUNSTAR keeps its speed; otherwise it is pushed into running with
        // 100 added along its direction.
        if (turbo_char.getcstatus() != PlayerDataClass.Status.STATMAIN_RUNSTAR)
        {
            turbo_char.setStatus2(PlayerDataClass.Status2.STAT2_MAIN_RUN);
            turbo_char.setSpeed(turbo_char.getDir() * (turbo_char.getSpeed().magnitude + FtoFX32(100)));
        }

        turbo_char.TurboItemEffect(true);
        if (itemIF.control_no == GAME.user) GAME.ShowHelp(1);

        item_data = ItemDataClass._pitem_data[GameDefine.ITEM_TURBO];
    }

    /// <summary>
    /// Returns the input unchanged.
    /// </summary>
    public virtual float FtoFX32(float _f)
    {
        return _f;
    }
}
