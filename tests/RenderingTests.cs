/*
 * Drives rendering, camera, effect and UI behaviour components through simulated frames and checks
 * the visible results: component enable flags, transforms, field of view, texture offsets,
 * colours, scene loads and gizmo icons. Each test builds its objects with the SceneTest helpers,
 * sets inputs or fields, then advances time with Host.Frame or Host.Run and asserts. Run durations
 * add up within a test, so later asserts depend on the time already spent.
 */
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Copies RenderSettings.fog during the camera's post-render step, so a test can see the fog value
/// in effect while that camera renders rather than after the frame.
/// </summary>
public class FogProbe : MonoBehaviour { public bool fog = true; void OnPostRender() { fog = RenderSettings.fog; } }

public class RenderingTests : SceneTest
{
	static Transform At(string name, float x, float y, float z) { return Place(name, new Vector3(x, y, z)).transform; }

	[Fact]
	public void GraphicsOptions()
	{
		Game game = NewGame();
		// Glow off, motion blur on and shadow level 2 are the settings the first frame is expected
		// to push onto every camera and light.
		game.pbsGlow = false; game.pbsMotionBlur = true; game.pbsCastShadows = 2;
		GameObject[] cams = { Add<CameraSetup>("a").gameObject, Add<CameraControl>("b").gameObject };
		// Motion blur starts disabled so the later assert proves the option switched it on.
		foreach (GameObject c in cams) { c.AddComponent<GlowEffect>(); c.AddComponent<MotionBlur>().enabled = false; }
		cams[0].AddComponent<Camera>();
		FogProbe probe = cams[0].AddComponent<FogProbe>();
		cams[0].AddComponent<FogOff>();
		Light sun = Add<Light>("sun"), live = Add<Light>("live");
		sun.gameObject.AddComponent<LightSetup>();
		live.gameObject.AddComponent<LightSetupLive>();
		Host.Frame();
		foreach (GameObject c in cams) { Assert.False(c.GetComponent<GlowEffect>().enabled); Assert.True(c.GetComponent<MotionBlur>().enabled); }
		// The shadow level changes to 1 before the second frame, and the asserts below check the
		// lights only after that frame.
		game.pbsCastShadows = 1;
		Host.Frame();
		Assert.Equal(LightShadows.Soft, sun.shadows);
		Assert.Equal(LightShadows.Hard, live.shadows);
		// Fog is expected to be off while camera a renders but back on afterwards, as the next
		// assert shows.
		Assert.False(probe.fog);
		Assert.True(RenderSettings.fog);
	}

