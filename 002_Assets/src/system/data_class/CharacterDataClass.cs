/*
 * Builds the tuning tables for every rider and board in static initializers. The PlayerData
 * constructor takes a few numbers per rider and fills every other field with shared defaults. Each
 * per-surface array comes from FA, which scales one base value by a factor row and gives one entry
 * per foot attribute below OB. A BoardData's values are added to the rider's. The static fields
 * initialise in the order written, so the fa_ rows must stay above player_data and board_data, or
 * FA reads a null row.
 */
using UnityEngine;
using PP = PlayerDataClass.PlayerPersonality;

public class CharacterDataClass : MonoBehaviour
{
	// Per-foot-attribute factors: SNOW, SNOW_NEW, ICE, TARU, METAL, JUMP, JUMP2, JUMP3, ETC, ACCELERATION, GOAL
	private static float[] fa_one  = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
	/// <summary>
	/// Turning is weakest on ICE: a turn of 400 becomes 400 * 0.6 = 240 there.
	/// </summary>
	private static float[] fa_turn = { 1f, 0.85f, 0.6f, 0.8f, 0.7f, 1f, 1f, 1f, 1f, 1f, 1f };
	private static float[] fa_slow = { 1f, 1.5f, 0.5f, 1.5f, 0.8f, 1f, 1f, 1f, 1f, 1f, 1f };
	private static float[] fa_grip = { 1f, 1.2f, 0.5f, 1.2f, 0.6f, 1f, 1f, 1f, 1f, 1.2f, 1f };

	// One entry per foot attribute below OB
	private static float[] FA(float v, float[] k)
	{
		// The length follows FootAttrib.OB rather than the factor row, so any attribute past the
		// row's end gets factor 1 and the plain value.
		float[] a = new float[(int)PlayerDataClass.FootAttrib.OB];
		// Example: FA(2f, fa_grip) gives SNOW 2, SNOW_NEW 2.4, ICE 1, TARU 2.4, METAL 1.2, and 2.4
		// at ACCELERATION.
		for (int i = 0; i < a.Length; i++) a[i] = v * (i < k.Length ? k[i] : 1f);
		return a;
	}

	// Speeds in units/s, accelerations and frictions in units/s^2, rotations in degrees/s;
	// friction_eshock..friction_sleep are fractions of the speed lost per second.
	public struct PlayerData
	{
		public float walk_speed, run_speed, coli_size, scale;
		public int dash_count_max;
		public float[] acceleration;		// [0] normal, [1] crouching
		public float acceleration_turbo, acceleration_power_up;
		public float[] max_speed;			// [0] normal, [1] crouching
		public float max_speed_turbo, max_speed_nitro, max_speed_power_up, max_speed_parachute, max_speed_pengies;
		public float[] friction;			// [0] normal, [1] crouching
		public float friction_turn, friction_turn_pengies;
		public float[] turn_add;
		public float turn_add_power_up;
		public float[] quick_turn_friction, quick_turn_magni;
		public float spin_speed, flip_speed, spin3d_speed;
		public float jump_accumulate, jump_speed_min, jump_speed_max;
		public float jump_attenuation, jump_attenuation_gravity, fall_speed_max, fall_speed_max_gravity;
		public float[] landing_slow, landing_stability_x, landing_stability_y;
		public float[] friction_slow, friction_roll, friction_eshock, friction_rotate, friction_freeze, friction_damage, friction_sleep;
		public int[] gauge_add;				// by rank
		public int gauge_add_boss;
		public float gauge_add_magni;
		public float[] power_up_time;		// by rank level 1..4
		public PlayerDataClass.PlayerPersonality personality;
		public int rival;

		public PlayerData(float accel, float max, float turn, float spin, float jump, float stability, PlayerDataClass.PlayerPersonality personality, int rival)
		{
			walk_speed = 60f; run_speed = 120f; coli_size = 12f; scale = 1f;
			dash_count_max = 3;
			// Crouching adds 40 to acceleration and 10 to top speed. For SLASH, 150 becomes {150,
			// 190} and 270 becomes {270, 280}.
			acceleration = new float[] { accel, accel + 40f };
			acceleration_turbo = 300f; acceleration_power_up = 100f;
			max_speed = new float[] { max, max + 10f };
			max_speed_turbo = 60f; max_speed_nitro = 100f; max_speed_power_up = 40f; max_speed_parachute = 120f; max_speed_pengies = 100f;
			friction = new float[] { 10f, 5f };
			friction_turn = 40f; friction_turn_pengies = 60f;
			turn_add = FA(turn, fa_turn);
			turn_add_power_up = 100f;
			quick_turn_friction = FA(2f, fa_grip);
			quick_turn_magni = FA(1.8f, fa_turn);
			// Flips and 3D spins are derived from the spin value. SLASH's 540 gives 432 and 405.
			spin_speed = spin; flip_speed = spin * 0.8f; spin3d_speed = spin * 0.75f;
			jump_accumulate = 300f; jump_speed_min = 60f; jump_speed_max = jump;
			jump_attenuation = 500f; jump_attenuation_gravity = 500f; fall_speed_max = 400f; fall_speed_max_gravity = 200f;
			landing_slow = FA(30f, fa_slow);
			// Sideways landing stability is 0.1 below the forward value on every surface, so
			// SLASH's 0.6 gives 0.5.
			landing_stability_x = FA(stability - 0.1f, fa_one);
			landing_stability_y = FA(stability, fa_one);
			friction_slow = FA(150f, fa_grip);
			friction_roll = FA(100f, fa_grip);
			friction_eshock = FA(0.15f, fa_grip);
			friction_rotate = FA(0.5f, fa_grip);
			friction_freeze = FA(0.2f, fa_grip);
			friction_damage = FA(0.3f, fa_grip);
			friction_sleep = FA(0.3f, fa_grip);
			gauge_add = new int[] { 6, 8, 10, 12 };
			gauge_add_boss = 10;
			gauge_add_magni = 2f;
			// Entry 0 is 0, so rank levels 1..4 index the table directly and give 5 to 8 seconds.
			power_up_time = new float[] { 0f, 5f, 6f, 7f, 8f };
			this.personality = personality;
			this.rival = rival;
		}
	}

