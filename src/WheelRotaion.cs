/*
 * Spins the object every frame by a random 0.2 to 0.8 degrees, about the forward or up axis
 * depending on its tag, but only while a camera sees it.
 */
using UnityEngine;

public class WheelRotaion : MonoBehaviour {
	private float mfSpeed;
	private Vector3 mRotationVector=new Vector3(0f,0f,0f);

	// Use this for initialization
	void Start () {

		mfSpeed=Random.Range(0.2f, 0.8f);
		if(transform.CompareTag("WheelType1")){

			mRotationVector=Vector3.forward*mfSpeed;
		}
		else{
			mRotationVector=Vector3.up*mfSpeed;
		}
		// The object starts disabled, and OnBecameVisible turns Update on.
		enabled=false;

	}
	void Update () {
		transform.Rotate(mRotationVector);

	}

	void OnBecameVisible () {
		enabled=true;
	}
	void OnBecameInvisible () {
		enabled=false;
	}



}