	[Fact]
	public void MainCamera()
	{
		Game game = NewGame();
		MainPanoCameraLogic main = Add<MainPanoCameraLogic>("main", "MainCamera");
		GameObject cam = main.gameObject;
		cam.AddComponent<Camera>();
		PlayerMainLogic turret = main.myTurretsBrain = Add<PlayerMainLogic>("turret");
		turret.cameraSmudge = Add<GUITexture>("smudge", "cameraSmudge");
		turret.projectileGrid = Add<ProjectileFollower>("grid");
		main.sideCamLogic = Add<SideCameraLogic>("side");
		main.sideCam = main.sideCamLogic.gameObject.AddComponent<Camera>();
		main.sideCam.enabled = false;
		// The barrel is also the tracking position, so the camera is expected to sit on it when it
		// is idle.
		Transform barrel = main.trackingPosition = At("barrel", 0, 5, 0), shell = At("shell", 20, 5, 0), spot = At("spot", 0, 50, -30);
		Host.Frame();
		Near(barrel.position, cam.transform.position);
		main.SetHit();
		Host.Frame();
		// After SetHit the camera is expected to be displaced upward from the barrel's y of 5, and
		// to settle back within 0.4 s.
		Assert.True(cam.transform.position.y > 5.3f);
		Host.Run(0.4f);
		Near(barrel.position, cam.transform.position);
		main.StartCoroutine(main.StartMainCamFollow(shell));
		Host.Run(0.5f);
		Near(shell.position, cam.transform.position);
		turret.canFire = false;
		main.StartCoroutine(main.ReturnToTurretPos());
		// The return is checked in two steps: firing is still blocked at 0.7 s and is allowed
		// again by 0.9 s.
		Host.Run(0.7f);
		Assert.False(turret.canFire);
		Host.Run(0.2f);
		Assert.True(turret.canFire && turret.camAtBarrel);
		Assert.False(turret.projectileGrid.enabled || turret.cameraSmudge.enabled);
		Near(barrel.position, cam.transform.position);
		game.selfDestructShell = true; turret.canFire = false;
		main.StartCoroutine(main.ReturnToTurretPos());
		// With selfDestructShell set, the return is expected to finish within StartCoroutine
		// itself, since no frame runs before this assert.
		Assert.True(turret.canFire && !game.selfDestructShell);
		// With no turret brain, the in-flight flag is expected to clear at once as well.
		main.myTurretsBrain = null; game.selfDestructShell = game.projectileInFlight = true;
		main.StartCoroutine(main.ReturnToTurretPos());
		Assert.False(game.projectileInFlight);
		main.myTurretsBrain = turret;
		game.animateCamera = true;
		main.StartAnimatedCameraMove(spot);
		main.StartSideCamFollow(shell);
		Host.Run(4);
		Near(spot.position, cam.transform.position, 0.05f);
		Near(shell.position, main.sideCam.transform.position, 0.05f);
		main.overviewCam = spot;
		main.StartCoroutine(main.SetOverviewCam());
		Host.Run(4.9f);
		// Unity objects compare as false once destroyed; after 4.9 s the side camera is expected
		// gone while MouseOrbit is not yet added.
		Assert.False(main.sideCam);
		Assert.Null(cam.GetComponent<MouseOrbit>());
		Host.Run(0.2f);
		Assert.Same(spot, cam.GetComponent<MouseOrbit>().target);
		// By 5.1 s the orbit targets the overview spot and the MainPanoCameraLogic component
		// itself is expected destroyed.
		Assert.False(main);
	}

	[Fact]
	public void OrbitCamera()
	{
		NewGame();
		MouseOrbit orbit = Add<MouseOrbit>("cam");
		Camera cam = orbit.gameObject.AddComponent<Camera>();
		orbit.target = At("target", 1, 2, 3);
		Input.SetAxis("HeadingMouse", 1);
		Input.SetAxis("PitchMouse", -1);
		// Expected orbit point: 10 units back along -z, rotated to pitch 80 and heading 250,
		// around the target at (1, 2, 3).
		Vector3 p = Quaternion.Euler(80, 250, 0) * new Vector3(0, 0, -10) + orbit.target.position;
		Host.Run(1);
		Near(p, orbit.transform.position);
		// With endGame set, the test expects pitch input to stop moving the camera and to change
		// field of view instead.
		Game.inst.endGame = true;
		Input.SetButton("PitchDown", true);
		Host.Run(1);
		Near(p, orbit.transform.position);
		Assert.Equal(90, cam.fieldOfView);
		Input.SetButton("PitchDown", false);
		Input.SetButton("PitchUp", true);
		Host.Run(2);
		// Holding PitchUp for 2 s brings the field of view from 90 to 15, and Fire resets it to 60
		// within one frame.
		Assert.Equal(15, cam.fieldOfView);
		Input.SetButton("Fire", true);
		Host.Frame();
		Assert.Equal(60, cam.fieldOfView);
	}

	[Fact]
	public void TurretAiming()
	{
		Add<Camera>("cam", "MainCamera");
		GUITurretAimAtTarget turret = Add<GUITurretAimAtTarget>("turret");
		GUITurretAimGunBarrel barrel = Add<GUITurretAimGunBarrel>("barrel");
		barrel.transform.parent = turret.transform;
		Input.mousePosition = new Vector3(2000, 900, 0);
		Input.SetAxis("PitchMouse", 1);
		// A mouse far to the right with full pitch input for 5 s is expected to turn the turret
		// about y and tilt the barrel to -80 degrees.
		Host.Run(5);
		Assert.True(Quaternion.Angle(Quaternion.Euler(0, 21.05f, 0), turret.transform.rotation) < 0.1f);
		Assert.True(Quaternion.Angle(Quaternion.Euler(-80, 0, 0), barrel.transform.localRotation) < 0.5f);
		Input.SetAxis("PitchMouse", -1);
		Host.Run(5);
		Assert.True(Quaternion.Angle(Quaternion.identity, barrel.transform.localRotation) < 0.5f);
	}

