/*
 * Drives a four-wheel car along a track. Each physics step applies drive torque to the
 * WheelColliders, and each frame Update measures speed from the rear-left wheel, watches the two
 * right-side wheels to detect take-off and landing, and lets input spin the body while it is
 * airborne. A landing from high enough sets off camera shake, boost and perfect-landing scoring
 * through the other handlers. The shared DataHadler flags for pause, game over, fuel and damage
 * decide which of these run. Pause/Resume and PauseForSwitch/ResumFromSwitch each save the body's
 * velocity, freeze it as kinematic, and later put the velocity back.
 */
using UnityEngine;
using System.Collections;

public class CarController : MonoBehaviour
{
	#region Public
	
	/// <summary>
	/// Set in Awake and returned by Inctance; a second car's Awake would overwrite it.
	/// </summary>
	public static CarController _ScrCarController;
	public Vector3 _CenterOfMass;
	public float _MaxForwardSpeed = 100f;
	public float _MaxReverseSpeed = 50f;
	public float _MaxAngularVelocity = 2;
	public float _MaxTorque = 20f;
	public WheelCollider _FLWheelCollider;
	public WheelCollider _FRWheelCollider;
	public WheelCollider _RLWheelCollider;
	public WheelCollider _RRWheelCollider;
	
	/// <summary>
	/// Handed to the CarDamageHandler.Instance setter in Awake. Start dereferences
	/// CarDamageHandler.Instance, so a value is needed here unless that instance is set elsewhere
	/// first.
	/// </summary>
	public CarDamageHandler Instance = null;
	
	#endregion
	
	#region Private variables
	private float mfDefaltMaxVelocity = 0.5f;
	private float mftoKmperhour = 0.06f; //speed conversion factor
	private float mfbrake = 20; //Braking torque
	private float mfMaxSpeed = 70f; //Top speed for the engine sound calculation
	private float mfCurrentSpeed = 0f; //for storing current speed of the car
	/// <summary>
	/// Wheel circumference times the km/h factor, filled in Start and multiplied by rpm in Update.
	/// </summary>
	private float mfValueForCalculateCurrentSpeed = 0f;
	private float mfdistance = 0f; //for storing the distance of car from ground in air
	private bool mbIsgrounded = true; //is car on the ground
	private float mfRLMotorTorqueOnPause = 0f; // store value of motor torque on pause
	private float mfRRMotorTorqueOnPause = 0f; // store value of motor torque on pause
	private float mfFLMotorTorqueOnPause = 0f; // store value of motor torque on pause
	private float mfFRMotorTorqueOnPause = 0f; // store value of motor torque on pause
	
	private Vector3 mVec3VelocityOnPause = Vector3.zero; // store value of velocity on pause		
	private Vector3 CarInitialPosition = Vector3.zero;
	private Vector3 CarInitialRotation = Vector3.zero;
	private Vector3 mVec3AngularVelocity = Vector3.zero;
	private bool CameraCanBeShake = false;
	private bool mbDefaultRotationCanBeApply = false;
	
	private bool switchScene = false;
	/// <summary>
	/// Stays false until OnLanding runs three seconds after Start; until then Update skips air
	/// rotation control.
	/// </summary>
	private bool mbIsFirstTimeGrounded = false;// To take off the car in the start
	
	private SoundHandler shInstance = null;
	private Rigidbody mRigidbody;
	private Transform mTruck = null;
	private CountRotation mScrCountRotation = null;
	public CarProperty mScrCarPropInstance = null;
	private FuelHandler mScrfuelHandlerInctance = null;
	private WheelHit hit;	
	private RaycastHit mRayHit;	
	private LayerMask mlayer;	
	private AudioSource maudio;
	public GameObject Magnet;
	public ParticleEmitter DustParticle;
	public TrailRenderer BoostRender;
	private ParticleRenderer DustParticleRenderer;
	public OffSetManager _OffsetManger;		
	/// <summary>
	/// Multiplier applied to tilt input while airborne, read from PlayerPrefs in Awake.
	/// </summary>
	private float mfAcceSensivity = 0;
	#endregion
	
