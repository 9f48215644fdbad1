// Stand-in for Unity's rendering and media types (renderers, materials, cameras, lights, GUI textures,
// movies, particles, meshes, gizmos). No pixels are drawn; the values the scripts set are kept.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class MovieTexture : Texture
	{
		public bool loop { get; set; }
		public bool isPlaying { get { return false; } }
		public void Play() { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public void SetTextureOffset(string propertyName, Vector2 offset) { }
		public void SetTextureScale(string propertyName, Vector2 scale) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	/// <summary>A perspective camera over Screen's size, looking along its transform's +Z.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Host.SceneObjects().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float x = p.x / (p.z * TanHalf * Aspect), y = p.y / (p.z * TanHalf);
			return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float x = (position.x / Screen.width * 2 - 1) * position.z * TanHalf * Aspect;
			float y = (position.y / Screen.height * 2 - 1) * position.z * TanHalf;
			return transform.position + transform.rotation * new Vector3(x, y, position.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = WorldToScreenPoint(position);
			return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
		}
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour { public LightShadows shadows; }

	public static class RenderSettings { public static bool fog; }

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
		public Texture texture;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission, maxEmission;
	}

	public class Animation : Behaviour { public void Play() { } }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}

	public class MeshFilter : Component { public Mesh mesh; }

	public static class Gizmos { public static void DrawIcon(Vector3 center, string name) { } }
}

namespace StandIn
{
	public static partial class Host
	{
		/// <summary>Each enabled camera's object gets OnPreRender and OnPostRender.</summary>
		static partial void RenderCameras()
		{
			foreach (UnityEngine.Camera c in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.Camera)))
				if (c.enabled && c.gameObject.awake) { SendToObject(c.gameObject, "OnPreRender"); SendToObject(c.gameObject, "OnPostRender"); }
		}
	}
}
