// The game scenes game_<course>_<mode> as Unity would load them: the root objects the round looks up, with blank placeholders
// for their inspector values (the course models and collision meshes are empty: the course itself is art).
using System;
using UnityEngine;

public static class GameScenes
{
	static readonly string[] courses = { "jp", "sf", "fr", "ny", "de", "hk", "uk", "ca", "it", "ch", "sp" };
	static readonly string[] modes = { "course", "slalom", "boss", "trickm", "event" };
	static readonly int[] models = { 3, 4, 4, 4, 4, 3, 4, 4, 2, 4, 1 };	// course models per field, as FieldMan counts them

	// Children of each item in the pool, by item script
	static readonly (Type, string)[] items = {
		(typeof(ItemParachute), ""), (typeof(ItemFog), "fog_cld/sp1_1 fog_cld/sp1_2 fog_cld/sp1_3 fog_cld/sp1_4"),
		(typeof(ItemInvisible), "inv_cld/sp1_1 inv_cld/sp1_2 inv_cld/sp1_3 inv_cld/sp1_4"), (typeof(ItemNitro), "nitrocenter"),
		(typeof(ItemSleep), "sp1 sp2 sp3 sleep_cld/sp1_1 sleep_cld/sp1_2 sleep_cld/sp1_3 sleep_cld/sp1_4"),
		(typeof(ItemTurbo), "turbocenter"), (typeof(ItemTon), "") };

	// Children of the hit effect of each shot type (LB FB IN SW SH MI PN SB), as ShotHit finds them
	static readonly string[] hits = {
		"hit_lb", "hit_1 hit_2 hit_3 hit_4", "hit_in1 inbreak/inb_1 inbreak/inb_2 inbreak/inb_3 inbreak/inb_4",
		"sw/hit_sw_0 sw/hit_sw_1 sw/hit_sw_2 sw/hit_sw_3 sw/hit_sw_4 conf",
		"hit_sh/ring_1 hit_sh/ring_2 hit_sh/star_1 hit_sh/star_2 hit_sh/star_3 hit_sh/star_4 hit_sh/star_5 hit_sh/star_6 hit_sh/star_7 hit_sh/star_8",
		"ball", "hit_pg/hit_pg_1 hit_pg/hit_pg_2 hit_pg/hit_pg_3 hit_pg/hit_pg_4 conf", "ball" };

	// A child at path under parent (made with the parts on the way), with these components.
	static GameObject Child(GameObject parent, string path, params Type[] components)
	{
		Transform t = parent.transform;
		foreach (string part in path.Split('/')) {
			Transform next = t.Find(part);
			if (next == null) { next = new GameObject(part).transform; next.parent = t; }
			t = next;
		}
		foreach (Type c in components) t.gameObject.AddComponent(c);
		return t.gameObject;
	}

	static void Children(GameObject parent, string paths)
	{
		foreach (string path in paths.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) Child(parent, path);
	}

	public static bool Build(string name)
	{
		string[] p = name.Split('_');
		int field = p.Length == 3 ? Array.IndexOf(courses, p[1]) : -1;
		if (p[0] != "game" || field < 0 || Array.IndexOf(modes, p[2]) < 0) return false;
		Level();
		Course(field);
		Gui("guifront", typeof(SpriteOverlay)).GetComponent<SpriteOverlay>().matl = Scenes.Blank<Material>("gui_front");
		Gui("guiback", typeof(SpriteGUI)).GetComponent<SpriteGUI>().matl = Scenes.Blank<Material>("gui_back");
		Gui("guieffect", typeof(SpriteEffect)).GetComponent<SpriteEffect>().matl = Scenes.Blank<Material>("gui_effect");
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<SmoothFollow>().commBGM = Scenes.Blank<AudioClip>("bgm_commendation");
		Child(cam, "dlight");
		Child(cam, "cover");
		return true;
	}

