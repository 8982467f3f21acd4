using  UnityEngine;

public class AccMeter : MonoBehaviour {
	
	Vector3 acceleration = Vector3.zero;
	
	// Update is called once per frame
	void Update () 
	{
		acceleration.x = Input.acceleration.x;
		acceleration.y = Input.acceleration.y;
		transform.Rotate(acceleration);
		transform.Translate(acceleration);
	}
}
