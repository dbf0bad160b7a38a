using UnityEngine;
using System.Collections;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
    /// This option has a far longer preprocessing time
    /// at startup but leads to better runtime performance.
    public bool  generateTriangleStrips = true;


    // Use this for initialization
    void Start () {
	    // This also returns this object's own MeshFilter, so its mesh is merged and its renderer
	    // is disabled like the children's.
	    MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
	    // worldToLocal times each child's localToWorld puts child vertices in this object's local
	    // space, so the combined mesh lines up under this transform.
	    Matrix4x4 myTransform = transform.worldToLocalMatrix;
	    Hashtable materialToMesh = new Hashtable();
 	
 		for (int i=0;i<filters.Length;i++) {
	    	MeshFilter filter = (MeshFilter)filters[i];
	    	Renderer curRenderer  = filters[i].GetComponent<Renderer>();
	    	MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();
	    	instance.mesh = filter.sharedMesh;
	    	if (curRenderer != null && curRenderer.enabled && instance.mesh != null) {
	    		instance.transform = myTransform * filter.transform.localToWorldMatrix;
	    		Material[] materials = curRenderer.sharedMaterials;
	    		for (int m=0;m<materials.Length;m++) {
	    			// Extra materials reuse the last submesh, e.g. 3 materials on a 2-submesh mesh
	    			// map to submeshes 0, 1, 1.
	    			instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);	
	    		
	    			// Instances are grouped by material reference, giving one combined mesh per
	    			// distinct material.
	    			ArrayList objects = (ArrayList)materialToMesh[materials[m]];
	    			if (objects != null) {
	    				objects.Add(instance);
	    			}
	    			else {
	    				objects = new ArrayList ();
	    				objects.Add(instance);
	    				materialToMesh.Add(materials[m], objects);
	    			}
	    		}
	    	
	    		// Only renderers that were merged are hidden; disabled or meshless children are
	    		// left as they are.
	    		curRenderer.enabled = false;
	    	}
	    }
 	
	    foreach (DictionaryEntry de in materialToMesh) {
  			ArrayList elements = (ArrayList)de.Value;
  			MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
  		
  			// We have a maximum of one material, so just attach the mesh to our own game object
  			if (materialToMesh.Count == 1) {
  				// Make sure we have a mesh filter & renderer
  				if (GetComponent(typeof(MeshFilter)) == null)
	    			gameObject.AddComponent(typeof(MeshFilter));
	    		if (!GetComponent<MeshRenderer>())
	    			gameObject.AddComponent<MeshRenderer>();
	    		
	    		MeshFilter meshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
  				meshFilter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);				
  				GetComponent<Renderer> ().material = (Material)de.Key;
  				GetComponent<Renderer> ().enabled = true;				
  			}
  			// We have multiple materials to take care of, build one mesh / gameobject for each material
  			// and parent it to this object
  			else {				
  				// The identity local transform keeps the vertices, already in this object's space,
  				// where they were.
  				GameObject go = new GameObject("Combined mesh");
  				go.transform.parent = transform;
  				go.transform.localScale = Vector3.one;
	    		go.transform.localRotation = Quaternion.identity;
	    		go.transform.localPosition = Vector3.zero;
  				go.AddComponent(typeof(MeshFilter));
  				go.AddComponent<MeshRenderer>();
   				go.GetComponent<Renderer>().material = (Material)de.Key;
  				MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
  				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
  			}
  		}				
	 }
 
}
