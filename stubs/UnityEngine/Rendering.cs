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

	/// <summary>Plays for length seconds of game time (set by the host), or on and on while loop is set.</summary>
	public class MovieTexture : Texture
	{
		public float length;
		float? startedAt;
		public bool loop { get; set; }
		public bool isPlaying { get { return startedAt.HasValue && (loop || Time.time - startedAt.Value < length); } }
		public void Play() { startedAt = Time.time; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

		public Material() { }

		public Material(Material source)
		{
			name = source.name; color = source.color; mainTexture = source.mainTexture;
			offsets = new Dictionary<string, Vector2>(source.offsets); scales = new Dictionary<string, Vector2>(source.scales);
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : new Vector2(0, 0); }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : new Vector2(1, 1); }
	}

	/// <summary>material is this renderer's own copy of sharedMaterial, made on first use (clones make their own).</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		[NonSerialized] Material own;

		public Material material
		{
			get { return own ?? (own = sharedMaterial != null ? new Material(sharedMaterial) : (sharedMaterial = new Material())); }
			set { sharedMaterial = own = value; }
		}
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

	public static class RenderSettings { public static bool fog = true; }

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission, maxEmission;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public int[] triangles = new int[0];
		public Bounds bounds;

		internal Mesh Copy()
		{
			return new Mesh { name = name, vertices = (Vector3[])vertices.Clone(), normals = (Vector3[])normals.Clone(), triangles = (int[])triangles.Clone(), bounds = bounds };
		}

		/// <summary>Area-weighted vertex normals; triangle (a, b, c) faces along Cross(b - a, c - a), clockwise seen from the front.</summary>
		public void RecalculateNormals()
		{
			Vector3[] sum = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				Vector3 n = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
				sum[a] += n; sum[b] += n; sum[c] += n;
			}
			normals = sum.Select(n => n.normalized).ToArray();
		}

		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
			Bounds b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
	}

	/// <summary>mesh is this filter's own copy of sharedMesh, made on first use (clones make their own).</summary>
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		[NonSerialized] Mesh own;

		public Mesh mesh
		{
			get { return own ?? (own = sharedMesh != null ? sharedMesh.Copy() : (sharedMesh = new Mesh())); }
			set { sharedMesh = own = value; }
		}
	}

	public static class Gizmos
	{
		public static void DrawIcon(Vector3 center, string name) { Host.GizmoIcons.Add((center, name)); }
	}
}

namespace StandIn
{
	public static partial class Host
	{
		/// <summary>The icons drawn in the last gizmo pass.</summary>
		public static readonly List<(UnityEngine.Vector3 center, string name)> GizmoIcons = new List<(UnityEngine.Vector3, string)>();

		/// <summary>The editor's gizmo pass: every enabled behaviour of the scene gets OnDrawGizmos.</summary>
		public static void DrawGizmos()
		{
			GizmoIcons.Clear();
			foreach (UnityEngine.MonoBehaviour b in Live()) Send(b, "OnDrawGizmos");
		}

		static partial void ResetRendering() { UnityEngine.RenderSettings.fog = true; GizmoIcons.Clear(); }

		/// <summary>Each enabled camera's object gets OnPreRender and OnPostRender.</summary>
		static partial void RenderCameras()
		{
			foreach (UnityEngine.Camera c in LiveComponents<UnityEngine.Camera>())
				if (c.enabled) { SendToObject(c.gameObject, "OnPreRender"); SendToObject(c.gameObject, "OnPostRender"); }
		}
	}
}