	[Fact]
	public void TextureAnimation()
	{
		Transform cam = Add<Camera>("cam", "MainCamera").transform;
		cam.position = new Vector3(10, 5, 0);
		cam.rotation = Quaternion.Euler(0, -90, 0);
		AnimatedTextureUV sheet = Add<AnimatedTextureUV>("sheet");
		sheet.lookAtCamera = true;
		Material m = sheet.gameObject.AddComponent<Renderer>().material;
		Test step = sheet.gameObject.AddComponent<Test>();
		step.UVscript = sheet; step.stepNum = 5;
		LookAtCamera look = Add<LookAtCamera>("look");
		MovieTexture movie = new MovieTexture { length = 1 };
		Renderer screen = Add<Renderer>("movie");
		screen.material.mainTexture = movie;
		screen.gameObject.AddComponent<BasicMoviePlayer>();
		Host.Run(1.05f);
		// The expected offset comes after 1.05 s of animation with the Test component's stepNum of
		// 5 in place.
		Near(new Vector3(0.5f, 0.25f, 0), m.GetTextureOffset("_MainTex"));
		// The camera is at x 10 looking along -x, so both sheet and look are expected to face +x.
		Near(Vector3.right, sheet.transform.forward);
		Near(Vector3.right, look.transform.forward);
		Assert.True(movie.loop && movie.isPlaying);
		sheet.stopAnimation = true;
		Host.Frame();
		Input.SetButton("Fire", true);
		Host.Frame();
		// With the animation stopped, a Fire press is expected to move the offset to (0.25, 0.5).
		Near(new Vector3(0.25f, 0.5f, 0), m.GetTextureOffset("_MainTex"));
		sheet.stopAnimation = false;
		sheet.StartCoroutine(sheet.ScrollUV(1, 0));
		Host.Run(1);
		// ScrollUV(1, 0) is expected to leave the x offset at half the elapsed game time.
		Near(new Vector3(Time.time * 0.5f, 0, 0), m.GetTextureOffset("_MainTex"));
	}

	[Fact]
	public void EffectLifetimes()
	{
		NewGame();
		ParticleEmitter debris = Add<ParticleEmitter>("debris");
		debris.emit = false; debris.maxEmission = 10;
		Expando blast = Add<Expando>("blast");
		blast.gameObject.AddComponent<Renderer>();
		blast.debris = debris.transform;
		blast.expansionSpeed = 10; blast.explosionRadius = 3; blast.fadeStartSize = 2; blast.fadeRate = 1;
		FadeOutSmoke smoke = Add<FadeOutSmoke>("smoke");
		smoke.burnOutDelay = 1;
		ParticleEmitter ember = Add<ParticleEmitter>("ember");
		ember.transform.parent = smoke.transform;
		ember.minEmission = ember.maxEmission = 10;
		GUITexture overlay = Add<GUITexture>("overlay");
		overlay.gameObject.AddComponent<Fader>();
		Host.Run(0.16f);
		Assert.True(debris.emit);
		// The expected 2.6 matches a unit scale growing at expansionSpeed 10 for 0.16 s: 1 + 10 ×
		// 0.16.
		Assert.Equal(2.6f, blast.transform.localScale.z, 3);
		Assert.InRange(blast.renderer.material.color.a, 0.9f, 0.99f);
		// Elapsed time reaches 0.9 s here; the blast is expected to be destroyed before then.
		Host.Run(0.74f);
		Assert.False(blast);
		Assert.Equal(10, ember.maxEmission);
		Host.Run(0.6f);
		// At 1.5 s the smoke is still present while its ember's emission has dropped below 1 from
		// 10.
		Assert.True(ember.maxEmission < 1 && smoke);
		Assert.Equal(10, debris.maxEmission);
		Host.Run(1);
		Assert.False(smoke || ember);
		Host.Run(0.4f);
		// The overlay is expected at half alpha at 2.9 s, lower by 3.2 s, and destroyed by 3.7 s.
		Assert.Equal(0.5f, overlay.color.a);
		Host.Run(0.3f);
		Assert.InRange(overlay.color.a, 0.01f, 0.49f);
		Host.Run(0.5f);
		Assert.False(overlay);
	}

