using UnityEngine;
using Xunit;

// The riders on the stand-in course: one floor falling toward +z, as the course falls from its start.
public class RidingTests
{
	static PlayerControl User { get { return Play.Game._player[0]; } }
	static SpriteOverlay Hud { get { return GameObject.Find("guifront").GetComponent<SpriteOverlay>(); } }

	// The host started at a game scene with the prefs the entry screen writes, played until the countdown is over.
	static void Ride(string scene, params string[] prefs)
	{
		UnityEngine.Random.seed = 3;
		Play.StartAt(scene, prefs);
		Play.Until(() => Play.Game.status == GameDefine.STATUS_ONPLAY, 600);
	}

	static readonly string[] race = { "CHAR_SET=0", "CLASS_TYPE=2", "WHICH_WT=0", "STAGE_SET=0", "ENTER_SET=0", "GAME_MODE=3", "GAME_COURSE=jp" };

	[Fact]
	public void RidersLandAndRideTheArrowsSteerAndTheAIRidersFollowTheirRoute()
	{
		Ride("game_jp_course", race);
		Vector3 start = User.getPos();
		Play.Do("wait 60");
		Assert.Equal(PlayerDataClass.Status2.MOVE, User.getcstatus2());
		Assert.Equal(PlayerDataClass.FootAttrib.SNOW, User.getFootAttb());
		Assert.True(Play.Game.cp_speed[0] > 50f);
		Assert.True(User.getPos().z > start.z + 50f);
		Assert.InRange(User.getPos().x - start.x, -1f, 1f);
		Play.Do("hold RightArrow 40");
		Assert.True(User.getDir().x > 0.1f);
		Assert.True(User.getPos().x > start.x + 5f);
		Play.Do("hold LeftArrow 80");
		Assert.True(User.getDir().x < -0.1f);
		for (int i = 1; i < 4; i++) Assert.True(Play.Game.ai_player[i].next_position >= 2);	// past the route's first two points
		Assert.Empty(Play.Errors);
	}

	// B held crouches and its release jumps. A grab (X) let go before landing lands clean: the trick's points, and the gauge
	// fills by twice them. A spin landed sideways rolls the rider and empties the gauge.
	[Fact]
	public void JumpsWithTricksLandCleanForPointsAndGaugeOrRollAndEmptyTheGauge()
	{
		Ride("game_jp_course", race);
		Play.Do("wait 60");
		Play.Press(Hud.boxB, 20);
		Assert.Equal(PlayerDataClass.Status2.SIT_JUMP, User.getcstatus2());
		Play.Press(Hud.boxX, 6);
		Assert.Equal(PlayerDataClass.Status2.JUMP_ROTATE, User.getcstatus2());	// let go of the grab
		int gauge = Play.Game.cp_gauge[0];
		for (int i = 0; i < 30 && User.getcstatus2() != PlayerDataClass.Status2.LANDING; i++) Play.Do("wait 1");
		Assert.Equal(PlayerDataClass.Status2.LANDING, User.getcstatus2());
		Assert.True(Play.Game.cp_point[0] > 100);
		Assert.True(Play.Game.cp_gauge[0] >= gauge + 2 * Play.Game.cp_point[0]);
		Play.Do("wait 30");
		int falls = Play.Game.cp_falls;
		Play.Press(Hud.boxB, 20);
		Play.Do("hold RightArrow 15");
		Assert.Equal(PlayerDataClass.Status2.MOVE_ROLL_L, User.getcstatus2());
		Assert.True(Play.Game.cp_gauge[0] < 10);
		Assert.True(Play.Game.cp_falls > falls);
		Assert.Empty(Play.Errors);
	}

	// Grade B stage 2: the boss (10000 HP) rides its route ahead and drops walls. Steered onto its line, the rider jumps and
	// spins as it passes the boss: 2500 off. The boss then leaves the one floor's line, so the rider is put over it for the rest.
	[Fact]
	public void BossRidesItsRouteDropsWallsAndFallsToFourSpinsForAClear()
	{
		Ride("game_jp_boss", "CHAR_SET=1", "WHICH_WT=0", "ENTER_SET=0", "CLASS_TYPE=1", "STAGE_SET=1", "GAME_MODE=2");
		AIBoss route = Play.Game.boss.GetComponent<AIBoss>();
		Play.Do("wait 100", "hold LeftArrow 18", "wait 181");
		Assert.True(route.next_position >= 3);
		Assert.Contains(Play.Game.walls, w => w && w.active);
		Play.Press(Hud.boxB, 8);
		Play.Do("hold RightArrow 25");
		Assert.Equal(7500, Play.Game.boss.hit_point);
		for (int hit = 2; hit <= 4; hit++) {
			for (int i = 0; i < 150 && (Play.Game.boss.status2 != BossCtrl.ST_MOVE || User.getcstatus2() != PlayerDataClass.Status2.MOVE); i++) Play.Do("wait 1");
			Play.Press(Hud.boxB, 10);
			User.setPos(Play.Game.boss.getPos() + Vector3.up * 10f);
			Play.Do("hold RightArrow 3");
			Assert.Equal(10000 - 2500 * hit, Play.Game.boss.hit_point);
		}
		Play.Do("wait 10");
		Assert.Equal(GameDefine.RESULT_CLEAR, Play.Game.result);
		Assert.Equal(1, Play.Game.cp_bossslash);
		Assert.Empty(Play.Errors);
	}

	// Grade C stage 3: slalom in HK, the floor laid through the first hoop's foot. Steered left onto it, the rider passes
	// the hoop for 5 s more, though another trigger went through it first; the hoop counts once. The symbols stand off the
	// floor, so the rider is put at one: 100 points.
	[Fact]
	public void SlalomHoopsAddTimeOnceAndSymbolsAddPoints()
	{
		Ride("game_hk_slalom", "CHAR_SET=2", "CLASS_TYPE=2", "WHICH_WT=0", "STAGE_SET=2", "ENTER_SET=0", "GAME_MODE=1", "GAME_COURSE=hk");
		ObjectArrays course = GameObject.Find("course").GetComponent<ObjectArrays>();
		GameObject snowball = new GameObject("snowball");	// another trigger through the hoop before the rider
		snowball.AddComponent<SphereCollider>().isTrigger = true;
		snowball.transform.position = course._hoops[0].transform.position;
		Play.Do("wait 1");
		Object.Destroy(snowball);
		float time = Play.Game.cp_timeleft;
		Play.Do("hold LeftArrow 88", "wait 120");
		Assert.InRange(Play.Game.cp_timeleft, time - 2.5f, time - 1.5f);	// 7 s gone, 5 s added
		time = Play.Game.cp_timeleft;
		User.setPos(course._hoops[0].transform.position);
		Play.Do("wait 1");
		Assert.True(Play.Game.cp_timeleft < time);
		int points = Play.Game.cp_point[0];
		User.setPos(course._symbols[0].transform.position);
		Play.Do("wait 1");
		Assert.Equal(points + 100, Play.Game.cp_point[0]);
		Assert.Equal(1, Play.Game.cp_symbolcnt);
		Assert.Empty(Play.Errors);
	}
}
