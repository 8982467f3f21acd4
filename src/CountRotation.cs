/*
 * Counts full flips while the car is airborne by summing, frame by frame, the signed angle its
 * right axis turns in the XY plane, and shows a flying flip text for each one. CarController calls
 * SetInitialValue at take-off and on landing. That call clears the sum and stores the take-off
 * tilt, which shortens the threshold for each flip that follows until the next reset.
 */
using UnityEngine;

public class CountRotation : MonoBehaviour 
{

	private static CountRotation mScrCountRotation = null;
	private float totalRotation = 0; // rotation done by car
	
	public GameObject _flipScorText; // Text to be shown
	private float DefaultRotationAngle = 0;
	private Vector3 lastPoint;
	private CarController mScrCarController;
	private int miLeftRotation = 0;
	private int miRightRotation = 0;
	private TextMesh mFlipCountText;
	private Renderer mScoretextRenderer;
	private Material mTextMaterial;
	private Material ScortextMaterial;
	private Camera camera;
	private Vector3 mfinalPosition;
	private SoundHandler shInstance = null;
	
	//**************************
	void Awake()
	{
		shInstance = SoundHandler.Instance;
		// Layout is scaled from a 1024×768 reference. On a 2048×1536 screen the text ends at (9,
		// 8, 0) and is drawn at twice its size.
		mfinalPosition = new Vector3(4.5f * (Screen.width/1024.0f),4.0f * (Screen.height/768.0f),0);
		_flipScorText.transform.localScale = new Vector3(_flipScorText.transform.localScale.x * (Screen.width/1024.0f),_flipScorText.transform.localScale.y *(Screen.height/768.0f),_flipScorText.transform.localScale.z);
		camera = GameObject.Find("ScreenManager").GetComponent<ScreenHandler>()._GUICamera;
		mScoretextRenderer = _flipScorText.GetComponent<Renderer>();
		ScortextMaterial = _flipScorText.GetComponent<Renderer>().material;
	}
	
	void OnEnable()
	{
		// Awake runs before OnEnable, so the material exists here. The text stays invisible until
		// a flip gives it a colour.
		ScortextMaterial.color = Color.clear;
	}
	void Start()
	{
		mScrCarController = CarController.Inctance;
	}
	
	void Update ()
	{
		if(!mScrCarController.IsGrounded)
		{
			
			RotationCounter();
			//To check for to and from rotation
			if(nrOfRotations == -1)
			{
				DataHadler.OneGameFlipCount++;
				DataHadler.TotalRotaion++;
				miRightRotation++;
				MissionData.RightRotationCount++;
				// Adds back the threshold actually used before the take-off angle is reset, keeping
				// the overshoot, for example -365 becomes -5. The next flip then needs a full 360°.
				totalRotation = totalRotation + (360 - DefaultRotationAngle);
				DefaultRotationAngle = 0;
				if(DataHadler.selectedEnvironment ==Environment.Desert)
				{	
					ScortextMaterial.color = Color.black;
				}
				else
				{
					ScortextMaterial.color = Color.white;
				}
				MoveText();
			}
			else if(nrOfRotations == 1)
			{
				DataHadler.OneGameFlipCount++;
				DataHadler.TotalRotaion++;
				MissionData.LeftRotationCount++;
				MissionData.BachFlip3++;
				miLeftRotation++;
				totalRotation = totalRotation - (360 - DefaultRotationAngle);
				DefaultRotationAngle = 0;
				if(DataHadler.selectedEnvironment ==Environment.Desert)
				{	
					ScortextMaterial.color = Color.black;
				}
				else
				{
					ScortextMaterial.color = Color.white;
				}
				MoveText();
			}
		}
		
	}
	
	/// <summary>
	/// The cast truncates totalRotation first, then integer division by 360 minus the take-off
	/// tilt. Taking off at 30° makes the threshold 330, so -335 gives -1 and -300 gives 0.
	/// </summary>
	public int nrOfRotations
	{
		get{return (int)totalRotation/(360 - (int)DefaultRotationAngle);}
	}	
	
	public static CountRotation Instance
	{
		get
		{
			return mScrCountRotation;
		}
		set
		{
			if(mScrCountRotation == null)
			{
				mScrCountRotation = value;
			}
		}
	}	
	
	private void  RotationCounter() 
	{ 

		// lastPoint must first come from SetInitialValue. Both vectors lose their z so only
		// turning in the XY plane counts, and the cross product's z sign makes counterclockwise
		// turns positive.
		Vector3 currentPoint = transform.TransformDirection(Vector3.right);
		currentPoint.z = 0;
		float angle = Vector3.Angle(lastPoint, currentPoint);
        float dir = Vector3.Cross(lastPoint, currentPoint).z;
        if (dir < 0) { angle *= -1; }
        totalRotation += angle;
        lastPoint = currentPoint;
    
	} 
	
	public void SetInitialValue()
	{
		lastPoint = transform.TransformDirection(Vector3.right);
		DefaultRotationAngle = transform.eulerAngles.z;
		
		// eulerAngles.z runs from 0 to 360, so any reading above 60 is capped at 60, including a
		// slight clockwise tilt read as 350.
		if(DefaultRotationAngle > 60)
		{
			DefaultRotationAngle = 60;
		}
		
		lastPoint.z = 0;
		totalRotation = 0;
		miLeftRotation = 0;
		miRightRotation = 0;
		DataHadler.TotalRotaion = 0;
		
		// The back-flip tally survives a reset only once it has reached 3.
		if(MissionData.BachFlip3 < 3)
		{
			MissionData.BachFlip3 = 0;
		}
	}
	
	 private void MoveText()
	 {
		shInstance.PlayAudio(shInstance.gpScorePopUp,true);
		mScoretextRenderer.enabled=true;
		// Maps the car's screen position under the main camera into the GUI camera's world space,
		// so the text starts over the car.
		Vector3 startingPosition = camera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(transform.position));
		startingPosition.z = 0;
		Animations.Move(_flipScorText,startingPosition,mfinalPosition,1.3f,0,false,EaseEffect.linear,0,false,false,DisableText);
		Animations.Fade(_flipScorText,1   ,0.4f,0.8f,0.5f,EaseEffect.linear,0,false,false,null);
	 }
	 
	void DisableText()
	{
		mScoretextRenderer.enabled=false;
	}
}
