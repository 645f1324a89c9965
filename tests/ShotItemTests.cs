using System;
using System.Linq;
using UnityEngine;
using Xunit;
using S2 = PlayerDataClass.Status2;

public class ShotItemTests
{
	static PlayerControl Me { get { return Play.Game._player[0]; } }

	// The world tour's first race (JP) with this character, from its scene as after the menu, ridden for 2 s after the start.
	static void Race(int chr)
	{
		UnityEngine.Random.seed = 1;
		Play.StartAt("game_jp_course", "CHAR_SET=" + chr, "CLASS_TYPE=2", "WHICH_WT=0", "STAGE_SET=0", "ENTER_SET=0", "GAME_MODE=3", "GAME_COURSE=jp");
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY);
		Play.Do("wait 60");
	}

	// A tap of the mouse on a HUD button box.
	static void Press(Func<SpriteOverlay, Rect> box) { Play.Press(box(GameObject.Find("guifront").GetComponent<SpriteOverlay>()), 1); }

	// Waits seconds less half a second: still under it; a second later: over.
	static void Lasts(double seconds, Func<bool> under)
	{
		if (seconds > 0) {
			// At 30 frames a second, 3 s waits 75 frames, then 30 more: half a second before and
			// after.
			Play.Do("wait " + (int)(seconds * 30 - 15));
			Assert.True(under());
		}
		// A state with no time of its own is only checked to be over after 3 s.
		Play.Do(seconds > 0 ? "wait 30" : "wait 90");
		Assert.False(under());
	}

	// With a full gauge (SHOTLVL_3) the character's shot flies at the rival just ahead; the rival takes its state for its time.
	[Theory]
	[InlineData(0, S2.ESHOCK, 3)]	// Slash's lightning
	[InlineData(2, S2.FREEZE, 10)]	// ice needle
	[InlineData(3, S2.CONFUSION, 10)]	// shock wave
	[InlineData(6, S2.PH_FLY, 10)]	// penguins: the slow-down flag, no state
	[InlineData(5, S2.BLOW_OFF_RISE, 0)]	// missile: its blast blows the rival up
	public void FullGaugeShotHitsARivalWithItsStateForItsTime(int chr, S2 state, double seconds)
	{
		Race(chr);
		// Putting the rival 200 ahead along the user's heading makes it the rival just ahead.
		Play.Game._player[1].setPos(Me.getPos() + Me.getDir() * 200f);
		Play.Game.GaugeAdd(0, GameDefine.CP_GAUGE_MAX);
		Play.Do("wait 2");	// the gauge is looked at every other frame
		Press(o => o.boxA);
		Play.Until(() => Play.Game.shot_go[chr].active, 30);
		// The level-3 shot spends the gauge down below a third.
		Assert.True(Play.Game.cp_gauge[0] < 3333);
		ShotHit hit = Play.Game.shothit_go[chr].GetComponent<ShotHit>();
		Play.Until(() => hit.gameObject.active, 60);
		PlayerControl rival = hit.hit_char;
		Assert.NotEqual(Me, rival);
		Assert.True(Play.Game.cp_hitall[rival.getControlNo()]);
		Lasts(seconds, () => state == S2.PH_FLY ? rival.getFlagPengies() : rival.getcstatus2() == state);
		Assert.Empty(Play.Errors);
	}

	// A needs a third of the gauge: below it nothing flies; a third-full gauge fires a level-1 shot (the ice needle freezes for 7 s).
	[Fact]
	public void ShotNeedsAThirdOfTheGaugeAndItsLevelFollowsTheGauge()
	{
		Race(2);
		Play.Game._player[1].setPos(Me.getPos() + Me.getDir() * 200f);
		// 3300 is just under a third. The 30 frames that follow ride it past 3333 but short of two
		// thirds, so the second press fires level 1.
		Play.Game.GaugeAdd(0, 3300 - Play.Game.cp_gauge[0]);
		Play.Do("wait 2");
		Press(o => o.boxA);
		Play.Do("wait 30");
		Assert.False(Play.Game.shot_go[2].active);
		Assert.InRange(Play.Game.cp_gauge[0], 3333, 6665);
		Press(o => o.boxA);
		ShotHit hit = Play.Game.shothit_go[2].GetComponent<ShotHit>();
		Play.Until(() => hit.gameObject.active, 90);
		PlayerControl rival = hit.hit_char;
		Lasts(7, () => rival.getcstatus2() == S2.FREEZE);
	}

	static bool Under(PlayerControl p, int item)
	{
		switch (item) {
		case 0: return p.getFlag_turbo();
		case 1: return p.getFlag_nitro();
		case 3: return p.getFlagParachute();
		case 4: return p.getFlagInvisible();
		case 6: return p.getcstatus2() == S2.WALL_HIT;
		case 7: return p.getcstatus2() == S2.BLOW_OFF_RISE;
		case 8: return p.getflag1000t();
		case 10: return p.getFlagFog();
		// Sleep counts only with both its flag and its state.
		default: return p.getFlagSleep() && p.getcstatus2() == S2.SLEEP;
		}
	}

	// An item box touched again and again (its roulette is luck) until it gives the item; X uses it on its target for its time.
	[Theory]
	[InlineData(0, 7)]	// turbo, self
	[InlineData(1, 2.5)]	// nitro, self
	[InlineData(3, 5)]	// parachute on a rival
	[InlineData(4, 15)]	// invisible, self
	[InlineData(6, 0)]	// wall left behind: the rival riding into it hits it
	[InlineData(7, 0)]	// mine left behind: the rival riding onto it is blown up
	[InlineData(8, 1.5)]	// 1000T on a rival
	[InlineData(10, 15)]	// fog on a rival
	[InlineData(11, 7)]	// sleep on a rival
	public void ItemBoxRouletteGivesTheItemAndXUsesItOnItsTargetForItsTime(int item, double seconds)
	{
		Race(0);
		Transform box = GameObject.Find("course").GetComponent<ObjectArrays>()._itemboxes[0].transform;
		// Up to 100 tries, until the roulette lands on the item.
		for (int i = 0; i < 100 && Play.Game.cp_item[0] != item; i++) {
			// speed/30 is one frame's travel, so the box sits where the rider will be next frame.
			box.position = Me.getPos() + Me.getSpeed() / 30f;
			Play.Do("wait 1");
			Assert.Equal(GameDefine.ITEM_RANDOM, Play.Game.cp_item[0]);
			Play.Do("wait 30");
			Assert.Equal(1, Play.Game.cp_icnt[0]);
			// Lifted 1000 up, the box can't be touched again until it is moved back.
			box.position += Vector3.up * 1000f;
		}
		Press(o => o.boxX);
		Assert.Equal(GameDefine.ITEM_NONE, Play.Game.cp_item[0]);
		if (item == 6 || item == 7) {
			Play.Do("wait 20");
			// Of the left-behind items, this takes the live one of this type within 300 of the
			// user.
			ItemIFace left = Play.Game.live_iface.First(f => f && !f.isDestroy && f.itype == item && (f.transform.position - Me.getPos()).magnitude < 300);
			for (int i = 0; i < 20 && !Under(Play.Game._player[1], item); i++) {	// a rival out of the camera's sight may get through by luck
				// Each try lifts the rival and drops it onto the item, so it rides into it afresh.
				Play.Game._player[1].setPos(left.transform.position + Vector3.up * 500f);
				Play.Do("wait 1");
				Play.Game._player[1].setPos(left.transform.position);
				Play.Do("wait 2");
			}
		}
		// Exactly one player may be under the item.
		PlayerControl target = Play.Game._player.Single(p => Under(p, item));
		// Only turbo, nitro and invisible act on the user.
		Assert.Equal(item == 0 || item == 1 || item == 4, target == Me);
		Lasts(seconds, () => Under(target, item));
		Assert.Empty(Play.Errors);
	}
}
