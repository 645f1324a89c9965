/*
 * A moving shot fired by one player. It steers toward a target or along an AI route, falls under
 * gravity, tracks the ground and applies hit effects to players or a boss. init resets all
 * per-shot state from the owner player and a per-type row of ShotDataClass._shot_data. exec runs
 * the status2 state machine (appear → move → hit → vanish) and stores the frame time that
 * calc_pos_normal later reads. move does targeting, route steering, integration, ground raycast
 * and visual spin. The trigger callbacks and ReflectShot react to contacts. speed, act_dir, dir
 * and target_char are shared across all of these, and a targeted player's shot-target flag must be
 * released whenever target_char is dropped.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ShotCtrl : MonoBehaviour
{
    /// <summary>
    /// Move types index the per-move-type arrays of the shot data (coli_size, scale, acceleration,
    /// max_speed, homing values, age).
    /// </summary>
    public static int MOVE_TYPE_NORMAL = 0;
    public static int MOVE_TYPE_BAZOOKA = 1;
    public static int MOVE_TYPE_RIFLE = 2;
    /// <summary>
    /// Shot types; init reduces shot_type with % 8 to choose the shot data row, and move and
    /// OnTriggerEnter switch on the same numbers as literals.
    /// </summary>
    public static int SHOT_TYPE_LB = 0;
    public static int SHOT_TYPE_FB = 1;
    public static int SHOT_TYPE_IN = 2;
    public static int SHOT_TYPE_SW = 3;
    public static int SHOT_TYPE_SH = 4;
    public static int SHOT_TYPE_MI = 5;
    public static int SHOT_TYPE_PN = 6;
    public static int SHOT_TYPE_SB = 7;
    public static int SHOT_TYPE_HIT = 8;
    /// <summary>
    /// Values of status2; exec switches on the literals 0 to 3, which match these in order.
    /// </summary>
    public static int SHOT_STATUS2_APPEAR = 0;
    public static int SHOT_STATUS2_MOVE = 1;
    public static int SHOT_STATUS2_HIT = 2;
    public static int SHOT_STATUS2_VANISH = 3;
    private PlayerDataClass.Status pstatus;
    private Vector3 turn_dir;
    private Vector3 act_dir;
    private float act_scale;
    private float coli_size;
    private bool fshot_reflect;
    private bool fshot_target;
    private Vector3 dir;
    private Vector3 norm;
    private Coordinate coord;
    private Vector3 foot_norm;
    private float foot_pos;
    /// <summary>
    /// Ground hit point from the previous raycast; a zero vector is read as "no previous sample" by
    /// field_coli.
    /// </summary>
    private Vector3 foot_coord;
    private Vector3 t__v;
    /// <summary>
    /// Pitch in degrees applied to projectile-type shots, derived from the slope between two
    /// successive ground hits.
    /// </summary>
    private float footNormalTrue;
    private float currentBarrelAngle;
    private bool isProjectile;

    public int owner_id;
    /// <summary>
    /// Player this shot homes on; while set, that player's shot-target flag is true so
    /// search_target in other shots skips it.
    /// </summary>
    public PlayerControl target_char;

    public int shot_type;
    public int move_type;
    public int status2;
    public int pstatus2;
    /// <summary>
    /// Two entries: [0] is the velocity after the latest integration, [1] the value copied at the
    /// start of move and read by calc_pos_normal as the previous velocity.
    /// </summary>
    public Vector3[] speed;
    public float age = (float)0;
    public int hit_type;
    /// <summary>
    /// Fixed height above ground that exec snaps the shot to; jump_scale is this plus 5 and is the
    /// height above which gravity applies.
    /// </summary>
    public float correct_y = (float)0;
    public float jump_scale = (float)0;
    public float homing_time = (float)0;
    public int level;
    private ShotDataClass.ShotData shot_data;
    private int hit_char;
    private float clip_y;
    private float clip_length;
    /// <summary>
    /// Duration handed to the ShotHit effect when exec handles a player hit; collision code
    /// overwrites it per hit type.
    /// </summary>
    private float hit_set_time = (float)4;
    private PlayerDataClass.Status2 hit_set_stat;
    public Transform sTf;
    private GameObject hit_prefab;
    public GameObject reflect_prefab;
    /// <summary>
    /// Index of the next point on the AI route for this field, advanced by aishot_exec as points
    /// are reached.
    /// </summary>
    private int next_position;
    private int _field_no;
    private Vector3 _pos;
    private ShotDataClass shotData;
    private BossCtrl boss;
    private PlayerControl[] _player;
    private GameDefine GAME;
    private GameObject gameLevel;
    private float zrot;
    private float ELAPSED_TIME;
    private bool _hitting;
    private Transform rootChild;
    private int frameT;
    private bool isBossKiller;
    /// <summary>
    /// Collider radius and x scale captured in Awake, so the bazooka enlargement in init is
    /// computed from them and does not compound over repeated init calls.
    /// </summary>
    private float orig_rad = (float)1;
    private float orig_scale = (float)1;
    /// <summary>
    /// One entry per control number; set when that player dodges this shot, and checked by
    /// search_target and OnTriggerEnter to ignore that player until a reflection clears the list.
    /// </summary>
    private bool[] _avoidp;
    private GameObject _cam;
    private bool isBossB = (bool)false;
    /// <summary>
    /// Set to 1 by triggerBossBattle and consumed (reset to 0) by exec in the hit state.
    /// </summary>
    private int hit_boss;
    private bool player_init;

    /// <summary>
    /// Caches scene lookups and prefab values that init and move rely on, so it must have run
    /// before init.
    /// </summary>
    public virtual void Awake()
    {
        gameLevel = GameObject.Find("level");
        GAME = gameLevel.GetComponent<GameDefine>() as GameDefine;
        _cam = GameObject.Find("Main Camera");
        sTf = transform;
        {
            // Walks the transform's children but breaks after the first, so rootChild is the first
            // child; move spins that child for most shot types.
            System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);
            while (enumerator.MoveNext())
            {
                object child = enumerator.Current;
                rootChild = child as Transform;
                UnityRuntimeServices.Update(enumerator, child);
                break;
            }
        }
        SphereCollider sphere = GetComponent(typeof(SphereCollider)) as SphereCollider;
        orig_rad = sphere.radius;
        orig_scale = sTf.localScale.x;
        _avoidp = new bool[4];
        _avoidp[0] = _avoidp[1] = _avoidp[2] = _avoidp[3] = (bool)false;
        player_init = (bool)false;
        isBossKiller = (bool)false;
        speed = new Vector3[2];
    }

    /// <summary>
    /// Drops the cached player array so the next init copies GAME._player again.
    /// </summary>
    public virtual void deinit()
    {
        _player = null;
        player_init = (bool)false;
        target_char = null;
    }

    /// <summary>
    /// Prepares the shot for a new flight: _char_id becomes shot_type, _owner_char indexes the
    /// player array, hitpf is the effect object activated on a hit, npos is the starting AI route
    /// index, and isBB marks a boss battle shot. level must already hold the wanted value because
    /// it indexes the shot data.
    /// </summary>
    public virtual void init(int _char_id, int _move_type, int _owner_char, int _hit_type, GameObject hitpf, int npos, bool isBB)
    {
        isBossB = (bool)isBB;
        hit_type = _hit_type;
        shot_type = _char_id;
        move_type = _move_type;
        owner_id = _owner_char;
        hit_prefab = hitpf;
        // In a boss battle every shot moves as normal, and type 0 is turned into the SB type that
        // also steers straight at the boss in calc_pos_normal.
        if (isBB)
        {
            if (_char_id == 0)
            {
                shot_type = SHOT_TYPE_SB;
                hit_type = SHOT_TYPE_SB;
                isBossKiller = (bool)true;
            }
            move_type = GameDefine.MOVE_TYPE_NORMAL;
            GameObject bossObj = GAME.bossObj;
            if ((bool)bossObj) boss = bossObj.GetComponent(typeof(BossCtrl)) as BossCtrl;
        }
        // The player array is copied from GAME once and kept until deinit.
        if (!player_init)
        {
            _player = new PlayerControl[GameDefine.PLAYER_COUNT];
            for (int i = 0; i < GameDefine.PLAYER_COUNT; i++) _player[i] = GAME._player[i];
            player_init = (bool)true;
        }
        _field_no = GAME.getFieldNo();
        // Releases the previous target's flag first, otherwise that player would stay marked and
        // no shot could home on it.
        if ((bool)target_char) target_char.setflag_shot_target((bool)false);
        target_char = null;
        next_position = npos;
        frameT = 0;
        _avoidp[0] = _avoidp[1] = _avoidp[2] = _avoidp[3] = (bool)false;
        // Stays at this maximum until field_coli gets a ground hit and replaces it.
        foot_pos = GameDefine.FX32_MAX;
        norm = new Vector3((float)0, (float)1, (float)0);
        coord = new Coordinate();
        coord.init(null, (bool)false);
        _hitting = (bool)false;
        act_scale = (float)0;
        // Row is shot_type % 8, column is level; SB (7) has its own row.
        shot_data = ShotDataClass._shot_data[(int)(shot_type % 8)][(int)level];
        coli_size = shot_data.coli_size[(int)move_type];
        clip_y = 400f;
        clip_length = 1.2e+3f;
        age = (float)0;
        // Example: a move type whose scale is twice the normal one gives 2 × 12 = 24; with equal
        // scales it is 12 and jump_scale 17. In a boss battle any value below 20 becomes 25,
        // giving jump_scale 30.
        correct_y = shot_data.scale[(int)move_type] / shot_data.scale[(int)MOVE_TYPE_NORMAL] * 12f;
        if (isBB && !(correct_y >= (float)20)) correct_y = (float)25;
        jump_scale = correct_y + 5f;
        status2 = SHOT_STATUS2_APPEAR;
        pstatus2 = SHOT_STATUS2_APPEAR;
        target_char = null;
        hit_char = -1;
        fshot_reflect = (bool)false;
        homing_time = (float)0;
        PlayerControl owner_pc = _player[(int)_owner_char];
        dir = owner_pc.getDir();
        act_dir = dir;
        // Spawns ahead of the owner along its facing by actScale × 600 × deltaTime + 10; with act
        // scale 0.5 at 1/60 s that is 5 + 10 = 15 units.
        sTf.position = owner_pc.getPos() + dir * (owner_pc.getActScale() * 600f * Time.deltaTime + 10f);
        // Initial velocity follows the owner's movement direction, scaled by the shot's
        // acceleration; both entries match so the first move starts from the same value.
        speed[0] = owner_pc.getActDir() * shot_data.acceleration[(int)move_type];
        speed[1] = speed[0];
        // IN, FB, MI and PN count as projectiles: move aims them along dir and pitches them to the
        // slope, while other types face the camera.
        bool projectile = false;
        projectile = shot_type == SHOT_TYPE_IN;
        if (!projectile)
        {
            projectile = shot_type == SHOT_TYPE_FB;
        }
        if (!projectile)
        {
            projectile = shot_type == SHOT_TYPE_MI;
        }
        if (!projectile)
        {
            projectile = shot_type == SHOT_TYPE_PN;
        }
        isProjectile = (bool)projectile;
        // Bazooka shots get twice the captured collider radius and twice the captured scale on
        // every axis.
        if (MOVE_TYPE_BAZOOKA == move_type)
        {
            SphereCollider sphere = GetComponent(typeof(SphereCollider)) as SphereCollider;
            sphere.radius = orig_rad * (float)2;
            float scaledX = orig_scale * (float)2;
            Vector3 scaleX = sTf.localScale;
            scaleX.x = scaledX;
            sTf.localScale = scaleX;
            float scaledY = orig_scale * (float)2;
            Vector3 scaleY = sTf.localScale;
            scaleY.y = scaledY;
            sTf.localScale = scaleY;
            float scaledZ = orig_scale * (float)2;
            Vector3 scaleZ = sTf.localScale;
            scaleZ.z = scaledZ;
            sTf.localScale = scaleZ;
        }
    }

    /// <summary>
    /// Either validates the current target or picks a new one. Boss battle shots never home. An
    /// existing target is dropped when invisible or flagged 1000t. Rifle shots also drop it when it
    /// is on a cloud, skating with status2 in 6..45, or under pengies. Other shots drop it only
    /// when all three hold: on a cloud, skating, and status2 in 34..38.
    /// </summary>
    public virtual void search_target()
    {
        if (isBossB) return;
        float m = (float)0;
        float d = (float)999999999;
        float r = (float)0;
        int i = 0;
        PlayerDataClass.FootAttrib footAttrib = default(PlayerDataClass.FootAttrib);
        PlayerDataClass.Status2 s2 = default(PlayerDataClass.Status2);
        PlayerDataClass.Status stat = default(PlayerDataClass.Status);
        if ((bool)target_char)
        {
            if (target_char.getFlagInvisible() || target_char.getflag1000t())
            {
                target_char.setflag_shot_target((bool)false);
                target_char = null;
                return;
            }
            footAttrib = target_char.getFootAttb();
            s2 = target_char.getcstatus2();
            stat = target_char.getcstatus();
            if (move_type == MOVE_TYPE_RIFLE)
            {
                if (footAttrib == PlayerDataClass.FootAttrib.CLOUD || (((int)s2 > 5 && (int)s2 < 46) && stat == PlayerDataClass.Status.SKATE) || target_char.getFlagPengies())
                {
                    target_char.setflag_shot_target((bool)false);
                    target_char = null;
                }
            }
            else
            {
                if (footAttrib == PlayerDataClass.FootAttrib.CLOUD && ((int)s2 > 33 && (int)s2 < 39) && stat == PlayerDataClass.Status.SKATE)
                {
                    target_char.setflag_shot_target((bool)false);
                    target_char = null;
                }
            }
        }
        else
        {
            // Acquisition picks the nearest eligible player inside the homing radius and in front
            // of the shot's facing; d starts very large so the first candidate in range always
            // wins.
            r = shot_data.homing_radius[(int)move_type];
            PlayerControl hit = null;
            float dot = (float)0;
            Vector3 diff = default(Vector3);
            for (i = 0; i < GameDefine.PLAYER_COUNT; i++)
            {
                if (i == owner_id) continue;
                hit = _player[i];
                if (hit.getFlag_shot_target()) continue;
                if (_avoidp[(int)hit.getControlNo()]) continue;
                diff = hit.transform.position - sTf.position;
                // Cheap vertical filter before computing the full distance.
                if (!(Mathf.Abs(diff.y) <= r)) continue;
                m = diff.magnitude;
                dot = Vector3.Dot(diff, dir);
                // Skips a candidate that is not closer than the best so far, lies outside the
                // radius, or is level with or behind the facing (dot ≤ 0).
                if (!(d <= m || m > r || dot <= (float)0))
                {
                    footAttrib = hit.getFootAttb();
                    s2 = hit.getcstatus2();
                    stat = hit.getcstatus();
                    if (move_type == MOVE_TYPE_RIFLE)
                    {
                        if (!(hit.getFlagInvisible() || hit.getflag1000t() || hit.getFlagPengies() || footAttrib == PlayerDataClass.FootAttrib.CLOUD))
                        {
                            // Rifle rejects skating players with status2 in 6..45; non-skating
                            // players pass.
                            if ((int)s2 <= 5 || (int)s2 >= 46 || stat != PlayerDataClass.Status.SKATE)
                            {
                                d = m;
                                target_char = hit;
                            }
                        }
                    }
                    else
                    {
                        if (!(hit.getFlagInvisible() || hit.getflag1000t() || footAttrib == PlayerDataClass.FootAttrib.CLOUD))
                        {
                            // A player in OUYOU status is accepted only while no candidate has
                            // been chosen yet, because any accepted candidate sets d to a distance
                            // within r.
                            if (s2 != PlayerDataClass.Status2.OUYOU || !(d <= r))
                            {
                                // Non-rifle shots reject skating players with status2 in 34..38.
                                if ((int)s2 <= 33 || (int)s2 >= 39 || stat != PlayerDataClass.Status.SKATE)
                                {
                                    d = m;
                                    target_char = hit;
                                }
                            }
                        }
                    }
                }
            }
            // The flag keeps other shots from choosing the same player; the help and effect calls
            // notify the game, and the homing timer restarts so the first correction comes one
            // update interval later.
            if ((bool)target_char)
            {
                target_char.setflag_shot_target((bool)true);
                if (target_char.getControlNo() == GAME.user) GAME.ShowHelp((int)8);
                GAME.showExEffect(target_char.getControlNo());
                homing_time = (float)0;
            }
        }
    }

    /// <summary>
    /// One movement step. Targeting runs on every third call, starting with the first after init
    /// because frameT is reset there. Route steering only runs with no target. Integration uses the
    /// ground height from the previous raycast, since field_coli runs after calc_pos_normal.
    /// </summary>
    public virtual void move()
    {
        // Keeps the pre-step velocity in speed[1]; setspeed in aishot_exec writes both entries so
        // the steering survives into calc_pos_normal.
        speed[1] = speed[0];
        bool on2 = frameT % 3 == 0;
        if (on2) search_target();
        if (target_char == null) aishot_exec();
        calc_pos_normal();
        field_coli();
        if (on2)
        {
            if (isProjectile)
            {
                // Points the shot along dir, then pitches it about its local x axis by the slope
                // angle from field_coli.
                sTf.LookAt(sTf.position + dir);
                sTf.Rotate(Vector3.right * footNormalTrue);
            }
            else
            {
                sTf.rotation = _cam.transform.rotation;
            }
        }
        // Visual spin of the first child per shot type, added per call: type 4 turns about y by
        // 20, type 3 tumbles, types 5 and 6 do not spin, type 1 rolls z by 10, type 0 by 5, and
        // all others by 30.
        switch (shot_type)
        {
            case 4:
                {
                    zrot += 20;
                    rootChild.localRotation = Quaternion.Euler((float)0, zrot % 360, (float)0);
                    break;
                }

            case 3:
                {
                    zrot += 30;
                    // x turns at half the rate of z, with y fixed at 90.
                    rootChild.localRotation = Quaternion.Euler(zrot / 2 % 360, (float)90, zrot % 360);
                    break;
                }

            case 5:
            case 6:
                {
                    break;
                }

            case 1:
                {
                    zrot += 10;
                    float angleFb = zrot % 360;
                    Vector3 eulerFb = rootChild.localEulerAngles;
                    eulerFb.z = (float)angleFb;
                    rootChild.localEulerAngles = eulerFb;
                    break;
                }

            case 0:
                {
                    zrot += 5;
                    float angleLb = zrot % 360;
                    Vector3 eulerLb = rootChild.localEulerAngles;
                    eulerLb.z = (float)angleLb;
                    rootChild.localEulerAngles = eulerLb;
                    break;
                }

            default:
                {
                    zrot += 30;
                    float angle = zrot % 360;
                    Vector3 euler = rootChild.localEulerAngles;
                    euler.z = (float)angle;
                    rootChild.localEulerAngles = euler;
                    break;
                }
        }
        frameT++;
    }

    /// <summary>
    /// Casts straight down against the floor mask with no length limit; without a hit, foot_pos and
    /// foot_norm keep their last values.
    /// </summary>
    public virtual void field_coli()
    {
        RaycastHit hit = default(RaycastHit);
        if (Physics.Raycast(sTf.position, -Vector3.up, out hit, Mathf.Infinity, GAME.floor_mask_all))
        {
            foot_pos = hit.point.y;
            foot_norm.x = hit.normal.x;
            foot_norm.y = hit.normal.y;
            foot_norm.z = hit.normal.z;
            if (isProjectile)
            {
                // Slope pitch needs a previous sample. Two hits 100 or more apart reset it to 0,
                // and a horizontal move of 0.5 or less keeps the old pitch rather than dividing by
                // a tiny length.
                if (foot_coord != Vector3.zero)
                {
                    t__v.x = hit.point.x - foot_coord.x;
                    t__v.y = hit.point.y - foot_coord.y;
                    t__v.z = hit.point.z - foot_coord.z;
                    float magn = t__v.magnitude;
                    if (!(magn >= (float)100))
                    {
                        float xz = Mathf.Pow(t__v.x * t__v.x + t__v.z * t__v.z, 0.5f);
                        if (!(xz <= 0.5f))
                        {
                            float yDiff = t__v.y;
                            // Angle between (xz, yDiff) and the horizontal, always non-negative
                            // from acos; it is negated when the ground rises. Example: xz 10,
                            // yDiff 10 gives 45, stored as -45.
                            footNormalTrue = VEC_angle2d(xz, yDiff, (float)1, (float)0, (bool)true);
                            if (!(yDiff <= (float)0)) footNormalTrue = -footNormalTrue;
                        }
                    }
                    else
                    {
                        footNormalTrue = (float)0;
                    }
                }
                // Stored after the comparison so the next call measures against this hit.
                foot_coord.x = hit.point.x;
                foot_coord.y = hit.point.y;
                foot_coord.z = hit.point.z;
            }
        }
    }

    public virtual void calc_pos()
    {
        calc_pos_normal();
    }

    /// <summary>
    /// Integrates one step with gravity and a speed cap, applies homing or boss steering, moves the
    /// transform, then eases norm and dir. Example cap: max_speed 300 with no target gives as__2 =
    /// 330, so a speed of 165 yields act_scale 0.5.
    /// </summary>
    public virtual void calc_pos_normal()
    {
        t__v.x = (float)0;
        t__v.y = -1;
        t__v.z = (float)0;
        float gpy = foot_pos;
        // With a target the cap becomes 400 × 1.1 = 440, whatever the shot data says.
        float as__2 = (!(target_char == null) ? 400f : shot_data.max_speed[(int)move_type]) * 1.1f;
        // Above ground + jump_scale the previous velocity gains 500 units/s² downward, using the
        // frame time stored by exec; lower, the previous velocity is kept.
        if (!(sTf.position.y <= gpy + jump_scale))
        {
            speed[0] = speed[1] + t__v * (5e+2f * ELAPSED_TIME);
        }
        else
        {
            speed[0] = speed[1];
        }
        act_scale = speed[0].magnitude;
        act_scale /= as__2;
        if (!(sTf.position.y > gpy + jump_scale))
        {
            // Near the ground act_scale is clamped to [0,1] and values below 0.001 become 0, so
            // the rebuilt speed is capped at as__2 and tiny speeds stop. In the air it may exceed
            // 1.
            act_scale = act_scale <= (float)1 ? (act_scale >= 0.001f ? act_scale : 0) : (float)1;
        }
        act_dir = speed[0];
        act_dir.Normalize();
        if ((bool)target_char)
        {
            homing_time += ELAPSED_TIME;
            // Homing only corrects once per homing_update_time seconds. Example: a correct factor
            // of 0.5 moves act_dir halfway toward the target direction before renormalising.
            if (!(homing_time < shot_data.homing_update_time[(int)move_type]))
            {
                homing_time = 0;
                t__v = target_char.getPos() - sTf.position;
                t__v.Normalize();
                t__v -= act_dir;
                act_dir += t__v * shot_data.homing_correct_time[(int)move_type];
                act_dir.Normalize();
            }
        }
        else
        {
            // Boss killer shots in a boss battle add the full difference, so act_dir becomes
            // exactly the direction to the boss each step.
            if (isBossB && isBossKiller && (bool)boss)
            {
                t__v = boss.getPos() - sTf.position;
                t__v.Normalize();
                t__v -= act_dir;
                act_dir += t__v;
                act_dir.Normalize();
            }
        }
        // Velocity is rebuilt from the steered direction, so steering changes heading but keeps
        // the magnitude of act_scale × as__2.
        speed[0] = act_dir * act_scale * as__2;
        sTf.position = sTf.position + speed[0] * ELAPSED_TIME;
        // At or below ground + correct_y, norm copies the ground normal. Higher up, norm eases
        // toward the ground normal when close to it, otherwise toward straight up.
        if (!(sTf.position.y > gpy + correct_y))
        {
            norm.x = foot_norm.x;
            norm.y = foot_norm.y;
            norm.z = foot_norm.z;
        }
        else
        {
            // Threshold grows with downward speed. Example: act_dir.y -0.5 at act_scale 1 gives
            // 35, so a shot 20 above ground eases toward the ground normal by 0.2 per step; at 15
            // or less the threshold never applies.
            float dsmin = Mathf.Abs(act_dir.y) * act_scale * 70f;
            if (!((sTf.position.y - gpy >= dsmin) || dsmin <= (float)15))
            {
                t__v = foot_norm - norm;
                norm += t__v * 0.2f * act_scale;
                norm.Normalize();
            }
            else
            {
                t__v.x = -norm.x;
                t__v.y = (float)1 - norm.y;
                t__v.z = -norm.z;
                norm += t__v * 0.1f * act_scale;
                norm.Normalize();
            }
        }
        // dir follows the horizontal part of act_dir by 10% × act_scale per step, so a stopped
        // shot keeps its facing.
        t__v = act_dir;
        t__v.y = (float)0;
        t__v.Normalize();
        t__v -= dir;
        dir += t__v * 0.1f * act_scale;
        dir.Normalize();
        Debug.DrawLine(sTf.position, sTf.position + dir * (float)20, Color.green);
    }

    public virtual void calc_pos_bazooka()
    {
    }

    public virtual int getcstatus2()
    {
        return status2;
    }

    public virtual bool getflag_shot_reflect()
    {
        return (bool)false;
    }

    public virtual bool getflag_shot_target()
    {
        return (bool)false;
    }

    public virtual Vector3 getact_dir()
    {
        return act_dir;
    }

    public virtual Vector3 getdir()
    {
        return dir;
    }

    public virtual Vector3 getspeed()
    {
        return speed[0];
    }

    /// <summary>
    /// Writing both entries lets calc_pos_normal, which reads speed[1], see the new value in the
    /// same move call.
    /// </summary>
    public virtual void setspeed(Vector3 s)
    {
        speed[1] = speed[0] = s;
    }

    /// <summary>
    /// Keeps the previous state in pstatus2.
    /// </summary>
    public virtual void setstatus2(int _status)
    {
        pstatus2 = status2;
        status2 = _status;
    }

    /// <summary>
    /// Releases the target flag before deactivating the object and all its children.
    /// </summary>
    public virtual void Kill()
    {
        if ((bool)target_char) target_char.setflag_shot_target((bool)false);
        gameObject.SetActiveRecursively((bool)false);
    }

    /// <summary>
    /// Per-frame state handling, which also stores the frame time used by calc_pos_normal. Appear
    /// switches to move on the first call. Move ages the shot until the shot data lifetime, then
    /// vanishes. Hit starts the hit effect, then rifle shots resume moving and all others are
    /// killed. Vanish kills the shot.
    /// </summary>
    public virtual void exec()
    {
        ELAPSED_TIME = Time.deltaTime;
        switch (status2)
        {
            case 0:
                {
                    pstatus2 = status2;
                    status2 = SHOT_STATUS2_MOVE;
                    break;
                }

            case 1:
                {
                    age += ELAPSED_TIME;
                    // Age is clamped to the lifetime before the switch to vanish.
                    if (!(age < shot_data.age[(int)move_type]))
                    {
                        age = shot_data.age[(int)move_type];
                        pstatus2 = status2;
                        status2 = SHOT_STATUS2_VANISH;
                    }
                    break;
                }

            case 2:
                {
                    if ((bool)hit_prefab)
                    {
                        ShotHit sh = null;
                        // Boss hit: the flag is cleared so the effect starts once, and only while
                        // the boss still has hit points.
                        if (hit_boss > 0 && (bool)boss)
                        {
                            hit_boss = 0;
                            if (boss.hit_point > 0)
                            {
                                hit_prefab.SetActiveRecursively((bool)true);
                                sh = hit_prefab.GetComponent("ShotHit") as ShotHit;
                                if ((bool)sh)
                                {
                                    sh.hit_boss = boss;
                                    sh.live_time = (float)2;
                                    sh.init();
                                }
                            }
                        }
                        else
                        {
                            // hit_char is -1 when no player is recorded; the effect gets the time
                            // and status chosen in OnTriggerEnter.
                            if (hit_char >= 0)
                            {
                                hit_prefab.SetActiveRecursively((bool)true);
                                sh = hit_prefab.GetComponent("ShotHit") as ShotHit;
                                if ((bool)sh)
                                {
                                    sh.hit_char = _player[(int)hit_char];
                                    sh.live_time = hit_set_time;
                                    sh.shot_stat = hit_set_stat;
                                    sh.init();
                                }
                                else
                                {
                                    // Without a ShotHit component the activated effect is switched
                                    // off again.
                                    hit_prefab.SetActiveRecursively((bool)false);
                                }
                            }
                            // When the user's player was hit, the hit counter rises and a sound
                            // matching hit_type plays; types 7 and 8 have no sound.
                            if (hit_char == GAME.user)
                            {
                                GAME.cp_hitbyenemy++;
                                switch (hit_type)
                                {
                                    case 0:
                                        {
                                            GAME.PlaySound2(GameDefine.SE_HIT_LB, (bool)false, true);
                                            break;
                                        }

                                    case 2:
                                        {
                                            GAME.PlaySound2(GameDefine.SE_HIT_IN, (bool)false, true);
                                            break;
                                        }

                                    case 3:
                                        {
                                            GAME.PlaySound2(GameDefine.SE_HIT_SW, (bool)false, true);
                                            break;
                                        }

                                    case 1:
                                        {
                                            GAME.PlaySound2(GameDefine.SE_HIT_FB, (bool)false, true);
                                            break;
                                        }

                                    case 4:
                                        {
                                            GAME.PlaySound2(GameDefine.SE_HIT_SK, (bool)false, true);
                                            break;
                                        }

                                    case 5:
                                        {
                                            GAME.PlaySound2(GameDefine.SE_HIT_MI, (bool)false, true);
                                            break;
                                        }

                                    case 6:
                                        {
                                            GAME.PlaySound2(GameDefine.SE_HIT_PG, (bool)false, true);
                                            break;
                                        }
                                }
                            }
                            else if (GAME.mode == GameDefine.MODE_EXHIBITION && owner_id == GAME.user)
                            {
                                // In exhibition mode a hit by the user's shot is recorded for the
                                // player hit.
                                GAME.cp_hitall[hit_char] = (bool)true;
                            }
                        }
                    }
                    // A rifle shot keeps flying after a hit. Its target is released, and hit_char
                    // stays set so OnTriggerEnter ignores the same player.
                    if (move_type == MOVE_TYPE_RIFLE)
                    {
                        if ((bool)target_char) target_char.setflag_shot_target((bool)false);
                        setstatus2(SHOT_STATUS2_MOVE);
                    }
                    else
                    {
                        status2 = SHOT_STATUS2_VANISH;
                        Kill();
                        return;
                    }
                    break;
                }

            case 3:
                {
                    Kill();
                    return;
                }
        }
        // Overrides any vertical motion by pinning the shot at correct_y above the last ground
        // height. This is skipped only while a target's status2 is 46 or higher.
        if (!(bool)target_char || (int)target_char.getcstatus2() < 46)
        {
            float groundY = foot_pos + correct_y;
            Vector3 pos = sTf.position;
            pos.y = (float)groundY;
            sTf.position = pos;
        }
    }

    /// <summary>
    /// Ends the overlap, so the next trigger can be processed.
    /// </summary>
    public virtual void OnTriggerExit(Collider col)
    {
        _hitting = (bool)false;
    }

    /// <summary>
    /// Handles contact with a player: ignores the owner, invisible or 1000t players, the last
    /// player hit and players who dodged. It then reflects, lets the player dodge, or records a hit
    /// and applies a status by hit_type. Only runs in the move state and while no other overlap is
    /// active.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (status2 != SHOT_STATUS2_MOVE || _hitting) return;
        if (isBossB)
        {
            triggerBossBattle(col);
            return;
        }
        GameObject obj = col.gameObject;
        if ((bool)obj)
        {
            PlayerControl hit = obj.GetComponent("PlayerControl") as PlayerControl;
            if ((bool)hit)
            {
                int cNo = hit.getControlNo();
                if (cNo == owner_id) return;
                if (hit.getFlagInvisible() || hit.getflag1000t() || hit_char == cNo) return;
                if (_avoidp[cNo]) return;
                // Set before the vertical test, so a contact that fails it still blocks further
                // triggers until OnTriggerExit.
                _hitting = (bool)true;
                Vector3 eff_pos = default(Vector3);
                Vector3 hp = hit.getPos();
                hp.y += 10f;
                // Offset from a point 10 above the player; the vertical gap must be within the
                // combined collision sizes.
                Vector3 dsa = sTf.position - hp;
                float dist = dsa.magnitude;
                float ds = coli_size + hit.getcoli_size();
                if (!(Mathf.Abs(dsa.y) <= ds)) return;
                // Reflection pushes the shot out to the combined size. Example: distance 8 with
                // combined size 12 moves it 4 further away. It then mirrors the horizontal parts
                // of velocity and directions while keeping their vertical parts.
                if (hit.getshot_reflect())
                {
                    fshot_reflect = (bool)true;
                    // Clearing hit_char and the avoid list lets the reflected shot hit anyone,
                    // including the player who reflected it.
                    hit_char = -1;
                    dsa.Normalize();
                    dsa *= ds - dist;
                    sTf.position = sTf.position + dsa;
                    speed[1].x = -speed[1].x;
                    speed[1].z = -speed[1].z;
                    speed[0].x = -speed[0].x;
                    speed[0].z = -speed[0].z;
                    act_dir.x = -act_dir.x;
                    act_dir.z = -act_dir.z;
                    dir.x = -dir.x;
                    dir.z = -dir.z;
                    reflect_prefab.SetActiveRecursively((bool)true);
                    ShotHit sh = reflect_prefab.GetComponent("ShotHit") as ShotHit;
                    sh.hit_char = hit;
                    sh.live_time = (float)2;
                    sh.shot_stat = PlayerDataClass.Status2.REFLECT;
                    sh.init();
                    if ((bool)target_char)
                    {
                        target_char.setflag_shot_target((bool)false);
                        target_char = null;
                    }
                    _avoidp[0] = _avoidp[1] = _avoidp[2] = _avoidp[3] = (bool)false;
                    if (cNo == GAME.user)
                    {
                        GAME.Voice(GameDefine.VO_CHR42);
                        GAME.cp_shotsreflect++;
                    }
                    return;
                }
                PlayerDataClass.Status2 status2_1 = hit.getcstatus2();
                PlayerDataClass.Status stat = hit.getcstatus();
                // A dodge releases the target and tells the player which side to dodge to from the
                // shot direction and the player's forward. It moves the shot on by two frames of
                // travel and marks the player as avoided.
                if (hit.getshot_dodge())
                {
                    if ((bool)target_char)
                    {
                        target_char.setflag_shot_target((bool)false);
                        target_char = null;
                    }
                    hit.setDodging(Vector3.Dot(dir, hit.transform.forward) <= (float)0 ? 1 : -1);
                    sTf.position = sTf.position + (speed[0] * 2f * ELAPSED_TIME);
                    _avoidp[cNo] = (bool)true;
                    return;
                }
                // The hit is only recorded here; exec spawns the effect on its next call using
                // hit_set_time and hit_set_stat.
                hit_char = cNo;
                setstatus2(SHOT_STATUS2_HIT);
                // Types 0, 2 and 3 on a skating player with status2 up to 31 apply shock, freeze
                // or confusion. At 46 and above they grant MUTEKI, and in 32..45 the player's
                // status is left alone. A player who is not skating is knocked down instead.
                switch (hit_type)
                {
                    case 0:
                    case 2:
                    case 3:
                        {
                            if (stat == PlayerDataClass.Status.SKATE)
                            {
                                if ((int)status2_1 <= 31)
                                {
                                    hit.reset_flag_all();
                                    hit_set_time = shot_data.effect_time[(int)level];
                                    if (hit_type == SHOT_TYPE_LB)
                                    {
                                        hit.setStatus2(PlayerDataClass.Status2.EXESHOCK);
                                        hit_set_stat = PlayerDataClass.Status2.EXESHOCK;
                                        hit.seteshock_time(hit_set_time);
                                        if (cNo == GAME.user) GAME.ShowHelp((int)4);
                                        if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR37);
                                    }
                                    else
                                    {
                                        if (hit_type == SHOT_TYPE_IN)
                                        {
                                            // Freeze time is effect_time while the hit effect
                                            // lasts 2 seconds longer; with effect_time 3 the
                                            // freeze is 3 and the effect 5.
                                            hit_set_time = shot_data.effect_time[(int)level] + 2;
                                            hit.setStatus2(PlayerDataClass.Status2.KOORI);
                                            hit_set_stat = PlayerDataClass.Status2.KOORI;
                                            hit.setfreeze_time(hit_set_time - 2);
                                            if (cNo == GAME.user) GAME.ShowHelp((int)4);
                                            if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR40);
                                        }
                                        else
                                        {
                                            hit_set_time = shot_data.effect_time[(int)level];
                                            hit.setStatus2(PlayerDataClass.Status2.KONRAN);
                                            hit_set_stat = PlayerDataClass.Status2.KONRAN;
                                            hit.setconfusion_time(hit_set_time);
                                            if (cNo == GAME.user) GAME.ShowHelp((int)5);
                                            if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR38);
                                        }
                                    }
                                }
                                else
                                {
                                    if ((int)status2_1 >= 46)
                                    {
                                        hit.reset_flag_all();
                                        hit.setStatus2(PlayerDataClass.Status2.MUTEKI);
                                        hit_set_stat = PlayerDataClass.Status2.MUTEKI;
                                        if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR41);
                                    }
                                }
                            }
                            else
                            {
                                hit.reset_flag_all();
                                Vector3 push_dir = act_dir;
                                push_dir.y = (float)0;
                                push_dir.Normalize();
                                // Knocked forward when the push direction agrees with the player's
                                // facing, backward otherwise; the new speed is the old speed plus
                                // 200 along the push.
                                if (!(Vector3.Dot(push_dir, hit.getDir()) <= (float)0))
                                {
                                    hit.setStatus2(PlayerDataClass.Status2.DOWN_F);
                                    hit_set_stat = PlayerDataClass.Status2.DOWN_F;
                                }
                                else
                                {
                                    hit.setStatus2(PlayerDataClass.Status2.DOWN_B);
                                    hit_set_stat = PlayerDataClass.Status2.DOWN_B;
                                }
                                hit.setSpeed(push_dir * (hit.getSpeed().magnitude + 200f));
                            }
                            break;
                        }

                    // FB uses a fixed 3 second effect. The side comes from the cross product of
                    // the hit offset and the player's facing, mirrored for stance 1.
                    case 1:
                        {
                            if ((int)status2_1 <= 31 || stat != PlayerDataClass.Status.SKATE)
                            {
                                hit.reset_flag_all();
                                hit_set_time = (float)3;
                                if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR40);
                                eff_pos = Vector3.Cross(dsa, hit.getDir());
                                if (hit.getStance() == 1)
                                {
                                    eff_pos = -eff_pos;
                                }
                                if (!(eff_pos.y >= (float)0))
                                {
                                    hit.setStatus2(PlayerDataClass.Status2.DARI_NANAME_F);
                                    hit_set_stat = PlayerDataClass.Status2.DARI_NANAME_F;
                                }
                                else
                                {
                                    hit.setStatus2(PlayerDataClass.Status2.DARI_NANAME_B);
                                    hit_set_stat = PlayerDataClass.Status2.DARI_NANAME_B;
                                }
                                if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR40);
                            }
                            else
                            {
                                if ((int)status2_1 >= 46)
                                {
                                    hit.reset_flag_all();
                                    hit.setStatus2(PlayerDataClass.Status2.MUTEKI);
                                    hit_set_stat = PlayerDataClass.Status2.MUTEKI;
                                    if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR41);
                                }
                            }
                            break;
                        }

                    // Type 4 knocks the player down forward under the same status conditions as
                    // FB.
                    case 4:
                        {
                            if ((int)status2_1 <= 31 || stat != PlayerDataClass.Status.SKATE)
                            {
                                hit.reset_flag_all();
                                if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR40);
                                hit.setStatus2(PlayerDataClass.Status2.DOWN_F);
                                hit_set_stat = PlayerDataClass.Status2.DOWN_F;
                            }
                            else
                            {
                                if ((int)status2_1 >= 46)
                                {
                                    hit.reset_flag_all();
                                    hit.setStatus2(PlayerDataClass.Status2.MUTEKI);
                                    hit_set_stat = PlayerDataClass.Status2.MUTEKI;
                                    if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR41);
                                }
                            }
                            break;
                        }

                    // Type 5 changes no player status here; it only sets the status and 1.5 second
                    // time that the ShotHit effect receives, and only when status2 is outside
                    // 34..44 or the player is not skating.
                    case 5:
                        {
                            if ((int)status2_1 <= 33 || (int)status2_1 >= 45 || stat != PlayerDataClass.Status.SKATE)
                            {
                                hit_set_stat = PlayerDataClass.Status2.MIZUGI_GET;
                                hit_set_time = 1.5f;
                                if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR32);
                            }
                            break;
                        }

                    // Type 6 sets the pengies flag and timer on the player, and the effect gets
                    // PH_FLY with effect_time.
                    case 6:
                        {
                            if ((int)status2_1 <= 31 || stat != PlayerDataClass.Status.SKATE)
                            {
                                hit.reset_flag_all();
                                if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR40);
                                hit_set_time = shot_data.effect_time[(int)level];
                                hit.setflag_pengies((bool)true);
                                hit.setpengies_time(hit_set_time);
                                hit_set_stat = PlayerDataClass.Status2.PH_FLY;
                                if (cNo == GAME.user) GAME.ShowHelp((int)6);
                            }
                            else
                            {
                                if ((int)status2_1 >= 46)
                                {
                                    hit.reset_flag_all();
                                    hit.setStatus2(PlayerDataClass.Status2.MUTEKI);
                                    hit_set_stat = PlayerDataClass.Status2.MUTEKI;
                                    if (cNo == GAME.user) GAME.Voice(GameDefine.VO_CHR41);
                                }
                            }
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Reflection requested from outside, given a player position and collision size; it moves and
    /// mirrors the shot like the trigger path but starts no effect and plays no voice.
    /// </summary>
    public virtual void ReflectShot(Vector3 _v, int __coli_size)
    {
        _v.y += 10f;
        _v = sTf.position - _v;
        float dist = _v.magnitude;
        float ds = coli_size + __coli_size;
        fshot_reflect = (bool)true;
        hit_char = -1;
        _v.Normalize();
        _v *= ds - dist;
        sTf.position = sTf.position + _v;
        speed[1].x = -speed[1].x;
        speed[1].z = -speed[1].z;
        speed[0].x = -speed[0].x;
        speed[0].z = -speed[0].z;
        act_dir.x = -act_dir.x;
        act_dir.z = -act_dir.z;
        dir.x = -dir.x;
        dir.z = -dir.z;
        if ((bool)target_char)
        {
            target_char.setflag_shot_target((bool)false);
            target_char = null;
        }
        _avoidp[0] = _avoidp[1] = _avoidp[2] = _avoidp[3] = (bool)false;
    }

    /// <summary>
    /// Any collider with a BossCtrl counts as a boss hit; exec then starts the effect and kills the
    /// shot, since boss battle shots move as normal, never as rifle.
    /// </summary>
    public virtual void triggerBossBattle(Collider col)
    {
        GameObject obj = col.gameObject;
        if ((bool)obj)
        {
            BossCtrl _boss = obj.GetComponent("BossCtrl") as BossCtrl;
            if ((bool)_boss)
            {
                _boss.addHitPoint(isBossKiller);
                hit_boss = 1;
                setstatus2(SHOT_STATUS2_HIT);
            }
        }
    }

    /// <summary>
    /// Steers an untargeted shot along the AI route. Nothing happens in boss battle mode, outside
    /// the move state, or after a reflection. Route points with bit 128 set stop steering.
    /// </summary>
    public virtual void aishot_exec()
    {
        if (GAME.mode == GameDefine.MODE_BOSSBATTLE) return;
        if (status2 != GameDefine.SHOT_STATUS2_MOVE) return;
        if (fshot_reflect) return;
        if (fshot_target) return;
        AIRouteDataClass.AIPosition r_pos = AIRouteDataClass.GetRoutePosition(_field_no, 0, next_position);
        if ((r_pos.type & 128) != 0) return;
        Vector3 from = default(Vector3);
        Vector3 to = default(Vector3);
        Vector3 f = default(Vector3);
        float dot = (float)0;
        float p = (float)0;
        _pos.x = GAME.PivotCourseX(r_pos.x);
        _pos.y = r_pos.y;
        _pos.z = r_pos.z;
        from = _pos - sTf.position;
        // A point at or above the shot, or within 100 units, counts as reached and the next index
        // is used from the following call.
        if (!(from.y < (float)0))
        {
            next_position = next_position + 1;
        }
        else
        {
            if (!(from.magnitude >= 1e+2f))
            {
                next_position = next_position + 1;
            }
            else
            {
                from.y = (float)0;
                from.Normalize();
                to = getact_dir();
                to.y = (float)0;
                to.Normalize();
                dot = Vector3.Dot(from, to);
                // Steering is skipped when the horizontal heading is already within a dot of 0.999
                // of the point's direction.
                if (!(dot >= 0.999f))
                {
                    to = getdir();
                    to.y = (float)0;
                    to.Normalize();
                    // dot and p are reused as temporaries; the side term left in to.x scales how
                    // strongly the horizontal direction to the point is added to act_dir.
                    dot = from.x;
                    p = from.z;
                    to.x = dot * -to.z + p * to.x;
                    to.z = dot * to.x + p * to.z;
                    to.x = -to.x;
                    f = getspeed();
                    dot = f.magnitude;
                    f = getact_dir() + from * 0.5f * Mathf.Abs(to.x);
                    f.Normalize();
                    // Speed keeps its current magnitude; only the direction changes.
                    setspeed(f * dot);
                }
            }
        }
    }

    /// <summary>
    /// Angle between two 2D vectors from the arc cosine of their normalised dot product. Equal
    /// vectors, a zero-length vector or a cosine outside [-1,1] give 0. Example: (1,1) against
    /// (1,0) gives cosine 0.7071, that is 45 degrees when deg is true.
    /// </summary>
    public virtual float VEC_angle2d(float x1, float y1, float x2, float y2, bool deg)
    {
        if (x1 == x2 && y1 == y2) return (float)0;
        float fT1 = Mathf.Pow(x1 * x1 + y1 * y1, 0.5f);
        float fT2 = Mathf.Pow(x2 * x2 + y2 * y2, 0.5f);
        if (fT1 == (float)0 || fT2 == (float)0) return (float)0;
        float fT = (x1 * x2 + y1 * y2) / (fT1 * fT2);
        if (fT < -1 || !(fT <= 1))
        {
            return (float)0;
        }
        if (deg)
        {
            return Mathf.Acos(fT) * 57.29578f;
        }
        else
        {
            return Mathf.Acos(fT);
        }
    }

    public virtual void Main()
    {
    }
}
