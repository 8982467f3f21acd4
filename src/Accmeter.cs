using  UnityEngine;

public class AccMeter : MonoBehaviour {
	
	Vector3 vctr = Vector3.zero;
	
	// Update is called once per frame
	void Update () 
	{
		vctr.x = Input.acceleration.x;
		// Rotate uses last frame's y; Translate uses this frame's x and y.
		transform.Rotate(vctr);
		vctr.y = Input.acceleration.y;
		transform.Translate(vctr);
	}
}
