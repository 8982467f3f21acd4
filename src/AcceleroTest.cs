/*
 * Shows device acceleration and gyroscope user acceleration in two on-screen text boxes each GUI
 * pass.
 */
using UnityEngine;

public class AcceleroTest : MonoBehaviour {

	void OnGUI()
	{
		GUI.TextArea (new Rect (10, 10, 150, 100), "Acc :" + Input.acceleration );
		GUI.TextArea (new Rect (10, 120, 150, 100), "Gyro :" + Input.gyro.userAcceleration);
	}

	

}
