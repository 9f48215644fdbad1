// The example: does Unity's part for the game's two scenes. It builds "Intro" and "00Demo" in code from the
// scripts (art is blank placeholders), starts the first, runs the frames and prints what happens.
// Arguments: seconds to run (default 120), difficulty (default 2).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// These are the objects that Host.Spawned reported during the current frame; Main logs them
	/// and then clears the list after each frame.
	/// </summary>
	static readonly List<GameObject> spawned = new List<GameObject>();
	/// <summary>
	/// Holds the last armour seen for each turret name. A turret's entry stays after the turret is
	/// destroyed, so the final report still lists it.
	/// </summary>
	static readonly Dictionary<string, int> armour = new Dictionary<string, int>();

	static int Main(string[] args)
	{
		// Seconds are parsed with the invariant culture, so "1.5" reads the same on any locale;
		// input that does not parse throws and ends the run.
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 120;
		int difficulty = args.Length > 1 ? int.Parse(args[1]) : 2;
		Host.Reset();
		Host.AddScene("Intro", BuildIntro);
		// The lambda captures difficulty, so the demo scene is built with it whenever that level
		// is loaded.
		Host.AddScene("00Demo", () => BuildDemo(difficulty));
		Host.LevelLoaded += name => Log("level loaded: " + name);
		Host.Spawned += go => spawned.Add(go);
		// Children are destroyed along with their parent and raise this event too, so only root
		// objects are logged.
		Host.Destroyed += go => { if (!go.transform.parent) Log("destroyed " + go.name); };
		Host.LoadLevel("Intro");
		// The frame count is rounded up: 120 s at the 0.02 s step gives about 6000 frames, and a
		// partial step still runs a whole frame.
		for (int frame = (int)Math.Ceiling(seconds / Host.step); frame > 0; frame--)
		{
			Host.Frame();
			// The logged position is the one Host.Clone gave the copy when Instantiate was called
			// with a position.
			foreach (GameObject go in spawned) Log("spawned " + go.name + " at " + go.transform.position);
			spawned.Clear();
			foreach (PlayerDamageControl turret in Object.FindObjectsOfType(typeof(PlayerDamageControl)))
			{
				int before;
				// The first sighting of a turret only records its armour; later changes are logged
				// as before -> after.
				if (armour.TryGetValue(turret.name, out before) && before != turret.armour) Log("armour of " + turret.name + ": " + before + " -> " + turret.armour);
				armour[turret.name] = turret.armour;
			}
		}
		Console.WriteLine("after " + seconds + " s on difficulty " + difficulty + ":");
		foreach (KeyValuePair<string, int> turret in armour)
			Console.WriteLine("  " + turret.Key + ": armour " + (GameObject.Find(turret.Key) ? turret.Value : 0));
		// This is empty when no Game has woken, for example while only the Intro scene has run, or
		// when the Game was destroyed.
		Console.WriteLine("  HUD icons lit: " + (Game.inst ? string.Join(", ", Game.inst.litIcons) : ""));
		return 0;
	}

	/// <summary>
	/// Game time is right-aligned in 7 characters, so 3.4 s prints as "   3.40 s".
	/// </summary>
	static void Log(string line) { Console.WriteLine("[" + Time.time.ToString("F2", CultureInfo.InvariantCulture).PadLeft(7) + " s] " + line); }

	/// <summary>
	/// The parent is set before the position, so position is in world space: the dish at (60,5,0)
	/// sits 3 units above its bunker at (60,2,0).
	/// </summary>
	static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent) go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	public static void BuildIntro()
	{
		GameObject intro = Make("IntroMovie", Vector3.zero);
		intro.AddComponent<GUITexture>().texture = new MovieTexture { length = 4 };
		intro.AddComponent<AudioSource>();
		intro.AddComponent<PlayIntroMovie>();
	}

	public static void BuildDemo(int difficulty)
	{
		// Game's Awake runs only in the next frame, so Game.inst is not yet set during this build;
		// the difficulty is in place before Start runs.
		Game game = Make("Game", Vector3.zero).AddComponent<Game>();
		game.pprefsGameDifficulty = difficulty;
		game.SetIcon("bonus");

		// the player's turret, CPU turrets in a row under the bombers' path, and one far off
		GameObject me = Turret("Me", new Vector3(0, 2, 0), "Me");
		PlayerMainLogic brain = me.AddComponent<PlayerMainLogic>();
		me.AddComponent<GUITurretAimAtTarget>();
		Make("barrel", new Vector3(0, 3, 2), me.transform).AddComponent<GUITurretAimGunBarrel>();
		// The camera mount sits 8 behind and 4 above the turret's centre (y 6 against 2).
		Transform camMount = Make("camMount", new Vector3(0, 6, -8), me.transform).transform;
		Turret("CPU north", new Vector3(0, 2, 60), "CPU").AddComponent<CPUDamageControl>();
		Turret("CPU south", new Vector3(0, 2, -80), "CPU").AddComponent<CPUDamageControl>();
		Turret("CPU far", new Vector3(150, 2, 150), "CPU").AddComponent<CPUDamageControl>();

		// The camera is not parented; it starts at the mount's world position and is given the
		// mount through trackingPosition.
		GameObject cam = Make("Main Camera", camMount.position, null, "MainCamera");
		cam.AddComponent<Camera>();
		MainPanoCameraLogic pano = cam.AddComponent<MainPanoCameraLogic>();
		pano.trackingPosition = camMount;
		pano.myTurretsBrain = brain;
		cam.AddComponent<GlowEffect>();
		cam.AddComponent<MotionBlur>();
		cam.AddComponent<CameraSetup>();
		cam.AddComponent<FogOff>();
		cam.AddComponent<FramesPerSecond>();

		GameObject sun = Make("Sun", new Vector3(0, 100, 0));
		sun.AddComponent<Light>();
		sun.AddComponent<LightSetup>();

		// a flat 400 x 400 terrain mesh in cells of 20
		GameObject terrain = Make("Terrain", Vector3.zero, null, "terrain");
		// A 20 x 20 grid of cells needs 21 x 21 vertices, running from -200 to 200 on x and z, and
		// 6 triangle indices (2 triangles) per cell.
		Vector3[] vertices = new Vector3[21 * 21];
		int[] triangles = new int[20 * 20 * 6];
		for (int z = 0, t = 0; z <= 20; z++)
			for (int x = 0; x <= 20; x++)
			{
				vertices[z * 21 + x] = new Vector3(x * 20 - 200, 0, z * 20 - 200);
				// The last row and column only supply vertices; no cell starts there, so t stops
				// at exactly 2400 indices.
				if (x == 20 || z == 20) continue;
				int i = z * 21 + x;
				// The cell whose first corner is vertex i uses (i, i+21, i+1) and (i+1, i+21,
				// i+22); for i = 0 that is 0,21,1 and 1,21,22.
				foreach (int corner in new[] { i, i + 21, i + 1, i + 1, i + 21, i + 22 }) triangles[t++] = corner;
			}
		// Normals and bounds are recalculated only after both arrays are set, so they match the
		// finished grid.
		Mesh ground = new Mesh { vertices = vertices, triangles = triangles };
		ground.RecalculateNormals();
		ground.RecalculateBounds();
		terrain.AddComponent<MeshFilter>().mesh = ground;
		terrain.AddComponent<MeshCollider>();
		TerrainLogic terrainLogic = terrain.AddComponent<TerrainLogic>();
		terrainLogic.holeDepth = 2;
		terrainLogic.holeDiameter = 20;

		// The waypoints sit 60 above the terrain's south and north edges; the north one is turned
		// 180° so it faces back along -z.
		Make("bomberWP south", new Vector3(0, 60, -200), null, "bomberWP");
		Make("bomberWP north", new Vector3(0, 60, 200), null, "bomberWP").transform.rotation = Quaternion.Euler(0, 180, 0);

		// the bomb: falls, and its explosion clears itself away
		GameObject explosion = Host.Prefab(Make("explosion", Vector3.zero));
		explosion.AddComponent<ExplodeTimer>().timeOut = 2;
		GameObject bomb = Host.Prefab(Make("bomb", Vector3.zero));
		Rigidbody bombBody = bomb.AddComponent<Rigidbody>();
		bomb.AddComponent<BombLogic>().explosionBombPrefab = explosion.transform;

		// the bomber: grows in, flies forward, bombs the first turret under it, shrinks away
		GameObject bomber = Host.Prefab(Make("bomber", Vector3.zero));
		BomberLogic bomberLogic = bomber.AddComponent<BomberLogic>();
		bomber.AddComponent<BomberPropulsion>().movementSpeed = 20;
		Bombardier bombardier = bomber.AddComponent<Bombardier>();
		BomberDamageControl bomberArmour = bomber.AddComponent<BomberDamageControl>();
		bomber.AddComponent<NetworkView>();
		bomberLogic.bombardier = bombardier;
		// Body, bombDoors and dropPoint are children of the bomber, and bombardier and
		// bomberArmour refer to its own components, so a clone gets these references pointed at
		// its own parts; the bomb and explosion prefabs stay shared.
		bomberLogic.bomberBody = Make("body", Vector3.zero, bomber.transform).transform;
		bomberLogic.bomberBody.localScale = Vector3.zero;
		bomberLogic.bombDoors = Make("bombDoors", Vector3.zero, bomber.transform).transform;
		bomberLogic.bombDoors.gameObject.AddComponent<Animation>();
		bomberLogic.dropPoint = Make("dropPoint", new Vector3(0, -2, 0), bomber.transform).transform;
		bomberLogic.localObjScale = 1;
		bomberLogic.fadeSpeed = 1;
		bombardier.bomb = bombBody;
		bombardier.bomberBrain = bomberLogic;
		bomberArmour.explosion = explosion.transform;
		bomberArmour.brains = bomberLogic;
		// Bomber Command holds the bomber prefab's transform, not a live bomber.
		Make("Bomber Command", Vector3.zero).AddComponent<BomberCommandLogic>().bomber = bomber.transform;

		// the radar bonus bunker
		GameObject bunker = Make("radar bunker", new Vector3(60, 2, 0));
		bunker.AddComponent<BoxCollider>();
		bunker.AddComponent<NetworkView>();
		BonusBunkerLogic bunkerLogic = bunker.AddComponent<BonusBunkerLogic>();
		bunkerLogic.bunkerType = "radar";
		bunker.AddComponent<DestroyBunker>().brain = bunkerLogic;
		Make("dish", new Vector3(60, 5, 0), bunker.transform).AddComponent<radarDish>().rotSpeed = 45;

		// map icons
		foreach (GameObject go in new[] { me, bunker })
		{
			// Each icon floats 50 above its object; the turret flag is true only for the player's
			// icon.
			GameObject icon = Make(go.name + " icon", go.transform.position + new Vector3(0, 50, 0));
			icon.AddComponent<Renderer>();
			icon.AddComponent<MapIconOnOff>().turret = go == me;
		}
	}

	static GameObject Turret(string name, Vector3 position, string tag)
	{
		GameObject turret = Make(name, position, null, tag);
		// Every turret, player or CPU, gets a 6 x 4 x 6 box collider.
		turret.AddComponent<BoxCollider>().size = new Vector3(6, 4, 6);
		if (tag == "Me") turret.AddComponent<PlayerDamageControl>();
		return turret;
	}
}