	#region Propertise
	public static CarController Inctance
	{
		get
		{
			return _ScrCarController;
		}
	}
	
	public float CarSpeed
	{
		get{ return mfCurrentSpeed; }
	}
	
	public float AirDistance
	{
		get{ return mfdistance; }
	}
	
	public bool IsGrounded
	{
		get{ return mbIsgrounded; }
	}
	
	public CarProperty CarPropInstance
	{
		get{ return mScrCarPropInstance; }
	}
	#endregion
		
	void Awake()
	{
		shInstance = SoundHandler.Instance;
		maudio = GetComponent<AudioSource>();
		mTruck = transform;
		_ScrCarController = this;
		CarInitialPosition = transform.position;
		CarInitialRotation = transform.eulerAngles;
		// The handlers' Instance setters keep only the first value they are given, so these
		// assignments do nothing once an instance is already stored.
		ScoreHandler.Instance = GetComponent<ScoreHandler>();
		FuelHandler.Instance = GetComponent<FuelHandler>();
		CountRotation.Instance = GetComponent<CountRotation>();
		BoostHandler.Instance = GetComponent<BoostHandler>();
		CarDamageHandler.Instance = Instance;
		InputHandler.instance.carinstance = _ScrCarController;		
		DustParticleRenderer = DustParticle.GetComponent<ParticleRenderer>();
		
		// GetInt returns 0 for a missing key, so the first run stores a default sensitivity of 2.5
		// and marks the settings as loaded; later runs keep whatever value is saved.
		if(PlayerPrefs.GetInt("FirstTimeSettingsLoad") == 0)
		{
			PlayerPrefs.SetFloat("AcceSliderValue",2.5f);
			PlayerPrefs.SetInt("FirstTimeSettingsLoad",1);	
		}
		
		mfAcceSensivity = PlayerPrefs.GetFloat("AcceSliderValue");
	}
	
	// Use this for initialization
	void Start ()
	{
		// The ground raycast in Update hits only layer 10.
		mlayer.value = 1 << 10;
		mScrCountRotation = CountRotation.Instance;
		mScrCarPropInstance = new CarProperty();
		mRigidbody = rigidbody;
		mRigidbody.centerOfMass = _CenterOfMass;		
		// rpm times 2πr gives metres per minute, and times 0.06 (60 minutes per hour divided by
		// 1000 metres per km) gives km/h. For a radius of 0.5 at 300 rpm: 3.1416 × 300 × 0.06 ≈
		// 56.5, which Update rounds to 57.
		mfValueForCalculateCurrentSpeed = 2 * Mathf.PI * _RLWheelCollider.radius * mftoKmperhour; // for calculating current speed
		
		mbIsFirstTimeGrounded = false; // To take off the car in the start
		
		CountRotation.Instance.enabled = true;
		BoostHandler.Instance.enabled = true;
		FuelHandler.Instance.enabled = true;
		ScoreHandler.Instance.enabled = true;
		CarDamageHandler.Instance.enabled = true;
		mScrfuelHandlerInctance = FuelHandler.Instance;
		// NormalSpeed receives the Inspector torque and speed before InitialSpeed below replaces
		// them with 60 and 90.
		BoostHandler.Instance.NormalSpeed(_MaxTorque,_MaxForwardSpeed);
		ParticleManager._Instance.ActivateBoost(false,BoostRender);
		InitialSpeed();
		
		mScrCarPropInstance.SetCarProperty(InitialCarProperties.CarOnScreen);
		// Air rotation control stays off for three seconds so input cannot spin the car as it
		// leaves the start.
		Invoke("OnLanding",3);
	}
	
	void OnLanding()
	{
		mbIsFirstTimeGrounded = true;
	}
	
