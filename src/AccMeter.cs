using  UnityEngine;

public class AccMeter : MonoBehaviour {
	
	Vector3 vctr = Vector3.zero;
	
	// Update is called once per frame
	void Update () 
	{
		vctr.x = Input.acceleration.x;
		vctr.y = Input.acceleration.y;
		transform.Rotate(vctr);
		transform.Translate(vctr);
	}
}
