/*
 * Rescales position and size from a 1024 by 768 layout to the current screen, so both double on a
 * 2048 by 1536 screen; with scale set, the object starts hidden.
 */
using UnityEngine;

public class ScaleBlinkDoor : MonoBehaviour {

	public bool scale=false;
	void Start () {
		transform.position=new Vector3(transform.position.x * Screen.width/1024, transform.position.y * Screen.height/768, transform.position.z);

		if(!scale){
			transform.localScale=new Vector3(10.24f*Screen.width/1024,5.12f*Screen.height/768,1f);
		}
		else{
			transform.localScale=new Vector3(1f*Screen.width/1024,1f*Screen.height/768,1f);
			gameObject.SetActive(false);
		}
	}
}