	void Update()
	{
		// If nothing on layer 10 lies within 50 units below, the distance keeps its last value.
		if(Physics.Raycast(mTruck.position,-Vector3.up,out mRayHit,50,mlayer.value))
		{
			mfdistance = mRayHit.distance;
		}
		// Negative when the rear-left wheel turns backwards; CarMovement uses that case to push
		// the car forward.
		mfCurrentSpeed = Mathf.Round(mfValueForCalculateCurrentSpeed * _RLWheelCollider.rpm);
		
		if(!DataHadler.GamePause && !DataHadler.GameOver && !DataHadler.TruckDamaged && !switchScene)
		{
			CheckForCarNotGrounded();
		}
		
		if(!DataHadler.GameOver && !DataHadler.GamePause && !DataHadler.TruckDamaged && !switchScene && mbIsFirstTimeGrounded)
		{
			CarAirRotationControl();
		}
	}	
	
	void FixedUpdate()
	{
		// While paused or switching scenes nothing touches the wheels, so they keep the torques
		// and brakes that Pause or PauseForSwitch left.
		if(!DataHadler.GamePause && !switchScene)
		{
			if(!DataHadler.GameOver && !DataHadler.FuelOver && !DataHadler.TruckDamaged)
			{
				CarMovement();
			}
			else
			{
				StopCar();
			}
		}
	}	
	
	void LateUpdate()
	{
		if(!DataHadler.GamePause && !switchScene)
		{
			if(!DataHadler.GameOver)
			{
				EngineSound(mfCurrentSpeed,mfMaxSpeed);
			}
			else
			{
				EngineSound(mfCurrentSpeed,mfMaxSpeed);
			}
		}
	}	
	
	void CarMovement()
	{	
		// Any backward motion along x is replaced by a small forward velocity, which also zeroes
		// the y and z components.
		if(mRigidbody.velocity.x < 0)
		{
		 	mRigidbody.velocity = new Vector3(0.1f,0,0);
		}
		
		// Below zero speed only the rear wheels get 100. Below the cap all four get _MaxTorque,
		// and at or above the cap all torque is cut, so speed hovers near _MaxForwardSpeed. Brake
		// torque is never cleared here, so after StopCar the brakes stay on until RemoveBreak,
		// Resume, ReviveCar or ResetCar.
		if(mfCurrentSpeed < 0)
		{
				_RLWheelCollider.motorTorque = 100;
				_RRWheelCollider.motorTorque = 100;
		}		
		
		else if(mfCurrentSpeed < _MaxForwardSpeed)
		{
			_RLWheelCollider.motorTorque = _MaxTorque;
			_RRWheelCollider.motorTorque = _MaxTorque;
			_FLWheelCollider.motorTorque = _MaxTorque;
			_FRWheelCollider.motorTorque = _MaxTorque;
		}
		else
		{
			_RLWheelCollider.motorTorque = 0;
			_RRWheelCollider.motorTorque = 0;
			_FLWheelCollider.motorTorque = 0;
			_FRWheelCollider.motorTorque = 0;
		}
		// Steering is held straight on every physics step.
		_FLWheelCollider.steerAngle = 0;
		_FRWheelCollider.steerAngle = 0;
	}
	
	public void StopCar() // Stop when braking if game is over
	{
		_RLWheelCollider.motorTorque = 0;
		_RRWheelCollider.motorTorque = 0;
		_FLWheelCollider.motorTorque = 0;
		_FRWheelCollider.motorTorque = 0;
		
		_RLWheelCollider.brakeTorque = mfbrake;
		_RRWheelCollider.brakeTorque = mfbrake;
		_FLWheelCollider.brakeTorque = mfbrake;
		_FRWheelCollider.brakeTorque = mfbrake;
	}

	private void CarAirRotationControl() // For limiting the car rotation in air 
	{
		if(!mbIsgrounded)
		{
			// Input sets the spin only while its magnitude is under _MaxAngularVelocity; at or
			// above the cap input is ignored until the spin slows. For example, input 0.5 with
			// sensitivity 2.5 gives 1.25 about -z.
			if(mRigidbody.angularVelocity.magnitude < _MaxAngularVelocity)
			{
				mRigidbody.angularVelocity = -Vector3.forward * InputHandler.GetInput * mfAcceSensivity;
			}
		}
	}
	
