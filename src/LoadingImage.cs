/*
 * Keeps the most recently started instance in a static field so any caller can spawn a copy of the
 * assigned loading image.
 */
using UnityEngine;

public class LoadingImage : MonoBehaviour {
	public static LoadingImage Instance;
	public Transform _LoadingImage;

	// Use this for initialization
	void Start () {
		Instance = this;
	}

	public void LoadImage()
	{
		Instantiate (_LoadingImage);
	}
}
