// Stand-in for the Standard Assets' MeshCombineUtility, which the game's CombineChildren calls: joins the
// meshes' vertices, moved by each instance's matrix, into one mesh.
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
    public struct MeshInstance
    {
        public Mesh mesh;
        public int subMeshIndex;
        public Matrix4x4 transform;
    }

    public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
    {
        List<Vector3> vertices = new List<Vector3>();
        List<int> triangles = new List<int>();
        foreach (MeshInstance m in combines)
        {
            if (m.mesh == null) continue;
            int start = vertices.Count;
            foreach (Vector3 v in m.mesh.vertices) vertices.Add(m.transform.MultiplyPoint(v));
            foreach (int t in m.mesh.triangles) triangles.Add(start + t);
        }
        return new Mesh { vertices = vertices.ToArray(), triangles = triangles.ToArray() };
    }
}
