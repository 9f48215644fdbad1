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
		placed.transform.Find("wall").GetComponent<DestroyBunker>().ApplyingDamage(1, new Array("", ""), true);
		Host.Frame();
		Assert.False(placed);
		Assert.True(bunker);
		Assert.DoesNotContain("bonus", game.litIcons);
	}
}
