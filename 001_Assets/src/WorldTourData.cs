using System;
using UnityEngine;

[Serializable]
public class WorldTourData : MonoBehaviour
{
	// Commendation lines are textures img/lang/<lang>/serifu/c<chr>_<id>_cp:
	// 01-08 no named rival (by rank), 09-10 single-player result (failed, clear), 11-12 generic 1st/4th,
	// 20-24 player about rival (+rid: 0 first rival, 10 second), 40-44 rival about player (+rev: 0 mutual rivals, 10 otherwise)
	public const int MES_EX_1ST_A = 11;
	/// <summary>
	/// In mesEx_PL_R12 a player finishing fourth always gets MES_EX_4TH_A, and a player in first
	/// gets MES_EX_1ST_A unless the rival is second.
	/// </summary>
	public const int MES_EX_4TH_A = 12;

	/// <summary>
	/// rid and rev hold the offsets added to the 20-24 and 40-44 line ids for each named rival,
	/// following the scheme above.
	/// </summary>
	public struct WTRIVAL
	{
		public int max;		// named rivals in chr (0..2)
		public int[] chr;	// riders of slots 1..3, GameDefine.CHR_RAND = random
		public int[] ai;	// AI level + 1
		public int[] rid;
		public int[] rev;

		public WTRIVAL(int max, int[] chr, int[] ai, int[] rid, int[] rev)
		{
			this.max = max;
			this.chr = chr;
			this.ai = ai;
			this.rid = rid;
			this.rev = rev;
		}
	}

	/// <summary>
	/// Each field's first band has camy 99999, so it covers any camera height. The IT field has
	/// only that band, so its fog never changes with height.
	/// </summary>
	public struct FOGPARAM
	{
		public float r;		// 0..31
		public float g;
		public float b;
		public float a;
		public float camy;	// band used while the camera is below this height
		public float offset;	// 0 = dense .. 20000 = thin