	private void OnCollisionEnter(Collision other)
	{
		// The contact count is checked before contacts[0] is read.
		if(other.contacts.Length > 0)
		{
			if(other.collider.CompareTag("Path"))
			{	
				// A body hit on the path counts as a landing without shake or boost, because
				// CameraCanBeShake is cleared before the wheel check sees the ground. It gives the
				// landing's full engine volume and dust, since that check then skips its landing.
				if(other.contacts[0].thisCollider.CompareTag("CarBody"))
				{
					mScrCountRotation.SetInitialValue();
					CameraFallow._CameraFallow.MaxDistance = 0;
					mbIsgrounded = true;
					CameraCanBeShake = false;
					maudio.volume = 1;
					ParticleManager._Instance.ActivateDust(true,DustParticleRenderer,DustParticle);
				}
			}
		}
	}
	
	private void CheckForCarNotGrounded()
	{		
		// The car counts as airborne when both right-side wheels, front and rear, are off the
		// ground. CameraCanBeShake is set on every such frame to mark that a landing check is due.
		if(!_FRWheelCollider.isGrounded && !_RRWheelCollider.isGrounded)
		{
			CameraCanBeShake = true;
			if(mbIsgrounded)
			{
				maudio.volume = 0.5f;
				// Dust is switched off at take-off only on machines with four or more processors.
				if(DataHadler.MachineProcessorCount >= 4)
				{
					ParticleManager._Instance.ActivateDust(false,DustParticleRenderer,DustParticle);
				}
				ParticleManager._Instance.ActivateBoost(false,BoostRender);
				mbIsgrounded = false;
				CameraFallow._CameraFallow.TakeOffPosition = mTruck.position.y;
				mScrCountRotation.SetInitialValue();
				
				// A right axis with y above 0.6 is tilted up by more than about 37°. The car then
				// gets a starting spin of 0.5 about +z, and otherwise about -z.
				if(mTruck.right.y > 0.6f)
				{
					mRigidbody.angularVelocity = Vector3.forward * 0.5f;
				}
				else
				{
					mRigidbody.angularVelocity = -Vector3.forward * 0.5f;
				}
			}
		}
		else
		{
			if(!mbIsgrounded)
			{
				ParticleManager._Instance.ActivateDust(true,DustParticleRenderer,DustParticle);
				if(DataHadler.StartBoost)
				{
					ParticleManager._Instance.ActivateBoost(true,BoostRender);
				}
				mbIsgrounded = true;
				maudio.volume = 1;
			}
			// Runs once per landing, because the flag is cleared at once. MaxDistance and the
			// rotation counter are reset whether or not the landing was high enough to count.
			if(CameraCanBeShake)
			{
				CameraCanBeShake = false;
				// Only a landing whose recorded camera height reached MaxCarHeight gets sound,
				// shake, boost and scoring.
				if(CameraFallow._CameraFallow.MaxDistance >= CameraShake._CameraShake.MaxCarHeight)
				{
					shInstance.PlayAudio(shInstance.gpIntroSound,true);
					CarDamageHandler.Instance.GroundEffectParticle.Play();
					StartCoroutine(CameraShake._CameraShake.ShakeCamera());
					if(!DataHadler.FuelOver)
					{
						// For a body rotated only about z, right.x is the cosine of its tilt. A
						// level landing adds about 1 to the remaining boost, and a landing at 60°
						// adds 0.5.
						BoostHandler.Instance.BoostRemaining +=  mTruck.right.x;
						BoostHandler.Instance.StartBoost();
					}
					// A right.x above 0.95 allows about 18° of tilt for a perfect landing.
					if( mTruck.right.x > 0.95)
					{
						ParticleManager._Instance.ActivateBoost(true,BoostRender);
						DataHadler.PerfectLandingCount++;
						MissionData.PerfectLandingCount++;
						GameSceneGUIHandler._ScrGameSceneGUIHanderInstance.PefectLandingPopUp();
						GameSceneGUIHandler._ScrGameSceneGUIHanderInstance.ShowBonusPopUp(DataHadler.TotalRotaion);
					}
					// BOOST ON LAND 
					StartCoroutine(BoostOnLand());
				}
				CameraFallow._CameraFallow.MaxDistance = 0;
				mScrCountRotation.SetInitialValue();
			}
		}
	}
	