	// "level": the game loop and its system, three sound sources, and the item and shot pools GameDefine hands out.
	static void Level()
	{
		GameObject level = new GameObject("level");
		GameDefine game = level.AddComponent<GameDefine>();
		level.AddComponent<GameSystem>();
		level.AddComponent<WorldTourData>();
		for (int i = 0; i < 3; i++) Child(level, "sound" + i, typeof(AudioSource));
		game.rank = new RankTmp[] { new RankTmp(), new RankTmp(), new RankTmp(), new RankTmp() };
		GameObject[][] pools = new GameObject[items.Length + 1][];
		for (int k = 0; k <= items.Length; k++) {
			pools[k] = new GameObject[4];
			for (int i = 0; i < 4; i++) {
				if (k == items.Length) { pools[k][i] = Child(level, "item_pool/ex" + i, typeof(EffectCtrl)); continue; }
				pools[k][i] = Child(level, "item_pool/" + items[k].Item1.Name + i, typeof(ItemIFace), items[k].Item1);
				Children(pools[k][i], items[k].Item2);
			}
		}
		game.chutes = pools[0]; game.fogs = pools[1]; game.invisibles = pools[2]; game.nitros = pools[3];
		game.sleeps = pools[4]; game.turbos = pools[5]; game.tons = pools[6]; game.exs = pools[7];	// exs: the mark over a shot's target
		game.mines = new GameObject[10]; game.walls = new GameObject[10]; game.smhits = new GameObject[10];	// filled from Resources when used
		GameObject reflect = Child(level, "shot_pool/reflect", typeof(ShotHit));
		Child(reflect, "ball");
		game.shot_go = new GameObject[8];
		game.shothit_go = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			game.shot_go[i] = Child(level, "shot_pool/shot" + i, typeof(SphereCollider), typeof(ShotCtrl));
			Trigger(game.shot_go[i], 20f);	// the shot's hit size (ShotDataClass coli_size, normal move)
			game.shot_go[i].GetComponent<ShotCtrl>().reflect_prefab = reflect;
			Child(game.shot_go[i], "ball");
			game.shothit_go[i] = Child(level, "shot_pool/hit" + i, i == GameDefine.SHOT_TYPE_MI ? new[] { typeof(ShotHit), typeof(MissleHit), typeof(SphereCollider) } : new[] { typeof(ShotHit) });
			if (i == GameDefine.SHOT_TYPE_MI) Trigger(game.shothit_go[i], 40f);	// the missile's blast
			Children(game.shothit_go[i], hits[i]);
		}
	}

	// "course" (FieldMan, the podium), the course root "0<field>" with its models, the sky box and the collision meshes
	// (the floor's: one wide box of snow on the layer every floor mask has, laid by CourseFloor).
	static void Course(int field)
	{
		GameObject course = new GameObject("course");
		FieldMan fieldMan = course.AddComponent<FieldMan>();
		course.AddComponent<ObjectArrays>();
		fieldMan.field_no = field;
		fieldMan.stage = Child(course, "stage");
		GameObject root = new GameObject(field < 10 ? "0" + field : "" + field);
		CourseProperty prop = root.AddComponent<CourseProperty>();
		prop.num_models = models[field];
		prop.model_range_highs = new float[prop.num_models];
		prop.model_range_lows = new float[prop.num_models];
		for (int i = 0; i < prop.num_models; i++) {
			Child(root, "model" + i);
			prop.model_range_highs[i] = 100000f;
			prop.model_range_lows[i] = -100000f;
		}
		GameObject sky = new GameObject("sky");
		foreach (string side in new[] { "top", "bottom", "side" }) Child(sky, side, typeof(MeshRenderer));
		GameObject floor = Child(new GameObject("colmodel_floor"), "floor", typeof(BoxCollider), typeof(MeshRenderer), typeof(CourseFloor));
		floor.layer = 8;
		floor.GetComponent<MeshRenderer>().material = new Material { name = "_SNOW" };
		new GameObject("colmodel_wall");
	}

	static void Trigger(GameObject go, float radius)
	{
		SphereCollider ball = go.GetComponent<SphereCollider>();
		ball.isTrigger = true;
		ball.radius = radius;
	}

	static GameObject Gui(string name, Type script)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<SpriteManager>();
		go.AddComponent(script);
		return go;
	}
}

// The stand-in course's floor: once the round has placed its riders (and the boss), a box 100000 wide whose top falls toward +z
// (every course starts facing +z) from the AI route's first point through its second (in a slalom, from under the rider through
// the first hoop's foot), lowered where needed to lie just under every rider.
public class CourseFloor : MonoBehaviour
{
	void Update()
	{
		GameDefine game = GameObject.Find("level").GetComponent<GameDefine>();
		if (game._player == null || game._player.Length == 0 || !game._player[0]) return;
		AIRouteDataClass.AIPosition r0 = AIRouteDataClass.GetRoutePosition(game.getFieldNo(), 0, 0), r1 = AIRouteDataClass.GetRoutePosition(game.getFieldNo(), 0, 1);
		Vector3 at = game._player[0].transform.position;
		if (game.mode == GameDefine.MODE_SLALOM) { r0.y = at.y - 5f; r0.z = at.z; r1.y = game.gimmick.hoop_pos[0].y; r1.z = game.gimmick.hoop_pos[0].z; }
		float fall = (r0.y - r1.y) / (r1.z - r0.z);
		at.y = r0.y + fall * (r0.z - at.z);
		foreach (PlayerControl p in game._player) if (p) at.y = Mathf.Min(at.y, p.transform.position.y + fall * (p.transform.position.z - at.z) - 5f);
		if (game.boss) at.y = Mathf.Min(at.y, game.boss.transform.position.y + fall * (game.boss.transform.position.z - at.z) - 5f);
		transform.rotation = Quaternion.Euler(Mathf.Atan2(fall, 1f) * Mathf.Rad2Deg, 0f, 0f);
		transform.localScale = new Vector3(100000f, 100f, 100000f);
		transform.position = at - transform.up * 50f;
		enabled = false;
	}
}
