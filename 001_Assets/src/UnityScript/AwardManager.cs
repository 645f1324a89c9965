/// <summary>
/// Grants end-of-race awards from the counters kept on the scene's GameDefine. SetNewAwards tests
/// each condition and passes a group and an index to putaward. Most conditions need exhibition
/// mode, and one needs boss-battle mode. putaward saves each award in PlayerPrefs under
/// AWARD_group_index so it is granted once, adds it to the nawd_grp and nawd_id lists, and unlocks
/// the matching achievement through OpenFeint. Awake must run first: it finds GameDefine and
/// creates the 50-slot lists. Nawards counts the new awards recorded since then.
/// </summary>
public class AwardManager : UnityEngine.MonoBehaviour
{
	private GameDefine GAME;

	public int[] nawd_grp;

	public int[] nawd_id;

	public int Nawards;

	public virtual void Awake()
	{
		GAME = (UnityEngine.GameObject.Find("level") as UnityEngine.GameObject).GetComponent("GameDefine") as GameDefine;
		this.Nawards = 0;
		this.nawd_grp = new int[50];
		this.nawd_id = new int[50];
	}

	public virtual string SetNewAwards()
	{
		// Every condition is tested on its own, so one race can add several awards from any group.
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_falls == 0))
		{
			this.putaward(0, 0);
		}
		if (((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_hitbyenemy == 0) && this.GAME.rule_shot))
		{
			this.putaward(0, 1);
		}
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_trick1000 > 0))
		{
			this.putaward(0, 2);
		}
		if (this.GAME.mode == GameDefine.MODE_EXHIBITION)
		{
			bool allHit = true;
			// An empty cp_hitall counts as all hit, because allHit starts true and only the loop
			// can clear it. The cp_collect check below works the same way.
			for (int i = 0; i < this.GAME.cp_hitall.Length; i++)
			{
				if (!this.GAME.cp_hitall[i])
				{
					allHit = false;
					break;
				}
			}
			if (allHit)
			{
				this.putaward(0, 3);
			}
		}
		if (this.GAME.mode == GameDefine.MODE_EXHIBITION)
		{
			bool allCollected = true;
			for (int i = 0; i < this.GAME.cp_collect.Length; i++)
			{
				if (!this.GAME.cp_collect[i])
				{
					allCollected = false;
					break;
				}
			}
			if (allCollected)
			{
				this.putaward(0, 4);
			}
		}
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_trick2000 > 0))
		{
			this.putaward(0, 5);
		}
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_specialtrick >= 3))
		{
			this.putaward(0, 6);
		}
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_bigair >= 3))
		{
			this.putaward(0, 7);
		}
		if (this.GAME.mode == GameDefine.MODE_EXHIBITION)
		{
			int i;
			// Group 1 is keyed by character. Only the index that equals the user's chosen
			// character can match, and only when the user's cp_rankp is 0.
			for (i = 0; i < GameDefine.CHR_MAX; i++)
			{
				if (this.GAME.chr[this.GAME.user] == i && this.GAME.cp_rankp[this.GAME.user] == 0)
				{
					this.putaward(1, i);
				}
			}
			if (this.GAME.grade_level == GameDefine.GRADE_A)
			{
				int fieldNo = this.GAME.getFieldNo();
				// Group 2 does the same for the current field at grade A, but getAwardFeildNo
				// turns the field number into the award index.
				for (i = 0; i < 10; i++)
				{
					if (fieldNo == i && this.GAME.cp_rankp[this.GAME.user] == 0)
					{
						this.putaward(2, this.getAwardFeildNo(i));
					}
				}
			}
		}
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_rankp[this.GAME.user] == 0 && UnityEngine.PlayerPrefs.GetInt("CHEAT_4", 0) == 1))
		{
			this.putaward(3, 2);
		}
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_rankp[this.GAME.user] == 0 && UnityEngine.PlayerPrefs.GetInt("CHEAT_5", 0) == 1))
		{
			this.putaward(3, 3);
		}
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_notfirst == 0))
		{
			this.putaward(3, 4);
		}
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_runover > 2))
		{
			this.putaward(3, 5);
		}
		if ((this.GAME.mode == GameDefine.MODE_BOSSBATTLE && this.GAME.cp_bossslash > 0))
		{
			this.putaward(3, 6);
		}
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_shotsreflect > 2))
		{
			this.putaward(3, 7);
		}
		if ((this.GAME.mode == GameDefine.MODE_EXHIBITION && this.GAME.cp_rails > 2))
		{
			this.putaward(3, 8);
		}
		// The method always returns null. Callers read the results from nawd_grp, nawd_id and
		// Nawards.
		return null;
	}

	private void putaward(int i, int j)
	{
		// An award counts as new only while its key is below 1. A repeat leaves the lists and
		// Nawards unchanged.
		if (UnityEngine.PlayerPrefs.GetInt("AWARD_" + i + "_" + j, 0) < 1)
		{
			UnityEngine.PlayerPrefs.SetInt("AWARD_" + i + "_" + j, 1);
			this.nawd_grp[this.Nawards] = i;
			this.nawd_id[this.Nawards] = j;
			this.Nawards = this.Nawards + 1;
			OpenFeint.UnlockAchievement(AwardManager.GetOFAcheivementID(i, j));
		}
	}

	public static string GetOFAcheivementID(int group, int aid)
	{
		// Group and index combine into one key: group 2, index 4 gives 124. Any key without a case
		// falls to the default string.
		int id = 100 + group * 10 + aid;
		string str = null;
		switch (id)
		{
		case 100:
		{
			str = "1328932";
			break;
		}
		case 101:
		{
			str = "1328942";
			break;
		}
		case 102:
		{
			str = "1328952";
			break;
		}
		case 103:
		{
			str = "1328962";
			break;
		}
		case 104:
		{
			str = "1328972";
			break;
		}
		case 105:
		{
			str = "1328982";
			break;
		}
		case 106:
		{
			str = "1328992";
			break;
		}
		case 107:
		{
			str = "1329002";
			break;
		}
		case 110:
		{
			str = "1329012";
			break;
		}
		case 111:
		{
			str = "1329022";
			break;
		}
		case 112:
		{
			str = "1329032";
			break;
		}
		case 113:
		{
			str = "1329042";
			break;
		}
		case 114:
		{
			str = "1329052";
			break;
		}
		case 115:
		{
			str = "1329062";
			break;
		}
		case 116:
		{
			str = "1329072";
			break;
		}
		case 117:
		{
			str = "1329082";
			break;
		}
		case 120:
		{
			str = "1329102";
			break;
		}
		case 121:
		{
			str = "1329112";
			break;
		}
		case 122:
		{
			str = "1329122";
			break;
		}
		case 123:
		{
			str = "1329132";
			break;
		}
		case 124:
		{
			str = "1329142";
			break;
		}
		case 125:
		{
			str = "1329162";
			break;
		}
		case 126:
		{
			str = "1329172";
			break;
		}
		case 127:
		{
			str = "1329182";
			break;
		}
		case 128:
		{
			str = "1329192";
			break;
		}
		case 130:
		{
			str = "1329092";
			break;
		}
		case 131:
		{
			str = "1329202";
			break;
		}
		case 132:
		{
			str = "1329212";
			break;
		}
		case 133:
		{
			str = "1329222";
			break;
		}
		case 134:
		{
			str = "1329232";
			break;
		}
		case 135:
		{
			str = "1329262";
			break;
		}
		case 136:
		{
			str = "1329272";
			break;
		}
		case 137:
		{
			str = "1329282";
			break;
		}
		case 138:
		{
			str = "1329422";
			break;
		}
		case 140:
		{
			str = "1329242";
			break;
		}
		case 141:
		{
			str = "1329252";
			break;
		}
		default:
		{
			str = "9999999";
			break;
		}
		}
		return str;
	}

	public virtual int getAwardFeildNo(int i)
	{
		// Fields 0, 1, 6 and 7 keep their number. 2 maps to 4, 3 to 2, 4 to 5, 5 to 3 and 9 to 8.
		// Field 8 and any other value give 0.
		switch (i)
		{
		case 0:
		{
			return 0;
		}
		case 1:
		{
			return 1;
		}
		case 2:
		{
			return 4;
		}
		case 3:
		{
			return 2;
		}
		case 4:
		{
			return 5;
		}
		case 5:
		{
			return 3;
		}
		case 6:
		{
			return 6;
		}
		case 7:
		{
			return 7;
		}
		case 9:
		{
			return 8;
		}
		}
		return 0;
	}
}
