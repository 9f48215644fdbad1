using StandIn;
using UnityEngine;
using Xunit;

public class PhysicsTests : SceneTest
{
	/// <summary>
	/// Stands a turret with a box collider on the x axis at y 0.5, named and tagged by tag.
	/// </summary>
	static T Turret<T>(string tag, float x) where T : PlayerDamageControl
	{
		GameObject turret = Place(tag, new Vector3(x, 0.5f, 0), tag);
		turret.AddComponent<BoxCollider>();
		return turret.AddComponent<T>();
	}

	[Fact]
	public void ABombFallsOntoATurretAndHurtsTheTurretsInRange()
	{
		NewGame(3);
		Place("ground", new Vector3(0, -0.5f, 0), "terrain").AddComponent<BoxCollider>().size = new Vector3(1000, 1, 1000);
		// The turrets are 0, 24.5, 60.5 and 130 units from the drop point. They are expected to
		// take 50, 40, 25 and no damage.
		PlayerDamageControl me = Turret<PlayerDamageControl>("Me", 0), player = Turret<PlayerDamageControl>("Player", 24.5f);
		CPUDamageControl cpu = Turret<CPUDamageControl>("CPU", -60.5f), far = Turret<CPUDamageControl>("CPU", 130);
		GameObject boom = Host.Prefab(new GameObject("boom"));
		boom.AddComponent<ParticleEmitter>();
		GameObject prefab = Host.Prefab(new GameObject("bomb"));
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<BombLogic>().explosionBombPrefab = boom.transform;
		// The bomber only has to exist; kept out of the scene so that it does not fly.
		BomberLogic bomber = Host.Prefab(new GameObject("bomber")).AddComponent<BomberLogic>();
		GameObject bomb = (GameObject)Object.Instantiate(prefab, new Vector3(0, 20, 0), Quaternion.identity);
		bomb.GetComponent<BombLogic>().bomberBrain = bomber;
		// The bomb has no collider during its first 0.9 s but has one by 1.1 s.
		Host.Run(0.9f);
		Assert.Null(bomb.collider);
		Host.Run(0.2f);
		Assert.NotNull(bomb.collider);
		Host.Run(2);
		Object[] blasts = Object.FindObjectsOfType(typeof(ParticleEmitter));
		Assert.Single(blasts);
		// Exactly one blast should spawn, near (0, 3, 0) above the turret the bomb hit, and the
		// bomb should be gone.
		Near(new Vector3(0, 3, 0), ((Component)blasts[0]).transform.position);
		Assert.Equal(100 - 50, me.armour);
		Assert.Equal(100 - 40, player.armour);
		Assert.Equal(100 - 25, cpu.armour);
		Assert.Equal(100, far.armour);
		Assert.False(bomb);
	}

	[Fact]
	public void TheIconFollowsTheMouseAndClickedObjectsFollowOrDrag()
	{
		// The MainCamera tag lets Camera.main find this camera.
		Camera cam = Add<Camera>("camera", "MainCamera");
		CursorIcon icon = Add<CursorIcon>("icon");
		icon.type = Type.X;
		icon.height = 3;
		icon.depth = 30;
		ObjectFollowCursor follower = Add<ObjectFollowCursor>("follower");
		follower.gameObject.AddComponent<BoxCollider>();
		follower.transform.position = new Vector3(0, 0, 20);
		ClickAndDrag dragged = Add<ClickAndDrag>("dragged");
		dragged.gameObject.AddComponent<BoxCollider>();
		dragged.transform.position = new Vector3(-5, 0, 20);

		Input.mousePosition = new Vector3(768, 576, 0);
		Host.Frame();
		// The icon is expected at the cursor's world x at depth 30, with y fixed at its height of
		// 3.
		Near(new Vector3(cam.ScreenToWorldPoint(new Vector3(768, 576, 30)).x, 3, 30), icon.transform.position);

		// Pressing on the dragged object's own screen point picks it. Moving the cursor then drags
		// it to the cursor's world point at depth 20, its distance along the view.
		Input.mousePosition = cam.WorldToScreenPoint(dragged.transform.position);
		Input.SetMouseButton(0, true);
		Host.Frame();
		Input.mousePosition = new Vector3(200, 600, 0);
		Host.Frame();
		Vector3 dropped = cam.ScreenToWorldPoint(new Vector3(200, 600, 20));
		Near(dropped, dragged.transform.position);
		// After release, further mouse movement must leave the dragged object where it was
		// dropped. The follower has not been clicked yet, so it must not have moved.
		Input.SetMouseButton(0, false);
		Input.mousePosition = new Vector3(100, 100, 0);
		Host.Frame();
		Near(dropped, dragged.transform.position);
		Near(new Vector3(0, 0, 20), follower.transform.position);

		// A click at (512, 384) is expected to hit the follower at (0, 0, 20). After release, the
		// follower tracks the cursor at depth 20.
		Input.mousePosition = new Vector3(512, 384, 0);
		Input.SetMouseButton(0, true);
		Host.Frame();
		Input.SetMouseButton(0, false);
		Input.mousePosition = new Vector3(600, 500, 0);
		Host.Frame();
		Near(cam.ScreenToWorldPoint(new Vector3(600, 500, 20)), follower.transform.position);
	}
}
