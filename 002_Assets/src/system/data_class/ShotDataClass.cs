using UnityEngine;

/// <summary>
/// The tables are public static arrays, so every caller reads, and can overwrite, the same data for
/// the whole run.
/// </summary>
public class ShotDataClass : MonoBehaviour
{
	public ShotDataClass()
	{
	}

	/// <summary>
	/// Eight groups of three ShotData each. Every per-shot float array here has exactly three
	/// elements, so any index into them must stay within 0 to 2; for example,
	/// _shot_data[0][2].max_speed[1] is 720. In groups 0, 1 and 4 the three entries step max speed
	/// 620, 670, 720 and the first lifetime value 10, 12, 14. Those three groups hold identical
	/// values but separate arrays, so a change to one is not seen in the others. Groups 2 and 3
	/// differ only in scale (10, 24, 10 against 5, 12, 5). angle, se and effect are 0 in every
	/// entry.
	/// </summary>
	public static ShotData[][] _shot_data = { new ShotData[]{
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{4, 10, 4}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{670, 670, 670}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{12, 6, 10}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{4, 10, 4}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{720, 720, 720}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{14, 8, 12}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{4, 10, 4}, // スケール
		0, // SE番号
		0), // エフェクト番号
	},
	new ShotData[]{
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{4, 10, 4}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{670, 670, 670}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{12, 6, 10}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{4, 10, 4}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{720, 720, 720}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{14, 8, 12}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{4, 10, 4}, // スケール
		0, // SE番号
		0), // エフェクト番号
	},
	new ShotData[]{
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{7, 7, 7}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{10, 24, 10}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{9, 9, 9}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{10, 24, 10}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{10, 10, 10}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{10, 24, 10}, // スケール
		0, // SE番号
		0), // エフェクト番号
	},
	new ShotData[]{
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{7, 7, 7}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{5, 12, 5}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{9, 9, 9}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{5, 12, 5}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{10, 10, 10}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{5, 12, 5}, // スケール
		0, // SE番号
		0), // エフェクト番号
	},
	new ShotData[]{
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{4, 10, 4}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{670, 670, 670}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{12, 6, 10}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{4, 10, 4}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{720, 720, 720}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{14, 8, 12}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{4, 10, 4}, // スケール
		0, // SE番号
		0), // エフェクト番号
	},
	new ShotData[]{
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{8, 3, 6}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{3, 7, 3}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{670, 670, 670}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{3, 7, 3}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{12, 5, 10}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{3, 7, 3}, // スケール
		0, // SE番号
		0), // エフェクト番号
	},
	new ShotData[]{
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{5, 5, 5}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{3, 7, 3}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{7, 7, 7}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{3, 7, 3}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{10, 10, 10}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{3, 7, 3}, // スケール
		0, // SE番号
		0), // エフェクト番号
	},
	new ShotData[]{
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{620, 620, 620}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{10, 4, 8}, // 生存時間
		new float[]{3, 3, 3}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{2, 5, 2}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{670, 670, 670}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{12, 6, 10}, // 生存時間
		new float[]{5, 5, 5}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{2, 5, 2}, // スケール
		0, // SE番号
		0), // エフェクト番号
		new ShotData(new float[]{570, 670, 770}, // 加速度
		new float[]{720, 720, 720}, // 最大速度
		new float[]{0.1f, 0.1f, 0.1f}, // ホーミング更新時間
		new float[]{1.0f, 0.5f, 0.7f}, // ホーミング補正時間
		new float[]{200, 200, 200}, // ホーミング半径
		0, // モデル回転補正
		new float[]{14, 8, 12}, // 生存時間
		new float[]{7, 7, 7}, // エフェクト時間
		new float[]{20, 50, 20},  // 当たり判定
		new float[]{2, 5, 2}, // スケール
		0, // SE番号
		0), // エフェクト番号
	},

	};

	/// <summary>
	/// Eleven entries. Each friction array has 11 elements while se and effect have 10, so friction
	/// index 10 has no matching slot in those arrays. The se, effect, repulsion and attribute
	/// arrays are freshly allocated, so every element starts at 0, and each entry gets its own
	/// arrays. friction_wall is 150 in every entry. Entry 3 is the only one with negative friction
	/// values (-10 and -12), and entry 5 the only one with a nonzero value at index 4 (200).
	/// </summary>
	public static FieldData[] _field_data = {
		new FieldData(new float[]{2, 40 ,0, 0 ,0 ,0 ,0 ,0 ,0 , 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性
		new FieldData(new float[]{2, 60 ,0, 0 ,0 ,0 , 0, 0 , 0, 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性
		new FieldData(new float[]{2, 60 ,0, 0 ,0 , 0, 0, 0 , 0, 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性
		new FieldData(new float[]{-10, 2 ,-12, 0 ,0 ,0 ,0 , 0, 0 , 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性
		new FieldData(new float[]{2, 60 ,0, 0 ,0 ,0 , 0, 0 , 0, 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性
		new FieldData(new float[]{2, 60 ,0, 0 ,200 ,0 , 0, 0 , 0, 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性
		new FieldData(new float[]{2, 60 ,0, 0 ,0 , 0, 0 , 0, 0, 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性
		new FieldData(new float[]{2, 20 ,0, 0 ,0 ,0 , 0, 0, 0 , 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性
		new FieldData(new float[]{2, 20 ,0, 0 ,0 , 0, 0, 0 , 0, 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性
		new FieldData(new float[]{2, 60 ,0, 0 ,0 , 0, 0, 0 , 0, 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性
		new FieldData(new float[]{2, 60 ,0, 0 ,0 , 0, 0 , 0, 0, 0, 0}, //  床摩擦
		150, // 壁反射
		new int[10], // 床SE番号
		new int[10], // 床エフェクト番号
		new float[2], // 反発力 キャラ
		new float[2], // 反発力 弾
		new int[2]), // 床属性

	};

	// Use this for initialization
	void Start()
	{
	}

	/// <summary>
	/// Copying this struct copies the array references, not the arrays, so writing an element
	/// through a copy changes the shared table entry.
	/// </summary>
	public struct ShotData
	{
		public float[] acceleration;
		public float[] max_speed;
		public float[] homing_update_time;
		public float[] homing_correct_time;
		public float[] homing_radius;
		/// <summary>
		/// angle, se and effect are single values that apply to all three indices, unlike the array
		/// fields.
		/// </summary>
		public float angle;
		public float[] age;
		public float[] effect_time;
		public float[] coli_size;
		public float[] scale;
		public int se;
		public int effect;

		/// <summary>
		/// Stores the given arrays as they are, with no null or length check; the table entries
		/// alone decide each array's length.
		/// </summary>
		public ShotData(float[] acceleration, float[] max_speed, float[] homing_update_time, float[] homing_correct_time, float[] homing_radius,
							float angle, float[] age, float[] effect_time,
							float[] coli_size, float[] scale, int se, int effect)
		{
			this.acceleration = acceleration;
			this.max_speed = max_speed;
			this.homing_update_time = homing_update_time;
			this.homing_correct_time = homing_correct_time;
			this.homing_radius = homing_radius;
			this.angle = angle;
			this.age = age;
			this.effect_time = effect_time;
			this.coli_size = coli_size;
			this.scale = scale;
			this.se = se;
			this.effect = effect;
		}
	}

	/// <summary>
	/// As with ShotData, a copy of this struct still points at the table's arrays.
	/// </summary>
	public struct FieldData
	{
		public float[] friction;
		/// <summary>
		/// Receives the value the table annotates as wall reflection.
		/// </summary>
		public float friction_wall;
		public int[] se;
		public int[] effect;
		public float[] repulsion_char;
		public float[] repulsion_shot;
		public int[] attribute;

		/// <summary>
		/// Stores the given arrays without checking null or length, so the lengths come only from
		/// the table entries.
		/// </summary>
		public FieldData(float[] friction, float friction_wall, int[] se, int[] effect,
							float[] repulsion_char, float[] repulsion_shot, int[] attribute)
		{
			this.friction = friction;
			this.friction_wall = friction_wall;
			this.se = se;
			this.effect = effect;
			this.repulsion_char = repulsion_char;
			this.repulsion_shot = repulsion_shot;
			this.attribute = attribute;
		}
	}
}
