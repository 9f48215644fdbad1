/*
 * Scene tests for the larger game flows: bomber runs from command to bombing, dropship landings of
 * CPU turrets, and terrain dented by damage. Prefabs made with Host.Prefab stay out of the live
 * scene and are cloned by the scripts under test. Time is advanced with Host.Run or with frame
 * loops capped by a count, and the tests then check object counts, positions, armour and lit
 * icons.
 */
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameplayTests : SceneTest
{
	[Fact]
	public void BomberCommandSendsOneBomberPerCountdownFromAWaypoint()
	{
		Game game = NewGame(1);
		GameObject bomber = Host.Prefab(new GameObject("bomber"));
		Add<BomberCommandLogic>("command").bomber = bomber.transform;
		Place("wp", new Vector3(5, 60, 0), "bomberWP");
		// The first bomber is expected to appear between 54.9 s and 65.1 s, at the waypoint. Over
		// the next 400 s, between 1 and 5 bombers should be present at once.
		Host.Run(54.9f);
		Assert.Equal(0, Count("mrBomber"));
		Host.Run(10.2f);
		Assert.Equal(1, Count("mrBomber"));
		Near(new Vector3(5, 60, 0), GameObject.Find("mrBomber").transform.position);
		Assert.Contains("bomber", game.litIcons);
		Host.Run(400);
		Assert.InRange(Count("mrBomber"), 1, 5);

		// The second phase starts again from an empty host. It checks that no bomber comes while
		// beginPlay is false, even after 110 s, and that one comes within 25 s of it being set.
		Host.Reset();
		game = NewGame(2);
		Add<BomberCommandLogic>("command").bomber = Host.Prefab(new GameObject("bomber")).transform;
		Place("wp", Vector3.zero, "bomberWP");
		Host.Frame();
		game.beginPlay = false;
		Host.Run(110);
		Assert.Equal(0, Count("mrBomber"));
		game.beginPlay = true;
		Host.Run(25);
		Assert.Equal(1, Count("mrBomber"));
	}

	[Fact]
	public void ABomberOverATurretBombsItShrinksAwayAndPutsTheIconOut()
	{
		Host.AddScene("00Demo", () => Program.BuildDemo(2));
		Host.LoadLevel("00Demo");
		BombLogic bomb = null;
		// Keeps only the first spawned object that carries BombLogic; later spawns leave bomb
		// unchanged because of the ??.
		Host.Spawned += go => bomb = bomb ?? go.GetComponent<BombLogic>();
		PlayerDamageControl me = GameObject.Find("Me").GetComponent<PlayerDamageControl>();
		BomberLogic bomber = null;
		// Waits at most 3000 frames for a bomber to exist. The loop header runs one frame after
		// each check.
		for (int frame = 0; frame < 3000 && !bomber; frame++, Host.Frame())
			bomber = Object.FindObjectOfType(typeof(BomberLogic)) as BomberLogic;
		Assert.Equal("mrBomber", bomber.name);
		Assert.Contains("bomber", Game.inst.litIcons);
		Vector3 start = bomber.transform.position;
		Host.Run(2.5f);
		// After 2.5 s the body's x scale should be about 1, checked to one decimal place, and the
		// bomber should have moved more than 40 units.
		Assert.Equal(1, bomber.bomberBody.localScale.x, 1);
		Assert.True(Vector3.Distance(start, bomber.transform.position) > 40);
		while (!bomber.bombDropped) Host.Frame();
		Assert.True(bomber.bombDoors.animation.isPlaying);
		Host.Run(9);
		Assert.Same(bomber, bomb.bomberBrain);
		Assert.False(bomb);
		Assert.True(me.armour < 100);
		Assert.False(bomber);
		Assert.DoesNotContain("bomber", Game.inst.litIcons);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ADropshipLandsACpuTurretAndLeaves()
	{
		Game game = NewGame();
		game.numCPUsSpawn = 1;
		game.pprefsWhichLevel = 4;
		// A 400 by 1 by 400 box centred at y -0.5 puts the ground's top surface at y 0.
		Place("ground", new Vector3(0, -0.5f, 0), "terrain").AddComponent<BoxCollider>().size = new Vector3(400, 1, 400);
		Place("wp", new Vector3(-200, 80, 0), "bomberWP");
		GameObject ship = Host.Prefab(new GameObject("dropship"));
		DropShipLogic logic = ship.AddComponent<DropShipLogic>();
		// All four CPU prefab slots share one prefab, so the landed turret is the same whichever
		// slot is chosen.
		logic.cpuPrefab1 = logic.cpuPrefab2 = logic.cpuPrefab3 = logic.cpuPrefab4 = Host.Prefab(new GameObject("cpu")).transform;
		new GameObject("Sphere").transform.parent = ship.transform;
		DropShipCommandLogic command = Add<DropShipCommandLogic>("command");
		command.dropship = ship.transform;
		Host.Frame();
		command.PlanNewDropShipRun(new Vector3(10, 0, 10));
		Host.Run(9.9f);
		Assert.Equal(0, Count("dropship(Clone)"));
		bool landedWithFlag = false;
		// Records dropShipSent on every frame, so after the loop it holds the flag's value on the
		// frame the DSCPU appeared. The loop gives up after 4000 frames.
		for (int frame = 0; frame < 4000 && Count("DSCPU") == 0; frame++) { Host.Frame(); landedWithFlag = game.dropShipSent; }
		Assert.True(landedWithFlag);
		// The landed turret must be within 0.1 of the planned point, and the Sphere child must be
		// gone from the dropship clone.
		Near(new Vector3(10, 0, 10), GameObject.Find("DSCPU").transform.position, 0.1f);
		Assert.Null(GameObject.Find("dropship(Clone)").transform.Find("Sphere"));
		Host.Run(30);
		Assert.Equal(0, Count("dropship(Clone)"));
		Assert.False(game.dropShipSent);
		command.PlanNewDropShipRun(new Vector3(-10, 0, -10));
		Host.Run(30);
		Assert.Equal(1, Count("DSCPU"));
		// Off Monoliths the first ray starts up to 12 off the point; over a small pad it misses, and the walk finds the pad.
		game.pprefsWhichLevel = 0;
		Object.Destroy(GameObject.Find("ground"));
		// A 5 by 5 pad whose top is at y 0, centred under the planned point (-10, -10), replaces
		// the wide ground.
		Place("pad", new Vector3(-10, -0.5f, -10), "terrain").AddComponent<BoxCollider>().size = new Vector3(5, 1, 5);
		command = Add<DropShipCommandLogic>("command");
		command.dropship = ship.transform;
		Host.Frame();
		command.PlanNewDropShipRun(new Vector3(-10, 0, -10));
		Host.Run(60);
		Assert.Equal(2, Count("DSCPU"));
	}

	[Fact]
	public void DamageDentsTheTerrainWhereItLands()
	{
		Game game = NewGame();
		GameObject terrain = Place("terrain", new Vector3(100, 0, 0), "terrain");
		// The grid has 11 by 11 vertices 10 units apart, running from -50 to 50 in local x and z.
		// The last column is raised to 5, so the mesh spans 100 in x and reaches 5 in y.
		Vector3[] grid = new Vector3[11 * 11];
		List<int> triangles = new List<int>();
		for (int z = 0; z <= 10; z++)
			for (int x = 0; x <= 10; x++)
			{
				grid[z * 11 + x] = new Vector3(x * 10 - 50, x == 10 ? 5 : 0, z * 10 - 50);
				int i = z * 11 + x;
				// Two triangles per cell. For the first triangle, (i, i+11, i+1) gives
				// Cross((0,0,10), (10,0,0)) = (0,100,0), so RecalculateNormals makes the flat
				// parts face up.
				if (x < 10 && z < 10) triangles.AddRange(new[] { i, i + 11, i + 1, i + 1, i + 11, i + 12 });
			}
		Mesh mesh = new Mesh { vertices = grid, triangles = triangles.ToArray() };
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
		terrain.AddComponent<MeshFilter>().mesh = mesh;
		MeshCollider collider = terrain.AddComponent<MeshCollider>();
		TerrainLogic logic = terrain.AddComponent<TerrainLogic>();
		logic.holeDepth = 3;
		logic.holeDiameter = 12;
		Host.Frame();
		Assert.Equal(100, game.TerrainBoundsX, 3);
		Assert.Equal(5, game.TerrainBoundsY, 3);
		// World (100, 0, 0) is the terrain's local origin, which is vertex 5*11+5 at the grid
		// centre. With a 12 diameter the radius is 6, so the neighbour 10 units away must stay at
		// 0 while the centre sinks below -2.5.
		logic.ApplyDamage(new Vector3(100, 0, 0));
		Mesh dented = terrain.GetComponent<MeshFilter>().mesh;
		// The collider must share the dented mesh, so a ray cast down through the centre hits
		// below -2.5.
		Assert.Same(dented, collider.sharedMesh);
		Assert.True(dented.vertices[5 * 11 + 5].y < -2.5f);
		Assert.Equal(0, dented.vertices[5 * 11 + 6].y);
		RaycastHit hit;
		Assert.True(Physics.Raycast(new Vector3(100, 10, 0), Vector3.down, out hit));
		Assert.True(hit.point.y < -2.5f);
	}
}
