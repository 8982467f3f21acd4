/// <summary>
/// Rewrites the UVs of 53 meshes per variant, loaded from Resources. A missing mesh loads as null
/// and throws in the loops.
/// </summary>
public class UVMap : UnityEngine.MonoBehaviour 
{
	
	UnityEngine.Mesh[] XYmesh;
	UnityEngine.Mesh[] XYDownMesh;
	UnityEngine.Mesh[] XZmesh;
	
	void Start () 
	{
		XYmesh = new UnityEngine.Mesh[53];
		XYDownMesh = new UnityEngine.Mesh[53];
		XZmesh = new UnityEngine.Mesh[53];
		
		for(int i = 0; i < 53; i++) 
		{
			XYmesh[i] = UnityEngine.Resources.Load("Mesh/PathPartXYUp"+i) as UnityEngine.Mesh;
			XYDownMesh[i] = UnityEngine.Resources.Load("Mesh/PathPartXYDown"+i) as UnityEngine.Mesh;
			XZmesh[i] = UnityEngine.Resources.Load("Mesh/PathPartXZ"+i) as UnityEngine.Mesh;
		}
		
		XYUVChange(XYmesh,0.235f);
		XYUVChange(XYDownMesh,1f);
		XZUVChange();
		
	}
	
	void XYUVChange(UnityEngine.Mesh[] XYmesh, float y) 
	{
		for(int i = 0; i < XYmesh.Length; i++) 
		{
			UnityEngine.Vector3[] verticeArr = XYmesh[i].vertices;
			UnityEngine.Vector2[] uvs = new UnityEngine.Vector2[verticeArr.Length];
			
			// Vertices are taken in pairs, so an odd count reads past the end. U follows the even
			// vertex's x, so the texture repeats once per unit along the track.
			for(int j = 0; j < uvs.Length; j+=2) 
			{
				uvs[j] = new UnityEngine.Vector2(verticeArr[j].x,y);
				uvs[j+1] = new UnityEngine.Vector2(verticeArr[j].x,0);
			}
			XYmesh[i].uv = uvs; 
		}
	}
	
	void XZUVChange() 
	{
		for(int i = 0; i < XZmesh.Length; i++) 
		{
			UnityEngine.Vector3[] verticeArr = XZmesh[i].vertices;
			UnityEngine.Vector2[] uvs = new UnityEngine.Vector2[verticeArr.Length];
			
			for(int j = 0; j < uvs.Length; j+=2) 
			{
				uvs[j] = new UnityEngine.Vector2(verticeArr[j].x,0.235f);
				uvs[j+1] = new UnityEngine.Vector2(verticeArr[j].x,1f);
			}
			XZmesh[i].uv = uvs; 
		}
	}
}
