/*
 * Turns player input into one steering value that is read through GetInput. On desktop, holding
 * the mouse button on one half of the screen pushes the value toward -1 or 1, and releasing eases
 * it back to 0. On other devices the value comes straight from the accelerometer. The value and
 * flags are static, so every instance shares them.
 */
using UnityEngine;

public class InputHandler : MonoBehaviour {

	public Camera _Camera;
	private RaycastHit RayHit;
	public LayerMask _layer=-1;	
	private static float mfTouchValue=0; 

	private float mfNegativeBlend=0;
	private float mfPositiveBlend=0;
	private float mfTouchSenstivity=1.5f;

	//Touch Controls
	private static int miDir;
	private static bool mbTouchEnable;
	private static bool mbInverted;

	public CarController carinstance;

	public static InputHandler instance;
	//tilt
	Vector3 TiltInput=new Vector3(0,0,0);

	Vector3 mLastTiltInput=new Vector3(0,0,0);

	GameObject mObCurSelectedObj;

	void Start () {

		Input.gyro.enabled=true;

		instance = this;

		_layer.value = -1;

		// Copies the stored setting once at start; Inverted() repeats this check, so a later
		// change needs a call to it.
		if(DataHadler.Inverted == 1){
			mbInverted = true;
		}else{
			mbInverted = false;
		}

	}
	void Update(){

		if(SystemInfo.deviceType==DeviceType.Desktop){
			if(Input.GetMouseButtonDown(0)){
				mbTouchEnable=true;

			}
			if(Input.GetMouseButton(0)){

				mbTouchEnable=true;



					if(!mbInverted){
						if(Input.mousePosition.x < Screen.width/2){
							// The blend grows by 1.5 per second, which is 0.025 per frame at 60
							// fps. Lerp clamps its weight at 1, so the value reaches -1 after
							// about two thirds of a second, and the 1.3 target only holds it
							// there.
							mfNegativeBlend=Mathf.MoveTowards(mfNegativeBlend,1.3f,mfTouchSenstivity*Time.deltaTime);
							mfTouchValue=Mathf.Lerp(mfTouchValue,-1f,mfNegativeBlend);
						}
						else{
							
							mfPositiveBlend=Mathf.MoveTowards(mfPositiveBlend,1.3f,mfTouchSenstivity*Time.deltaTime);
							mfTouchValue=Mathf.Lerp(mfTouchValue,1f,mfPositiveBlend);
						}
					}
					else{
						// When inverted, the halves swap, so the right half steers negative.
						if(Input.mousePosition.x > Screen.width/2){
							mfNegativeBlend=Mathf.MoveTowards(mfNegativeBlend,1.3f,mfTouchSenstivity*Time.deltaTime);
							mfTouchValue=Mathf.Lerp(mfTouchValue,-1f,mfNegativeBlend);
						}
						else{
							
							mfPositiveBlend=Mathf.MoveTowards(mfPositiveBlend,1.3f,mfTouchSenstivity*Time.deltaTime);
							mfTouchValue=Mathf.Lerp(mfTouchValue,1f,mfPositiveBlend);
						}
					}
			}
			else{
				mfNegativeBlend=0;mfPositiveBlend=0;
				// Easing back from 1 to 0 at 2 per second takes half a second.
				mfTouchValue=Mathf.MoveTowards(mfTouchValue,0,2f*Time.deltaTime);

			}

		}
		else{
			HandHeldTilt();
		}


	}

	void HandHeldTilt(){

		TiltInput=Input.acceleration;

		// The value is not clamped: an x reading of 0.1 gives 1, and 0.2 gives 2.
		mfTouchValue=TiltInput.x*10f;

	}



	public static float GetInput{
		get{
			return mfTouchValue;
		}
	}

	public static void Inverted(){
		if(DataHadler.Inverted == 1){
			mbInverted = true;
		}else{
			mbInverted = false;
		}
	}
	#region Properties
	public static int Direction{
		get{
			return miDir;
		}set{
			miDir = value;
		}

	}





	public static bool TouchEnable{
		get{
			return mbTouchEnable;
		}set{
			mbTouchEnable = value;
		}

	}



	#endregion

	}
