using UnityEngine;

public class AcceleroTest : MonoBehaviour {

	void OnGUI()
	{
		// The second box starts 20 pixels lower and overlaps the first, 100-pixel-tall box.
		GUI.TextArea (new Rect (10, 10, 150, 100), "Acc :" + Input.acceleration );
		GUI.TextArea (new Rect (10, 30, 150, 100), "Gyro :" + Input.gyro.userAcceleration);
	}

	

}
