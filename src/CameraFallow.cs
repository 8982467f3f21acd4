using UnityEngine;

/// <summary>
/// On the main camera: follows the truck along x and keeps the greatest height the truck reaches above
/// its take-off point while it is in the air.
/// </summary>
public class CameraFallow : MonoBehaviour
{
	public static CameraFallow _CameraFallow;
	public Transform _TargetObject;

	private float mfTakeOffPosition = 0;
	private float mfMaxDistance = 0;

	public float TakeOffPosition
	{
		get { return mfTakeOffPosition; }
		set { mfTakeOffPosition = value; }
	}

	public float MaxDistance
	{
		get { return mfMaxDistance; }
		set { mfMaxDistance = value; }
	}

	void Awake()
	{
		_CameraFallow = this;
	}

	void LateUpdate()
	{
		if(_TargetObject == null)
			return;
		FollowTarget();
		if(CarController.Inctance != null && !CarController.Inctance.IsGrounded)
		{
			mfMaxDistance = Mathf.Max(mfMaxDistance, _TargetObject.position.y - mfTakeOffPosition);
		}
	}

	public void ResetCamera()
	{
		mfMaxDistance = 0;
		FollowTarget();
	}

	void FollowTarget()
	{
		transform.position = new Vector3(_TargetObject.position.x, transform.position.y, transform.position.z);
	}
}