	public void PauseForSwitch() // for pause while scene is loaded
	{
		// switchScene holds off the work in Update, FixedUpdate and LateUpdate until
		// ResumFromSwitch.
		switchScene = true;
		maudio.volume = 0f;
		mVec3VelocityOnPause = mRigidbody.velocity;
		mVec3AngularVelocity = mRigidbody.angularVelocity;
		mRigidbody.isKinematic = true;
	}
	
	public void ResumFromSwitch() // for resume after scene is loaded
	{
		// Physics is restored only when the game is neither paused nor over. switchScene is
		// cleared either way, so in those cases the body stays kinematic until something else
		// changes it.
		if(!DataHadler.GamePause)
		{
			if(!DataHadler.GameOver)
			{
				mRigidbody.isKinematic = false;
				mRigidbody.velocity = mVec3VelocityOnPause;
				mRigidbody.angularVelocity = mVec3AngularVelocity;
				switchScene = false;
			}
		}
		switchScene = false;
	}
	
	/// <summary>
	/// Saves the velocity and each wheel's motor torque for Resume, then holds the car with zero
	/// torque, full brakes and a kinematic body.
	/// </summary>
	public void Pause() // for pausing the game 
	{
		maudio.volume = 0;
		DataHadler.GamePause = true;
		mVec3VelocityOnPause = mRigidbody.velocity;
		mVec3AngularVelocity = mRigidbody.angularVelocity;
		mfRLMotorTorqueOnPause = _RLWheelCollider.motorTorque;
		mfRRMotorTorqueOnPause = _RRWheelCollider.motorTorque;
		mfFLMotorTorqueOnPause = _FLWheelCollider.motorTorque;
		mfFRMotorTorqueOnPause = _FRWheelCollider.motorTorque;
		_RLWheelCollider.motorTorque = 0;
		_RRWheelCollider.motorTorque = 0;
		_FLWheelCollider.motorTorque = 0;
		_FRWheelCollider.motorTorque = 0;
		_RLWheelCollider.brakeTorque = mfbrake;
		_RRWheelCollider.brakeTorque = mfbrake;
		_FLWheelCollider.brakeTorque = mfbrake;
		_FRWheelCollider.brakeTorque = mfbrake;
		mRigidbody.isKinematic = true;
	}
	
	/// <summary>
	/// Run as a coroutine. After the delay it sets the volume to match the grounded state, unpauses
	/// and puts back the saved velocities. Torque is restored and brakes released only when the
	/// game is not over, so after a game over the brakes stay applied.
	/// </summary>
	public IEnumerator Resume(float time = 0.4f) // for resume the game after pause
	{
		Debug.Log("Resume.....");
		yield return new WaitForSeconds(time);
		
		if(mbIsgrounded)
		{
			maudio.volume = 1;
		}
		else
		{
			maudio.volume = 0.5f;
		}
		DataHadler.GamePause = false;
		mRigidbody.isKinematic = false;
		mRigidbody.velocity = mVec3VelocityOnPause;
		mRigidbody.angularVelocity = mVec3AngularVelocity;
		if(!DataHadler.GameOver)
		{
			_RLWheelCollider.motorTorque = mfRLMotorTorqueOnPause;
			_RRWheelCollider.motorTorque = mfRRMotorTorqueOnPause;
			_FLWheelCollider.motorTorque = mfFLMotorTorqueOnPause;
			_FRWheelCollider.motorTorque = mfFRMotorTorqueOnPause;
			_RLWheelCollider.brakeTorque = 0;
			_RRWheelCollider.brakeTorque = 0;
			_FLWheelCollider.brakeTorque = 0;
			_FRWheelCollider.brakeTorque = 0;
		}
	}
	
