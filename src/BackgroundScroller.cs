using UnityEngine;

/// <summary>
/// The far backdrop: moves along with the truck and shows the backdrop of the scenery in use.
/// </summary>
public class BackgroundScroller : MonoBehaviour
{
	public static BackgroundScroller Instance;
	public Rigidbody _Car;
	public GameObject _cityBackground;
	public GameObject _forestBackground;
	public GameObject _desertBackground;

	private Vector3 mStartPosition;

	void Awake()
	{
		Instance = this;
		mStartPosition = transform.position;
	}

	void Start()
	{
		SetBackground(DataHadler.selectedEnvironment);
	}

	void LateUpdate()
	{
		if(_Car != null)
		{
			transform.position = mStartPosition + new Vector3(_Car.transform.position.x, 0, 0);
		}
	}

	public void SetBackground(Environment environment)
	{
		_cityBackground.SetActive(environment == Environment.City);
		_forestBackground.SetActive(environment == Environment.Forest);
		_desertBackground.SetActive(environment == Environment.Desert);
	}

	public void ResetBg()
	{
		transform.position = mStartPosition;
	}
}
