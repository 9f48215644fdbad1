/*
 * Digs craters in this object's mesh. Awake takes the mesh and passes its x and y size to
 * Game.inst. ApplyDamage turns a world hit point into local space and calls DeformMesh. DeformMesh
 * moves the vertices near that point along one shared direction, then updates the normals, the
 * bounds and the MeshCollider.
 */
using System;

/// <summary>
/// TerrainLogic.cs
/// Deforms the terrain mesh
/// </summary>

[Serializable]
public class TerrainLogic : UnityEngine.MonoBehaviour
{
    public float holeDepth;
    public float holeDiameter;
    private UnityEngine.Mesh myMesh;
    private UnityEngine.Bounds meshBounds;
	// Use this for initialization
	public void Awake ()
	{
        myMesh = ((UnityEngine.MeshFilter)this.GetComponent(typeof(UnityEngine.MeshFilter))).mesh;
        meshBounds = myMesh.bounds;
        Game.inst.TerrainBoundsY = meshBounds.size.y;
        Game.inst.TerrainBoundsX = meshBounds.size.x;
    }

    /// <summary>
    /// First pass: adds up the normals of the vertices within inRadius, each weighted by falloff,
    /// and normalises the sum into one direction. If no vertex is in range, the direction stays
    /// zero and nothing moves. Second pass: moves each vertex in range by falloff times power along
    /// that direction.
    /// </summary>
    public void DeformMesh(UnityEngine.Mesh mesh, UnityEngine.Vector3 position, float power, float inRadius)
    {
        UnityEngine.Vector3[] vertices = mesh.vertices;
        UnityEngine.Vector3[] normals = mesh.normals;
        float sqrRadius = inRadius * inRadius;
        UnityEngine.Vector3 dirVertex = UnityEngine.Vector3.zero;
        //calculate normal
        for (int i = 0; i < vertices.Length; i++)
        {
            float sqrMagnitude = (vertices[i] - position).sqrMagnitude;
            if (sqrMagnitude > sqrRadius)
            {
                continue;
            }
            float distance = UnityEngine.Mathf.Sqrt(sqrMagnitude);
            float falloff = NiceFalloff(distance, inRadius);
            dirVertex += falloff * normals[i];
        }
        dirVertex = dirVertex.normalized;
        //deform vertices
        for (int i = 0; i < vertices.Length; i++)
        {
            float sqrMagnitude = (vertices[i] - position).sqrMagnitude;
            if (sqrMagnitude > sqrRadius)
            {
                continue;
            }
            float distance = UnityEngine.Mathf.Sqrt(sqrMagnitude);
            float falloff = NiceFalloff(distance, inRadius);
            vertices[i] += ((dirVertex * falloff) * power);
        }
        //recalc normal magic
        mesh.vertices = vertices;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        ((UnityEngine.MeshCollider)this.GetComponent(typeof(UnityEngine.MeshCollider))).sharedMesh = mesh;
    }

    /// <summary>
    /// Gives 360 raised to the power -(distance/inRadius)^2.5 - 0.01. At distance 0 this is about
    /// 0.94, at half the radius about 0.33, and at the rim about 0.003. Clamp01 holds the result
    /// between 0 and 1.
    /// </summary>
    public static float NiceFalloff(float distance, float inRadius)
    {
        return UnityEngine.Mathf.Clamp01(UnityEngine.Mathf.Pow(360.0f, UnityEngine.Mathf.Pow(distance / inRadius, 2.5f) * -1 - 0.01f));
    }

    public void ApplyDamage(UnityEngine.Vector3 pos)
    {
        // A negative power pushes vertices against the averaged normal, which makes a dent.
        // Halving the diameter gives the radius.
        DeformMesh(myMesh, transform.InverseTransformPoint(pos), -holeDepth, holeDiameter / 2);
    }

	public void Main()
    {
	}
}