	// Added to the rider's values
	public struct BoardData
	{
		public float[] acceleration, max_speed;
		public float max_speed_turbo, max_speed_nitro, max_speed_parachute, max_speed_pengies;
		public float[] friction;
		public float friction_turn, friction_turn_pengies;
		public float[] turn_add;
		public float spin_speed, flip_speed, spin3d_speed;
		public float[] landing_slow, landing_stability_x, landing_stability_y;
		public float[] friction_slow, friction_roll, friction_eshock, friction_rotate, friction_freeze, friction_damage, friction_sleep;

		public BoardData(float accel, float max, float turn, float spin, float stability)
		{
			acceleration = new float[] { accel, accel };
			// Added to the rider's pair. SLASH on the first ALPINE entry gets {290, 304}.
			max_speed = new float[] { max, max + 4f };
			max_speed_turbo = 10f; max_speed_nitro = 0f; max_speed_parachute = 0f; max_speed_pengies = 0f;
			friction = new float[] { 2f, 1f };
			friction_turn = 5f; friction_turn_pengies = 0f;
			turn_add = FA(turn, fa_turn);
			spin_speed = spin; flip_speed = spin; spin3d_speed = spin;
			// Landing slowdown and every per-surface friction are zero on boards, so adding a
			// board changes only stability, turning and the scalar values.
			landing_slow = FA(0f, fa_one);
			landing_stability_x = FA(stability, fa_one);
			landing_stability_y = FA(stability, fa_one);
			friction_slow = FA(0f, fa_one);
			friction_roll = FA(0f, fa_one);
			friction_eshock = FA(0f, fa_one);
			friction_rotate = FA(0f, fa_one);
			friction_freeze = FA(0f, fa_one);
			friction_damage = FA(0f, fa_one);
			friction_sleep = FA(0f, fa_one);
		}
	}

	// [PLAYER_ID]: accel, max speed, turn, spin, jump, landing stability, personality, rival
	public static PlayerData[] player_data = new PlayerData[] {
		new PlayerData(150f, 270f, 400f, 540f, 180f, 0.6f,  PP.PLAYER_PERSONALITY_ALLROUND,  1),	// SLASH
		new PlayerData(150f, 275f, 380f, 500f, 170f, 0.62f, PP.PLAYER_PERSONALITY_SPEED,     0),	// BRAD
		new PlayerData(140f, 265f, 420f, 580f, 185f, 0.56f, PP.PLAYER_PERSONALITY_TRIC,      4),	// NANCY
		new PlayerData(155f, 270f, 390f, 520f, 175f, 0.6f,  PP.PLAYER_PERSONALITY_VIOLENTLY, 5),	// JAM
		new PlayerData(140f, 262f, 430f, 600f, 190f, 0.55f, PP.PLAYER_PERSONALITY_TRIC,      2),	// KOYUKI
		new PlayerData(150f, 268f, 410f, 540f, 180f, 0.58f, PP.PLAYER_PERSONALITY_VIOLENTLY, 3),	// TOMMY
		new PlayerData(160f, 280f, 390f, 560f, 185f, 0.58f, PP.PLAYER_PERSONALITY_SPEED,     7),	// MXX
		new PlayerData(165f, 285f, 400f, 580f, 190f, 0.56f, PP.PLAYER_PERSONALITY_ALLROUND,  6)	// JFROST
	};

	// [board * GameDefine.BOARD_MAX + bdlvl]: accel, max speed, turn, spin, landing stability
	public static BoardData[] board_data = new BoardData[] {
		new BoardData(10f, 20f, 4f, 0f, 0.1f), new BoardData(15f, 30f, 8f, 5f, 0.1f), new BoardData(20f, 40f, 12f, 10f, 0.1f),		// ALPINE
		new BoardData(5f, 10f, 12f, 10f, 0.08f), new BoardData(10f, 18f, 16f, 15f, 0.08f), new BoardData(15f, 26f, 20f, 20f, 0.08f),	// ALLROUND
		new BoardData(0f, 0f, 20f, 20f, 0.05f), new BoardData(5f, 8f, 24f, 30f, 0.05f), new BoardData(10f, 16f, 28f, 40f, 0.05f)		// FREESTYLE
	};
}
