// Stand-in for Unity's rendering and media types (renderers, materials, cameras, lights, GUI textures,
// movies, particles, meshes, gizmos). No pixels are drawn; the values the scripts set are kept.
using System;
using System.Collections.Generic;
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

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main { get { return null; } }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToViewportPoint(Vector3 position) { return position; }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, Vector3.forward); }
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
