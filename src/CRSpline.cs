/*
 * Moves the object along a Catmull-Rom spline through _controlPoints over two seconds, since
 * travelValue rises by 0.5 per second, and draws the curve as 60 gizmo lines. Start pads the
 * points so the curve passes through every original one.
 */
using UnityEngine;

public class CRSpline : MonoBehaviour 
{
	public Vector3[] _controlPoints;
	private float travelValue;
	
	void Start () 
	{
		Animations.Colour(gameObject,gameObject.renderer.material.color,new Color(0.5f,0.5f,0.1f,1),1,3,EaseEffect.linear,0,false,false,null);
		_controlPoints = PathControlPointGenerator(_controlPoints);
	}

	void OnDrawGizmos()
	{
		Vector3[] path = new Vector3[_controlPoints.Length];
		
		for(int i = 0; i < path.Length; i++) 
			path[i] = _controlPoints[i];
		
		// In play mode Start has already padded the points.
		if(!Application.isPlaying)
			path = PathControlPointGenerator(path);
		
		for(int i = 0; i < 60; i++) 
		{
			float t1 = i/60.0f;
			float t2 = (i+1)/60.0f;
			Vector3 point1 = Interp(path,t1);
			Vector3 point2 = Interp(path,t2);
			Gizmos.DrawLine(point1,point2);
		}
	}
	
	void Update () 
	{
		travelValue = Mathf.MoveTowards(travelValue,1,0.5f*Time.deltaTime);
		transform.position = Interp(_controlPoints,travelValue);
	}
	
	/// <summary>
	/// t in 0..1 spans pts.Length - 3 sections; e.g. 6 points give 3 sections, t = 0.5 gives
	/// section 1 with u = 0.5, and t = 1 clamps to section 2 with u = 1.
	/// </summary>
	Vector3 Interp(Vector3[] pts, float t) 
	{
		int numSections = pts.Length - 3;
		int currPt = Mathf.Min(Mathf.FloorToInt(t*numSections),numSections-1);
		float u = t*numSections - currPt;
		
		Vector3 a = pts[currPt];
		Vector3 b = pts[currPt+1];
		Vector3 c = pts[currPt+2];
		Vector3 d = pts[currPt+3];
		
		return 0.5f*((-a + 3f*b - 3f*c + d)*(u*u*u) + (2f*a - 5f*b + 4f*c - d)*(u*u) + (-a + c)*u + 2f*b);
	}
	
	/// <summary>
	/// Adds a mirrored point at each end, e.g. (0,0,0),(1,0,0) gains (-1,0,0) in front; needs at
	/// least two input points.
	/// </summary>
	Vector3[] PathControlPointGenerator(Vector3[] path)
	{
		Vector3[] ret = new Vector3[path.Length+2];	
		System.Array.Copy(path,0,ret,1,path.Length);	
		ret[0] = ret[1] + (ret[1] - ret[2]);
		ret[ret.Length-1] = ret[ret.Length-2]+(ret[ret.Length-2]-ret[ret.Length-3]);
		
		return ret;
	}
}
