using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using StandIn;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class NetworkTests : SceneTest
{
	[Fact]
	public void AHitDestroysTheRadarBunkerAndPutsTheBonusIconOut()
	{
		Game game = NewGame();
		GameObject bunker = Host.Prefab(new GameObject("bunker"));
		// The prefab's NetworkView is disabled here, and the copy made by Network.Instantiate is
		// expected to have it enabled.
		bunker.AddComponent<NetworkView>().enabled = false;
		BonusBunkerLogic logic = bunker.AddComponent<BonusBunkerLogic>();
		logic.bunkerType = "radar";
		GameObject wall = new GameObject("wall");
		wall.transform.parent = bunker.transform;
		wall.AddComponent<DestroyBunker>().brain = logic;
		Host.Frame();
		game.SetIcon("bonus");
		GameObject placed = ((BonusBunkerLogic)Network.Instantiate(logic, Vector3.zero, Quaternion.identity, 0)).gameObject;
		Assert.True(placed.networkView.enabled);
		// Damage to the child wall is passed to the clone's logic through brain. Only the clone
		// may be destroyed; the prefab survives.
		placed.transform.Find("wall").GetComponent<DestroyBunker>().ApplyingDamage(1, new Array("", ""), true);
		Host.Frame();
		Assert.False(placed);
		Assert.True(bunker);
		Assert.DoesNotContain("bonus", game.litIcons);
	}

	/// <summary>
	/// Places an object with the given name and tag and a 2 by 2 by 2 box. The CPU tag gets
	/// CPUDamageControl; any other tag gets PlayerDamageControl.
	/// </summary>
	static PlayerDamageControl Turret(string tag, Vector3 position)
	{
		GameObject turret = Place(tag, position, tag);
		turret.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		return tag == "CPU" ? turret.AddComponent<CPUDamageControl>() : turret.AddComponent<PlayerDamageControl>();
	}

	[Fact]
	public void AShotBomberExplodesOnceHurtsTheTurretsNearAndIsDestroyed()
	{
		Game game = NewGame(3);
		GameObject bomber = Host.Prefab(new GameObject("bomber"));
		bomber.AddComponent<NetworkView>();
		BomberDamageControl armour = bomber.AddComponent<BomberDamageControl>();
		armour.brains = bomber.AddComponent<BomberLogic>();
		armour.explosion = Host.Prefab(new GameObject("explosion")).transform;
		PlayerDamageControl me = Turret("Me", new Vector3(0, 0, 61));
		PlayerDamageControl cpu = Turret("CPU", new Vector3(0, 0, -31));
		PlayerDamageControl far = Turret("Player", new Vector3(0, 0, 200));
		Host.Frame();
		game.SetIcon("bomber");
		BomberDamageControl shot = (BomberDamageControl)Network.Instantiate(armour, Vector3.zero, Quaternion.identity, 0);
		shot.ApplyingDamage(5, new Array("", ""), true);
		Host.Frame();
		Assert.Equal(1, Count("explosion(Clone)"));
		// The turrets sit 61, 31 and 200 units from the blast. They are expected to take 40 and 60
		// damage, and none for the far one.
		Assert.Equal(new[] { 60, 40, 100 }, new[] { me.armour, cpu.armour, far.armour });
		Assert.False(shot);
		Assert.DoesNotContain("bomber", game.litIcons);
		// Hardest difficulty with smoke and fire off: no explosion spawns, full damage is still dealt.
		game.pprefsGameDifficulty = 4;
		game.pbsSmokeAndFire = false;
		shot = (BomberDamageControl)Network.Instantiate(armour, Vector3.zero, Quaternion.identity, 0);
		shot.ApplyingDamage(5, new Array("", ""), true);
		Host.Frame();
		// The explosion count stays at 1, so no new explosion spawned. Me drops from 60 to 10,
		// taking 50, and the CPU is destroyed.
		Assert.Equal(1, Count("explosion(Clone)"));
		Assert.Equal(10, me.armour);
		Assert.False(cpu);
	}

	/// <summary>
	/// Resets the host and serves latestBuild from a local site on a free port, since 0 lets the
	/// system choose. A null answer stops the site before the request, so the request fails. The
	/// loop runs frames every 10 ms for up to 1.5 s, or until a button appears.
	/// </summary>
	static GUIControl[] VersionScreen(string latestBuild)
	{
		Host.Reset();
		TcpListener site = GameSite.Site.Start("127.0.0.1", 0, latestBuild ?? "");
		Environment.SetEnvironmentVariable("http_proxy", "http://" + site.LocalEndpoint);
		if (latestBuild == null) site.Stop();
		NewGame().buildNumber = 3;
		Add<VersionNumber>("version");
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.ElapsedMilliseconds < 1500 && !GUI.controls.Any(c => c.kind == "Button"))
		{
			Host.Frame();
			System.Threading.Thread.Sleep(10);
		}
		site.Stop();
		return GUI.controls.ToArray();
	}

	[Fact]
	public void TheVersionCheckOffersANewerBuildOnly()
	{
		GUIControl[] newer = VersionScreen("4");
		Assert.Contains(newer, c => c.kind == "Label" && c.text.Contains(" v3 "));
		GUIControl button = Assert.Single(newer, c => c.kind == "Button");
		Assert.Contains("(v4)", button.text);
		Host.Click(button);
		Assert.EndsWith("/tw_mp.aspx", Assert.Single(Host.OpenedUrls));
		// An equal build 3, the non-numeric N/A and no site at all must each leave out the button,
		// while still labelling the running v3.
		foreach (string answer in new[] { "3", "N/A", null })
		{
			GUIControl[] screen = VersionScreen(answer);
			Assert.DoesNotContain(screen, c => c.kind == "Button");
			Assert.Contains(screen, c => c.kind == "Label" && c.text.Contains(" v3 "));
		}
	}
}
