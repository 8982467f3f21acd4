/*
 * Keeps the crate's box collider and this component switched off except while its renderer is
 * visible to a camera.
 */
using UnityEngine;

public class CrateHandler : MonoBehaviour 
{  
  Collider mBoxCollider;
  void Start()
	{
    mBoxCollider = GetComponent<BoxCollider>();
    mBoxCollider.enabled = false;
    enabled = false;
	}
	
  void OnBecameVisible()
  {
    mBoxCollider.enabled = true;
    enabled = true;
  }

  void OnBecameInvisible()
  {
    mBoxCollider.enabled = false;
    enabled = false;
  }
}