	public void RemoveBreak()
	{
		_RLWheelCollider.brakeTorque = 0;
		_RRWheelCollider.brakeTorque = 0;
		_FLWheelCollider.brakeTorque = 0;
		_FRWheelCollider.brakeTorque = 0;
	}
	
	/// <summary>
	/// Rights the car where it stands: rotation zeroed, motion and wheel torques cleared, marked
	/// grounded. ResetCar differs by also moving it to the start and restoring the starting speed.
	/// </summary>
	public void ReviveCar()
	{
		mRigidbody.isKinematic = false;
		mRigidbody.velocity = Vector3.zero;
		mRigidbody.angularVelocity = Vector3.zero;	
		mTruck.eulerAngles = Vector3.zero;
		_RLWheelCollider.motorTorque = 0;
		_RRWheelCollider.motorTorque = 0;
		_FLWheelCollider.motorTorque = 0;
		_FRWheelCollider.motorTorque = 0;
		_RLWheelCollider.brakeTorque = 0;
		_RRWheelCollider.brakeTorque = 0;
		_FLWheelCollider.brakeTorque = 0;
		_FRWheelCollider.brakeTorque = 0;
		mbIsgrounded = true;
		CameraCanBeShake = false;
		CameraFallow._CameraFallow.MaxDistance = 0;
		ParticleManager._Instance.ActivateDust(true,DustParticleRenderer,DustParticle);
		mTruck.gameObject.SetActive(true);
		mRigidbody.centerOfMass = _CenterOfMass;
	}	
	
	/// <summary>
	/// If boost is not already running, gives a 0.2 second burst of torque 100 and speed cap 150,
	/// then drops to 60 and 90 unless boost started in the meantime. While boost is on it changes
	/// nothing.
	/// </summary>
	IEnumerator  BoostOnLand()
	{
		if(!DataHadler.StartBoost)
		{
			_MaxTorque = 100;
			_MaxForwardSpeed = 150;
			yield return new WaitForSeconds(0.2f);
			if(!DataHadler.StartBoost)
			{
				_MaxTorque = 60;
				_MaxForwardSpeed = 90;
			}
		}
	}
	
	/// <summary>
	/// Pitch rises linearly from 1 at rest to 2 at topSpeed, so 35 of 70 gives 1.5. Airborne frames
	/// leave the pitch as it was.
	/// </summary>
	public void EngineSound(float currentSpeed, float topSpeed)
	{
		if(IsGrounded)
		{
			float currentEnginePitch =  (currentSpeed / topSpeed) + 1f;
			audio.pitch = currentEnginePitch;
		}
	}
	
	/// <summary>
	/// Returns the car to the position and rotation recorded in Awake.
	/// </summary>
	public void ResetCar() // To reset car 
	{
		maudio.volume = 1;
		mRigidbody.isKinematic = false;
		mRigidbody.velocity = Vector3.zero;
		mRigidbody.angularVelocity = Vector3.zero;	
		mTruck.position = CarInitialPosition;
		mTruck.eulerAngles = CarInitialRotation;
		_RLWheelCollider.motorTorque = 0;
		_RRWheelCollider.motorTorque = 0;
		_FLWheelCollider.motorTorque = 0;
		_FRWheelCollider.motorTorque = 0;
		_RLWheelCollider.brakeTorque = 0;
		_RRWheelCollider.brakeTorque = 0;
		_FLWheelCollider.brakeTorque = 0;
		_FRWheelCollider.brakeTorque = 0;
		
		mbIsgrounded = true;
		CameraCanBeShake = false;
		CameraFallow._CameraFallow.MaxDistance = 0;
		ParticleManager._Instance.ActivateDust(true,DustParticleRenderer,DustParticle);
		InitialSpeed();
		mTruck.gameObject.SetActive(true);
		mRigidbody.centerOfMass = _CenterOfMass;
	}
	
	/// <summary>
	/// These are also the values BoostOnLand drops back to after its burst.
	/// </summary>
	private void InitialSpeed() // Set initial speed
	{
			_MaxForwardSpeed = 90;
			_MaxTorque = 60;
	}
}