	[Fact]
	public void IntroMovie()
	{
		int loads = 0;
		// Each load of the 00Demo scene increments loads, so the count shows when each intro hands
		// off.
		Host.AddScene("00Demo", () => loads++);
		MovieTexture Intro(float length)
		{
			GameObject go = new GameObject("intro");
			MovieTexture movie = new MovieTexture { length = length };
			go.AddComponent<GUITexture>().texture = movie;
			go.AddComponent<AudioSource>();
			go.AddComponent<PlayIntroMovie>();
			return movie;
		}
		MovieTexture first = Intro(3);
		Host.Run(2.9f);
		// A 3 s movie is still playing with its audio at 2.9 s and has caused no load yet.
		Assert.True(first.isPlaying && GameObject.Find("intro").audio.isPlaying);
		Assert.Equal(0, loads);
		Host.Run(0.3f);
		Assert.Equal(1, loads);
		Intro(10);
		// A mouse click is expected to skip the 10 s movie and load the scene within 0.1 s.
		Input.SetMouseButton(0, true);
		Host.Run(0.1f);
		Assert.Equal(2, loads);
		Application.platform = RuntimePlatform.WindowsPlayer;
		Intro(10);
		// On WindowsPlayer the 10 s movie is expected to trigger the load between 1.9 s and 2.1 s
		// after it starts.
		Host.Run(1.9f);
		Assert.Equal(2, loads);
		Host.Run(0.2f);
		Assert.Equal(3, loads);
	}

	[Fact]
	public void MapIcons()
	{
		MapIconOnOff[] Icons(int level, int difficulty)
		{
			Game game = NewGame(difficulty);
			game.pprefsWhichLevel = level;
			// The Game stays disabled for the first 0.1 s to show that icons keep unit scale until
			// it runs.
			game.enabled = false;
			MapIconOnOff[] icons = { Add<MapIconOnOff>("turretIcon"), Add<MapIconOnOff>("bomberIcon") };
			icons[0].turret = true;
			foreach (MapIconOnOff i in icons) i.gameObject.AddComponent<Renderer>();
			Host.Run(0.1f);
			Near(Vector3.one, icons[1].transform.localScale);
			game.enabled = true;
			Host.Frame();
			return icons;
		}
		// Level 1 at difficulty 3 is expected to halve icon scale, show the turret icon and hide
		// the bomber icon.
		MapIconOnOff[] ring = Icons(1, 3);
		Near(new Vector3(0.5f, 1, 0.5f), ring[0].transform.localScale);
		Near(new Vector3(0.5f, 1, 0.5f), ring[1].transform.localScale);
		Assert.True(ring[0].renderer.enabled);
		Assert.False(ring[1].renderer.enabled);
		// Host.Reset clears the scene so the second call builds a fresh Game.
		Host.Reset();
		MapIconOnOff[] alpine = Icons(2, 2);
		Near(new Vector3(0.75f, 1, 0.75f), alpine[1].transform.localScale);
		Assert.True(alpine[1].renderer.enabled);
	}

	[Fact]
	public void ProjectileGrid()
	{
		Camera cam = Add<Camera>("cam", "MainCamera");
		ProjectileFollower grid = Add<ProjectileFollower>("grid");
		grid.gameObject.AddComponent<GUITexture>();
		grid.transform.position = new Vector3(0.1f, 0.2f, 0);
		grid.projGrid = new Texture2D();
		grid.DoSetup();
		Assert.Same(grid.projGrid, grid.guiTexture.texture);
		grid.target = At("shell", 2, 1, 10);
		Host.Run(1.1f);
		Vector3 v = cam.WorldToViewportPoint(grid.target.position);
		Near(new Vector3(v.x, v.y, 0), grid.transform.position);
		grid.enabled = false;
		// Disabling the grid is expected to return it at once to its starting screen position.
		Near(new Vector3(0.1f, 0.2f, 0), grid.transform.position);
	}

	[Fact]
	public void EditorGizmo()
	{
		DisplayGizmo gizmo = Add<DisplayGizmo>("gizmo");
		gizmo.transform.position = new Vector3(1, 2, 3);
		Host.Frame();
		Host.DrawGizmos();
		// Exactly one gizmo icon is expected, drawn at the object's position.
		Assert.Equal((new Vector3(1, 2, 3), "s3.png"), Assert.Single(Host.GizmoIcons));
	}
}
