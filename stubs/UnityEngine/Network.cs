// Stand-in for Unity's networking (Network, NetworkView, RPCs): this machine is the one peer and the server.
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
	public enum RPCMode { Server, Others, OthersBuffered, All, AllBuffered }

	public struct NetworkMessageInfo { }

	public static class Network
	{
		public static bool isClient { get { return false; } }

		/// <summary>Instantiate, then OnNetworkInstantiate to the clone's behaviours.</summary>
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			Object clone = Object.Instantiate(prefab, position, rotation);
			GameObject go = clone as GameObject ?? ((Component)clone).gameObject;
			Host.SendToObject(go, "OnNetworkInstantiate", new NetworkMessageInfo());
			return clone;
		}

		public static void Destroy(GameObject go) { Object.Destroy(go); }
	}

	public class NetworkView : Behaviour
	{
		/// <summary>Everything on the one peer was made by it.</summary>
		public bool isMine { get { return true; } }

		/// <summary>Calls the [RPC] method of that name on this object's behaviours, here at once for every mode.</summary>
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = Host.Method(b.GetType(), name);
				if (m != null && m.IsDefined(typeof(RPC))) Host.Send(b, name, args);
			}
		}
	}
}
