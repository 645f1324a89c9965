/*
 * Shows and hides parts of a course as the main camera moves up and down, and swaps the sky and
 * fog to match. Awake must run first: it finds the field's root object and its model children,
 * hides the collision meshes, loads the sky materials and rescales the fog table. After that, each
 * exec call reads the camera height, but only every third call does any work. That work swaps
 * between the high and low sky sets at a height set per field, steps the fog toward its band, and
 * toggles each model layer, its tagged objects in ObjectArrays and its bit in GAME.floor_mask.
 * resetCounter makes the next exec call do that work again.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class FieldMan : MonoBehaviour {
	
	/// <summary>
	/// Number of SetupFog steps used to move fog colour and density from their current values to a
	/// new target.
	/// </summary>
	const float max_frame = 30f;
	GameObject[] models;
	public GameObject stage;
	GameObject wall_col;
	GameObject floor_col;
	public int field_no;
	ObjectArrays objArrays;
	GameDefine GAME;
	/// <summary>
	/// Cached visibility for each model. Every entry starts true, so the first exec pass hides
	/// out-of-range models. With five slots, course_prop.num_models must not exceed 5.
	/// </summary>
	bool[] modelstate;
	/// <summary>
	/// Camera height for each field below which the low sky set is used; -1 means the field never
	/// switches.
	/// </summary>
	int[] mapBgChangeY;
	/// <summary>
	/// Tracks which sky set is applied: 0 for the high set, 1 for the low set.
	/// </summary>
	int skyboxIX;
	int[] _field_num;
	Material sky_h_t;
	Material sky_h_b;
	Material sky_h_s;
	Material sky_l_t;
	Material sky_l_b;
	Material sky_l_s;
	GameObject sky;
	GameObject cam;
	GameObject gameLevel;
	CourseProperty course_prop;
	WorldTourData.FOGPARAM[] fogParam;
	bool enableFog = true;
	float theCamY;
	/// <summary>
	/// Starts at -1 so the first SetupFog call always picks a new target.
	/// </summary>
	int curFogIx = -1;
	int frmCt;
	Component[] renderers;
	float rI;
	float gI;
	float bI;
	float dI;
	/// <summary>
	/// Starts at max_frame, so no fog step is applied until SetupFog has computed a first set of
	/// deltas.
	/// </summary>
	int nI = 30;
	
	public virtual void resetCounter() {
		frmCt = 0;
	}

	public virtual void Awake() {
		modelstate = new bool[5];
		for (int i = 0; i < 5; i++)
			modelstate [i] = true;
		// The loop fills only indices 0 to 9 with 4. Index 10 is set below to 1, and 0, 5 and 8
		// are overridden, so field 3 has 4 models and field 8 has 2.
		_field_num = new int[11];
		for (int i = 0; i < 10; i++)
			_field_num [i] = 4;
		_field_num [0] = _field_num [5] = 3;
		_field_num [8] = 2;
		_field_num [10] = 1;
		mapBgChangeY = new int[11];
		for (int i = 0; i < 11; i++)
			mapBgChangeY [i] = -1;
		mapBgChangeY [0] = 3234;
		mapBgChangeY [4] = 1785;
		mapBgChangeY [7] = 6625;
		// field_no must be in the range 0 to 10, or this index throws.
		models = new GameObject[_field_num [field_no]];
		GameObject data = null;
		// Fields below 10 are named with a leading zero: field 3 looks up "03" and "/03/model0"
		// through "/03/model3", while field 10 looks up "10".
		if (field_no < 10) {
			data = GameObject.Find ("0" + field_no);
			for (int i = 0; i < _field_num[field_no]; i++) {
				models[i] = GameObject.Find("/0" + field_no + "/" + "model" + i);
			}
			
		} else {
			data = GameObject.Find (string.Empty + field_no);
			for (int i = 0; i < _field_num[field_no]; i++) {
				models[i] = GameObject.Find ("/" + field_no + "/" + "model" + i);
			}
		}
		course_prop = data.GetComponent ("CourseProperty") as CourseProperty;
		wall_col = GameObject.Find ("colmodel_wall");
		floor_col = GameObject.Find ("colmodel_floor");
		// The collision meshes remain in the scene, but their renderers are turned off.
		SetTargetVisiblity (wall_col, false);
		SetTargetVisiblity (floor_col, false);

		RenderSettings.ambientLight = new Color (0.61f, 0.61f, 0.61f, 1);
		// Find Objects
		gameLevel = GameObject.Find ("level");
		GAME = gameLevel.GetComponent ("GameDefine") as GameDefine;
		cam = GameObject.Find ("Main Camera");
		objArrays = this.gameObject.GetComponent ("ObjectArrays") as ObjectArrays;
		sky = GameObject.Find ("sky");
		if (sky) {
			// Materials are assigned in child order: renderer 0 gets the top, 1 the bottom and 2
			// the side. Any further renderers keep their own material.
			renderers = sky.GetComponentsInChildren (typeof(Renderer)) as Component[];
			(cam.GetComponent ("SmoothFollow") as SmoothFollow).sbox = sky;
			var mapCode = GameSystem.GetMapCode (field_no);
			sky_h_t = Resources.Load ("sky/" + mapCode + "_h_skyb_top", typeof(Material)) as Material;
			sky_h_s = Resources.Load ("sky/" + mapCode + "_h_skyb_side", typeof(Material)) as Material;
			sky_h_b = Resources.Load ("sky/" + mapCode + "_h_skyb_bot", typeof(Material)) as Material;
			int skyIx = 0;
			foreach (Renderer r1 in renderers) {
				if (skyIx == 2)
					r1.material = sky_h_s;
				else if (skyIx == 0)
					r1.material = sky_h_t;
				else if (skyIx == 1)
					r1.material = sky_h_b;
				skyIx ++;
			}
			// Only fields 0, 4 and 7 have a switch height in mapBgChangeY, so only they load the
			// low set.
			if (field_no == 0 || field_no == 4 || field_no == 7) {
				sky_l_t = Resources.Load ("sky/" + mapCode + "_l_skyb_top", typeof(Material)) as Material;
				sky_l_s = Resources.Load ("sky/" + mapCode + "_l_skyb_side", typeof(Material)) as Material;
				sky_l_b = Resources.Load ("sky/" + mapCode + "_l_skyb_bot", typeof(Material)) as Material;
			}
		}
		if (PlayerPrefs.HasKey ("SETTING_FOG")) {
			var val = PlayerPrefs.GetString ("SETTING_FOG");
			// Fog is turned off only when the stored string is exactly "OFF".
			if (val == "OFF")
				enableFog = false;
		}
		if (enableFog) {
			WorldTourData wtd = gameLevel.GetComponent (typeof(WorldTourData)) as WorldTourData;
			// This array belongs to WorldTourData and is scaled in place, so running Awake twice
			// on the same data would divide it by 31 again.
			fogParam = wtd.mapFogParam [field_no];
			for (int i = 0; i < fogParam.Length; i++) {
				// Dividing by 31 maps a stored 31 to a colour of 1.0. The +200 below raises every
				// band's height threshold.
				fogParam[i].r = fogParam[i].r / 31f;
				fogParam[i].g = fogParam[i].g / 31f;
				fogParam[i].b = fogParam[i].b / 31f;
				fogParam[i].a = fogParam[i].a / 31f;
				fogParam[i].camy = fogParam[i].camy + 200;
			}
			RenderSettings.fogDensity = 0.0005f;
			RenderSettings.fogStartDistance = 500;
			RenderSettings.fogEndDistance = 30000;
			RenderSettings.fogMode = FogMode.Exponential;
			// A huge camera height means no band's camy is above it, so the first SetupFog call
			// falls back to index 0.
			theCamY = 999999;
			SetupFog();
		}
		RenderSettings.fog = enableFog;
		RenderSettings.skybox = null;
		frmCt = 0;
	}

	public virtual void SetTargetVisiblity (GameObject Target, bool visib)
	{
		Component[] rrr = Target.GetComponentsInChildren (typeof(Renderer)) as Component[];
		foreach (Renderer r2 in rrr) {
			r2.enabled = visib;
		}
	}

	public virtual void SetTargetVisiblityRail (GameObject Target, bool visib)
	{
		Transform defSm = Target.transform.Find ("disp") as Transform;
		if (defSm) {
			Component[] rr = defSm.gameObject.GetComponentsInChildren (typeof(Renderer)) as Component[];
			foreach (Renderer r in rr) {
				r.enabled = visib;
			}
		}
	}

	public virtual void exec ()
	{
		theCamY = cam.transform.position.y;
		// frmCt increments on every call, so everything in this block runs on calls 0, 3, 6 and so
		// on.
		if (frmCt % 3 == 0) {
			if (mapBgChangeY [field_no] != -1) {
				if (theCamY < mapBgChangeY [field_no]) {
					// Example on field 0: at a camera height of 3000, which is below 3234, the low
					// set is applied once. At 3234 or higher, the high set comes back. A height of
					// 0 or less keeps the high set.
					if (skyboxIX == 0 && theCamY > 0) {
						var skyIx = 0;
						foreach (Renderer r1 in renderers) {
							if (skyIx == 2)
								r1.material = sky_l_s;
							else if (skyIx == 0)
								r1.material = sky_l_t;
							else if (skyIx == 1)
								r1.material = sky_l_b;
							skyIx ++;
						}
						skyboxIX = 1;
					}
				} else if (skyboxIX == 1) {
					var skyIx = 0;
					foreach (Renderer r1 in renderers) {
						if (skyIx == 2)
							r1.material = sky_h_s;
						else if (skyIx == 0)
							r1.material = sky_h_t;
						else if (skyIx == 1)
							r1.material = sky_h_b;
						skyIx ++;
					}
					skyboxIX = 0;
				}
			}
			if (enableFog)
				SetupFog ();
			int num_models = course_prop.num_models;
			float[] model_range_highs = course_prop.model_range_highs;
			float[] model_range_lows = course_prop.model_range_lows;
			GameObject data = null;
			for (int i = 0; i < num_models; i++) {
				// A model is visible only while the camera height is within its low and high
				// range, inclusive. With low 0 and high 2000, a height of 2500 hides it.
				if (theCamY > model_range_highs[i] || theCamY < model_range_lows[i]) {
					// The state check means the object-array scans run only once per transition,
					// not on every pass.
					if (modelstate[i]) {
						SetTargetVisiblity (models[i], false);
						modelstate [i] = false;
						// Model i owns bit i+12, so model 0 clears 0x1000. The & 0x1f mask keeps
						// the shift between 0 and 31.
						GAME.floor_mask = GAME.floor_mask & ~(1 << ((i + 12) & 0x1f));
						for (int j = 0; j < objArrays._symbolsN; j++) {
							data = objArrays._symbols[j] as GameObject;
							// Objects belong to a layer through the tag "draw_lyr_" followed by
							// the model index.
							if (data.tag == ("draw_lyr_" + i)) {
								SetTargetVisiblity (data, false);
								data.active = false;
							}
						}
						for (int j = 0; j < objArrays._hoopsN; j++) {
							data = objArrays._hoops[j] as GameObject;
							if (data.tag == ("draw_lyr_" + i)) {
								SetTargetVisiblity (data, false);
								data.active = false;
							}
						}
						for (int j = 0; j < objArrays._itemboxesN; j++) {
							data = objArrays._itemboxes[j] as GameObject;
							if (data.tag == ("draw_lyr_" + i)) {
								// Item boxes only have their renderers hidden; the objects
								// themselves stay active.
								SetTargetVisiblity (data, false);
							}
						}
						for (int j = 0; j < objArrays._etcobjN; j++) {
							data = objArrays._etcobj[j] as GameObject;
							if (data.tag == ("draw_lyr_" + i)) {
								SetTargetVisiblity (data, false);
								data.active = false;
							}
						}
						for (int j = 0; j < objArrays._railobjN; j++) {
							data = objArrays._railobj[j] as GameObject;
							if (data.tag == ("draw_lyr_" + i)) {
								// For rail objects, only the renderers under the child "disp" are
								// toggled.
								SetTargetVisiblityRail (data, false);
								data.active = false;
							}
						}
					}
				} else {
					if (modelstate[i] == false) {
						SetTargetVisiblity (models[i], true);
						modelstate [i] = true;
						GAME.floor_mask = GAME.floor_mask | (1 << ((i + 12) & 0x1f));
						for (int j = 0; j < objArrays._symbolsN; j++) {
							data = objArrays._symbols[j] as GameObject;
							if (data.tag == ("draw_lyr_" + i)) {
								// The object is reactivated before its renderers are enabled.
								// GetComponentsInChildren skips inactive objects by default, so
								// the reverse order would find no renderers. Hiding works the
								// other way round for the same reason.
								data.active = true;
								SetTargetVisiblity (data, true);
							}
						}
						for (int j = 0; j < objArrays._hoopsN; j++) {
							data = objArrays._hoops[j] as GameObject;
							if (data.tag == ("draw_lyr_" + i)) {
								data.active = true;
								SetTargetVisiblity (data, true);
							}
						}
						for (int j = 0; j < objArrays._itemboxesN; j++) {
							data = objArrays._itemboxes[j] as GameObject;
							if (data.tag == ("draw_lyr_" + i)) {
								SetTargetVisiblity (data, true);
							}
						}
						for (int j = 0; j < objArrays._etcobjN; j++) {
							data = objArrays._etcobj[j] as GameObject;
							if (data.tag == ("draw_lyr_" + i)) {
								data.active = true;;
								SetTargetVisiblity (data, true);
							}
						}
						for (int j = 0; j < objArrays._railobjN; j++) {
							data = objArrays._railobj[j] as GameObject;
							if (data.tag == ("draw_lyr_" + i)) {
								data.active = true;
								SetTargetVisiblityRail (data, true);
							}
						}
					}
				}
			}
		}
		frmCt ++;
	}
	
	public virtual void SetupFog ()
	{
		int ix = 0;
		// Scans from the last band down and takes the first one whose camy is above the camera.
		// With thresholds 5000, 3000 and 1000 and a camera at 2000, it picks index 1. If no band
		// matches, it uses index 0. An empty table makes fogParam[0] throw.
		for (int i = fogParam.Length - 1; i >= 0; i--) {
			if (theCamY < fogParam[i].camy) {
				ix = i;
				break;
			}
		}
		// A new target starts only when the band changes and is not exactly one below the current
		// band, except for band 0. Going from 2 to 1 keeps stepping toward band 2; going from 1 to
		// 2, or from 3 to 1, restarts the transition. This call returns without applying a step.
		if (curFogIx != ix && (ix != curFogIx - 1 || ix == 0)) {
			nI = 0;
			// Each delta is (current - target) / 30, so 30 subtractions land on the target.
			rI = RenderSettings.fogColor.r - fogParam[ix].r;
			rI = rI / max_frame;
			gI = RenderSettings.fogColor.g - fogParam[ix].g;
			gI = gI / max_frame;
			bI = RenderSettings.fogColor.b - fogParam[ix].b;
			bI = bI / max_frame;
			curFogIx = ix;
			// The target density falls as the offset grows: an offset of 20000 gives 0.00005, and
			// an offset of 0 gives 0.0009.
			dI = RenderSettings.fogDensity - (0.00005f + ((20000f - UnityBuiltins.parseFloat(fogParam[ix].offset)) / 20000f) * 0.00085f);
			dI = dI / max_frame;
			return;
		}
		// Because exec calls this only every third call, a full 30-step transition takes 90 exec
		// calls.
		if (nI < max_frame) {
			RenderSettings.fogDensity = RenderSettings.fogDensity - dI;
			Color fogColor = RenderSettings.fogColor;
			fogColor.r = fogColor.r - rI;
			fogColor.g = fogColor.g - gI;
			fogColor.b = fogColor.b - bI;
			RenderSettings.fogColor = fogColor;
			nI ++;
		}
	}
	
	public virtual void init_model ()
	{
	}
	
	public virtual void Main ()
	{
	}
}
