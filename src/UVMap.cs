/*
 * Loads 53 meshes of each of three path-part kinds from Resources and rewrites their UVs so that u
 * follows each vertex's x and v alternates between two fixed values.
 */
using UnityEngine;

public class UVMap : MonoBehaviour 
{
	
	Mesh[] XYmesh;
	Mesh[] XYDownMesh;
	Mesh[] XZmesh;
	
	void Start () 
	{
		XYmesh = new Mesh[53];
		XYDownMesh = new Mesh[53];
		XZmesh = new Mesh[53];
		
		for(int i = 0; i < 53; i++) 
		{
			XYmesh[i] = Resources.Load("Mesh/PathPartXYUp"+i) as Mesh;
			XYDownMesh[i] = Resources.Load("Mesh/PathPartXYDown"+i) as Mesh;
			XZmesh[i] = Resources.Load("Mesh/PathPartXZ"+i) as Mesh;
		}
		
		XYUVChange(XYmesh,0.235f);
		XYUVChange(XYDownMesh,1f);
		XZUVChange();
		
	}
	
	void XYUVChange(Mesh[] XYmesh, float y) 
	{
		for(int i = 0; i < XYmesh.Length; i++) 
		{
			Vector3[] verticeArr = XYmesh[i].vertices;
			Vector2[] uvs = new Vector2[verticeArr.Length];
			
			// Vertices are handled in pairs: both take the even vertex's x as u, the even one gets
			// v = y and the odd one v = 0; the vertex count must be even.
			for(int j = 0; j < uvs.Length; j+=2) 
			{
				uvs[j] = new Vector2(verticeArr[j].x,y);
				uvs[j+1] = new Vector2(verticeArr[j].x,0);
			}
			XYmesh[i].uv = uvs; 
		}
	}
	
	void XZUVChange() 
	{
		for(int i = 0; i < XZmesh.Length; i++) 
		{
			Vector3[] verticeArr = XZmesh[i].vertices;
			Vector2[] uvs = new Vector2[verticeArr.Length];
			
			for(int j = 0; j < uvs.Length; j+=2) 
			{
				uvs[j] = new Vector2(verticeArr[j].x,0.235f);
				uvs[j+1] = new Vector2(verticeArr[j].x,1f);
			}
			XZmesh[i].uv = uvs; 
		}
	}
}