		public FOGPARAM(float r, float g, float b, float a, float camy, float offset)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
			this.camy = camy;
			this.offset = offset;
		}
	}

	/// <summary>
	/// Fills the fixed parts: slot 3 is always random, slots 2 and 3 run one AI level above slot 1,
	/// and rid is always {0, 10}. W(2, 1, 3, 1, 0, 10) gives chr {1, 3, R} and ai {1, 2, 2}.
	/// </summary>
	private static WTRIVAL W(int max, int c1, int c2, int ai, int rev1, int rev2)
	{
		return new WTRIVAL(max, new int[] { c1, c2, GameDefine.CHR_RAND }, new int[] { ai, ai + 1, ai + 1 }, new int[] { 0, 10 }, new int[] { rev1, rev2 });
	}

	/// <summary>
	/// Static so the instance field initializer of WtRival can read it, since an initializer cannot
	/// reference instance members.
	/// </summary>
	private static int R = GameDefine.CHR_RAND;

	// [player character][grade A, B, C]
	public WTRIVAL[][] WtRival = new WTRIVAL[][] {
		new WTRIVAL[] { W(2, 1, 3, 1, 0, 10), W(2, 1, 3, 2, 0, 10), W(1, 1, R, 3, 0, 10) },	// SLASH: BRAD, JAM
		new WTRIVAL[] { W(2, 0, 5, 1, 0, 10), W(2, 0, 5, 2, 0, 10), W(1, 0, R, 3, 0, 10) },	// BRAD: SLASH, TOMMY
		new WTRIVAL[] { W(2, 4, 0, 1, 0, 10), W(2, 4, 0, 2, 0, 10), W(1, 4, R, 3, 0, 10) },	// NANCY: KOYUKI, SLASH
		new WTRIVAL[] { W(2, 5, 1, 1, 0, 10), W(2, 5, 1, 2, 0, 10), W(1, 5, R, 3, 0, 10) },	// JAM: TOMMY, BRAD
		new WTRIVAL[] { W(2, 2, 3, 1, 0, 10), W(2, 2, 3, 2, 0, 10), W(1, 2, R, 3, 0, 10) },	// KOYUKI: NANCY, JAM
		new WTRIVAL[] { W(2, 3, 4, 1, 0, 10), W(2, 3, 4, 2, 0, 10), W(1, 3, R, 3, 0, 10) },	// TOMMY: JAM, KOYUKI
		new WTRIVAL[] { W(2, 0, 1, 1, 10, 10), W(2, 0, 1, 2, 10, 10), W(1, 0, R, 3, 10, 10) },	// MXX: SLASH, BRAD
		new WTRIVAL[] { W(2, 1, 2, 1, 10, 10), W(2, 1, 2, 2, 10, 10), W(1, 1, R, 3, 10, 10) }	// JFROST: BRAD, NANCY
	};

	// [player rank][rival rank]
	public int[][] mesEx_PL_R12 = new int[][] {
		new int[] { 0, 20, MES_EX_1ST_A, MES_EX_1ST_A },
		new int[] { 23, 0, 21, 21 },
		new int[] { 24, 24, 0, 22 },
		new int[] { MES_EX_4TH_A, MES_EX_4TH_A, MES_EX_4TH_A, 0 }
	};

	/// <summary>
	/// Same 4x4 shape with a zero diagonal where both would share a rank. Entries in 40-44 take the
	/// rev offset.
	/// </summary>
	public int[][] mesEx_RV_R12 = new int[][] {
		new int[] { 0, 43, 44, MES_EX_4TH_A },
		new int[] { 40, 0, 44, MES_EX_4TH_A },
		new int[] { 40, 41, 0, MES_EX_4TH_A },
		new int[] { MES_EX_1ST_A, 41, 42, 0 }
	};

	/// <summary>
	/// Ids 1 to 8, two per rank, used when there is no named rival.
	/// </summary>
	public int[][] mesEx_PL_R0 = new int[][] {
		new int[] { 1, 2 },
		new int[] { 3, 4 },
		new int[] { 5, 6 },
		new int[] { 7, 8 }
	};

	/// <summary>
	/// Index 0 is the failed line and index 1 the clear line.
	/// </summary>
	public int[] mesSB_PL = new int[] { 9, 10 };

	// [field] high to low bands
	public FOGPARAM[][] mapFogParam = new FOGPARAM[][] {
		new FOGPARAM[] { new FOGPARAM(26, 28, 31, 31, 99999, 17000), new FOGPARAM(24, 26, 30, 31, 6500, 15000), new FOGPARAM(22, 24, 28, 31, 3500, 13000) },	// JP
		new FOGPARAM[] { new FOGPARAM(27, 28, 31, 31, 99999, 18000), new FOGPARAM(25, 27, 30, 31, 3800, 16000), new FOGPARAM(23, 26, 29, 31, 2000, 14000) },	// SF
		new FOGPARAM[] { new FOGPARAM(28, 28, 30, 31, 99999, 17000), new FOGPARAM(26, 26, 29, 31, 5000, 15000), new FOGPARAM(24, 24, 27, 31, 3000, 13000) },	// FR
		new FOGPARAM[] { new FOGPARAM(20, 22, 28, 31, 99999, 16000), new FOGPARAM(18, 20, 26, 31, 6000, 14000), new FOGPARAM(16, 18, 24, 31, 4000, 12000) },	// NY
		new FOGPARAM[] { new FOGPARAM(26, 27, 29, 31, 99999, 17000), new FOGPARAM(24, 25, 28, 31, 5200, 15000), new FOGPARAM(22, 23, 26, 31, 2800, 13000) },	// DE
		new FOGPARAM[] { new FOGPARAM(24, 27, 31, 31, 99999, 18000), new FOGPARAM(22, 25, 29, 31, 14000, 16000), new FOGPARAM(20, 23, 27, 31, 9500, 14000) },	// HK
		new FOGPARAM[] { new FOGPARAM(23, 24, 25, 31, 99999, 14000), new FOGPARAM(21, 22, 23, 31, 5000, 12000), new FOGPARAM(19, 20, 21, 31, 2800, 10000) },	// UK
		new FOGPARAM[] { new FOGPARAM(27, 29, 31, 31, 99999, 18000), new FOGPARAM(25, 27, 30, 31, 10000, 16000), new FOGPARAM(23, 25, 28, 31, 6000, 14000) },	// CA
		new FOGPARAM[] { new FOGPARAM(28, 27, 25, 31, 99999, 17000) },	// IT
		new FOGPARAM[] { new FOGPARAM(28, 30, 31, 31, 99999, 18000), new FOGPARAM(26, 28, 30, 31, 6200, 16000), new FOGPARAM(24, 26, 28, 31, 3500, 14000) },	// CH
		new FOGPARAM[] { new FOGPARAM(27, 28, 31, 31, 99999, 18000), new FOGPARAM(25, 27, 30, 31, 3800, 16000), new FOGPARAM(23, 26, 29, 31, 2000, 14000) }	// SP
	};
}
