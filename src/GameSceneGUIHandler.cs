/*
 * Runs the in-game HUD. Awake caches renderers, publishes the static instance and starts fuel
 * draining. Start applies car perks and bought power-ups, restores the perfect-landing circle and
 * releases the brake through StartGame. Update redraws coins, distance and the fuel, health and
 * boost bars each frame, and switches a low-fuel warning on and off. Other scripts call the public
 * popups (damage, perfect landing, bonus, next-destination countdown). Static power-up flags and
 * the timer outlive the instance and are cleared by ResetPowerUpStatus.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameSceneGUIHandler : GUIItemsHandler 
{
	/// <summary>
	/// DamagePopup picks from this with Random.Range(0, 5), whose upper bound is exclusive, so the
	/// bound must change if entries are added or removed.
	/// </summary>
	private string[] DamageDisplayText = { "Heavy BLOW!!","Car Damaged!!","Fatal Hit!!","Devastating!!","Car Wounded!!"};
    
	private float mfTouchValue;
	private float mfFuelIndicatVal;
	private bool mbPause;
	public LayerMask _layer;
	public Mesh _redMesh;
	public Mesh _greenMesh;
	public Mesh _landing;
	public GameObject _LeftUiObject;
	public GameObject _rightUIObject;
	public GameObject _nextDestinationbg;
	public GameObject _healthDownEffect;
   	public Material _sharedMaterial;
	public Material _coinMaterial;
	public Texture2D _defaultTexture;
	public Texture2D doublerTexture;
	public GameObject _ScoreText;
	public GameObject _CoinCollectText;
	public GameObject _bestScoreText;
	public GameObject _coinMultiplierText;
	public GameObject _CircleObject;
	public GameObject _BonusPopUp;
	public GameObject _bonusPopText;
	public GameObject _healthBar;
	public GameObject _FuelBar;
	public GameObject _FuelReFillAmount;
	public GameObject _LowFuel;
	public GameObject _coinImageBoost;
	public GameObject _coinImageMagnet;
	public GameObject _coinImageCoinDoubler;
	public GameObject[] _CicleFillerObjects;
	public GameObject _instruction;
	public Transform _FuelHider;
	public Transform _HealthHider;
	public Transform _boostFiller;
	public TextMesh _nextDestinationText;
	public TextMesh _nextDestinationMsgText;
	public TextMesh _damageText;
	public TextMesh _perfectLandingBonusText;
	public TextMesh _fuelOverText;
	public TextMesh _distanceTravel;

	private TextMesh ScoreText;
	private TextMesh mCoinCollected;
	private TextMesh mBonusPopText;
	private Vector3 mVec3Position;
	private Vector3 mVec3BonusPopUpRotation;
	private Vector3 mVec3CircleFinalPos;
	private Vector3 mVec3HealthPos;
	private Vector3 mVec3Fuel;
	private Vector3 mVec3TextStartPosition;
    private string[] Instructionstring = { "Do more FLIPS, get more SCORE", "Play safe, long distance have their benefits" };
	private RaycastHit mHit;
	private Camera mGUICamera;
	private GameObject truck;

	/// <summary>
	/// Grows by Time.deltaTime while mbstartTimer is set; ResetControllerMaterial and
	/// ResetPowerUpStatus set it back to zero.
	/// </summary>
	public static float time;
	/// <summary>
	/// Set in Awake. The popups and the countdown coroutine test it before touching UI.
	/// </summary>
	public static GameSceneGUIHandler _ScrGameSceneGUIHanderInstance = null;

	private CarController mScrCarController;
	private Collider mFuelIndicatorCollider;
	private Renderer mFuelOverTextRender;
	private Renderer nextDestinationTextRen;
	private Renderer nextDestinationMsgTextRen;
	private Renderer mnextDestinationbgRen;
	private Renderer _healthDownRen;

	private bool mbstartTimer;
	private bool enableFuelIndicator;
	private bool fuelOverPopUp;

	/// <summary>
	/// Read in Start to turn on the matching effects; ResetPowerUpStatus clears all three.
	/// </summary>
	public static bool MagnetUsed;
	public static bool BoostUsed;
	public static bool CoinDoublerUsed;

	private SoundHandler shInstance;
	private ScoreHandler instance;
    private static Dictionary<string, int> cp;
	/// <summary>
	/// Awake runs before Start, so the instance and cached renderers exist before any other
	/// script's Start can call in.
	/// </summary>
	void Awake()
	{
		DataHadler.SendToGAScreen ("GamePlay");
		shInstance = SoundHandler.Instance;
		mFuelOverTextRender = _fuelOverText.GetComponent<Renderer>();
		nextDestinationTextRen = _nextDestinationText.GetComponent<Renderer>();
		nextDestinationMsgTextRen = _nextDestinationMsgText.GetComponent<Renderer> ();
		mnextDestinationbgRen = _nextDestinationbg.GetComponent<Renderer>();
		_healthDownRen = _healthDownEffect.GetComponent<Renderer>();

		EnablePowerUp();
        _ScrGameSceneGUIHanderInstance = this;
		ScoreText = _ScoreText.GetComponent<TextMesh>();
		mCoinCollected = _CoinCollectText.GetComponent<TextMesh>();
		EnableDefaultText();
        _bestScoreText.GetComponent<TextMesh>().text = string.Empty + DataHadler.BestScore;
		DataHadler.StartFuelDraining = true;
		if (DataHadler.isCashplay) 
		{
		}
	}

	/// <summary>
	/// Start applies the perks in order. Magnet and coin doubler can each come from the car type or
	/// from a bought flag, and the base collection radius is set before the magnet branch may
	/// enlarge it.
	/// </summary>
	void Start () 
	{
		if (exitScript.GameType == 0) 
		{
			GamePlay ();
		}
		instance = ScoreHandler.Instance;
		GameManager.Instance.SoundControle (1);
		PathHandlerNew.Instance.displayMsg = false;
		mScrCarController = CarController.Inctance;
		_coinMaterial.mainTexture = _defaultTexture;

		// Needs the hierarchy Car tag, then BodyCollider, then CarCollectable; its sphere collider
		// radius sets the coin pickup range.
		truck = GameObject.FindGameObjectWithTag("Car").transform.FindChild("BodyCollider").FindChild("CarCollectable").gameObject;
		SphereCollider sphereCollider = truck.GetComponent<SphereCollider>();
		sphereCollider.radius = 1.05f;
		gameObject.name = "GamePlay";
		mBonusPopText = _bonusPopText.GetComponent<TextMesh>();

		Init();
	
		mVec3Position = _CircleObject.transform.position; 
		mVec3BonusPopUpRotation = _BonusPopUp.transform.eulerAngles;
		// Scaled to screen height; at 1536 px this gives y = -2.65 × 2 = -5.3.
		mVec3CircleFinalPos = new Vector3(0, -2.65f * (Screen.height / 768.0f), 0);
		mbstartTimer = true;
		mCoinCollected.text = "123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ+-*/.$@.:,;()&";
		ScoreText.text = "123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ+-*/.$@.:,;()&";
		ScoreText.text = string.Empty +ScoreHandler.Instance.Score;
		mCoinCollected.text = string.Empty + DataHadler.OneGameCoinCollected;
		StartCoroutine(StartGame());
		SetControleBtn ();
		mGUICamera = _ScreenHandler._GUICamera;
		// Update compares RemainingFuel against this threshold to show or hide the low-fuel
		// warning.
		mfFuelIndicatVal = UpgradeCast.FuelIndicatorValue (InitialCarProperties.CarOnScreen);
		mVec3TextStartPosition = _nextDestinationText.transform.position;
		// When the previous screen was gameplay, the side panels snap to ±5.1 × width/1024 (±6.375
		// at 1280 px) and the instruction is skipped.
		if (DataHadler.LastSelectedScreen == PrevScreen.GamePlay) 
		{
			_LeftUiObject.transform.position = new Vector3 (-5.1f * (Screen.width/1024.0f), _LeftUiObject.transform.position.y, _LeftUiObject.transform.position.z);
			_rightUIObject.transform.position = new Vector3 (5.1f * (Screen.width/1024.0f), _rightUIObject.transform.position.y, _rightUIObject.transform.position.z);
		}
		else 
		{
			ShowInstruction(new Vector3(0,2.7f*Screen.height/768.0f,0));
		}

		ParticleManager._Instance.ActivateMagnet (MagnetUsed, CarController._ScrCarController.Magnet, CarController._ScrCarController._OffsetManger);

		if (InitialCarProperties.CarOnScreen == CarType.BluePet) 
		{
			DataHadler.StuntBonusDoubler = 2;
		}

		// Raises the pickup radius from 1.05 to 4.5.
		if (InitialCarProperties.CarOnScreen == CarType.HammerSlam || MagnetUsed) 
		{
			ParticleManager._Instance.ActivateMagnet (true, CarController._ScrCarController.Magnet, CarController._ScrCarController._OffsetManger);
			sphereCollider.radius = 4.5f;
		}

		if (InitialCarProperties.CarOnScreen == CarType.WhiteRhino || CoinDoublerUsed) 
		{
			DataHadler.CoinDoublerMul = 2;
			_coinMaterial.mainTexture = doublerTexture;
		}

		if (InitialCarProperties.CarOnScreen == CarType.GreenNinja) 
		{
			StartCoroutine(CameraShake._CameraShake.HeadStartShake(0.02f));
			BoostHandler.Instance.HeadStartBoost ();
			ParticleManager._Instance.ActivateBoost (true, CarController.Inctance.BoostRender);
		}

		// Keeping the count at 10 or less keeps the loop below within indices 0–9 of
		// _CicleFillerObjects.
		if (DataHadler.PerfectLandingCount > 10) 
		{
			DataHadler.PerfectLandingCount = 0;
		}
  		Debug.Log ("PerfectLandingCount...." + DataHadler.PerfectLandingCount);

		for (int i = 0; i < DataHadler.PerfectLandingCount; i++) 
		{
			_CicleFillerObjects [i].renderer.enabled = true;
		}
	}

	private void GamePlay()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Session_GamePlay_Success",null);
	}

	/// <summary>
	/// Each frame, fuel, health and boost bars are drawn by scaling a hider to 1 − value; for
	/// example, 0.25 fuel gives a hider width of 0.75.
	/// </summary>
	void Update () 
	{
		if (mbstartTimer) 
		{
			time += Time.deltaTime;
		}
		mCoinCollected.text = string.Empty + DataHadler.OneGameCoinCollected;
		_distanceTravel.text = string .Empty + (int)instance.DistanceTravel;
		_FuelHider.localScale = new Vector3 (1 - DataHadler.RemainingFuel, _FuelHider.localScale.y, 1.0f);
		_HealthHider.localScale = new Vector3 (1 - DataHadler.TruckHealth, 1f, 1);
		// Boost is clamped into 0–1 and written back to DataHadler; fuel and health are used as
		// they are.
		DataHadler.RemainingBoost = Mathf.Clamp01(DataHadler.RemainingBoost);
		_boostFiller.localScale = new Vector3 (1 - DataHadler.RemainingBoost, 1f, 1);
		// enableFuelIndicator makes each branch run only on a state change. Fuel exactly equal to
		// the threshold matches neither of the first two branches, so the warning keeps its
		// current state.
		if (!DataHadler.isCashplay) 
		{
			// Coins below the refill cost pass true to FuelColor. The warning then pulses by
			// scaling and is put on layer 17.
			if (DataHadler.RemainingFuel < mfFuelIndicatVal && !enableFuelIndicator && !DataHadler.TruckDamaged) {
				if (DataHadler.TotalCoinCollected < DataHadler.FuelRefillAmount) 
				{
					FuelColor (true);
				} 
				else 
				{
					FuelColor (false);
				}
				Animations.Scale (_LowFuel, _LowFuel.transform.localScale, _LowFuel.transform.localScale + new Vector3(0.01f,0.01f,0), 0.1f, 0, EaseEffect.linear, -1, false, false, null);
				enableFuelIndicator = true;
				_FuelReFillAmount.layer = 17;
				_LowFuel.layer = 17;
			}
		
			else if (DataHadler.RemainingFuel > mfFuelIndicatVal && enableFuelIndicator) 
			{
				Animations.StopAnimation (_LowFuel);
				enableFuelIndicator = false;
				_FuelReFillAmount.layer = 14;
				_LowFuel.layer = 14;

			} 

			else if (DataHadler.RemainingFuel < mfFuelIndicatVal && DataHadler.TruckDamaged && enableFuelIndicator) 
			{
				Animations.StopAnimation (_LowFuel);
				enableFuelIndicator = false;
				_FuelReFillAmount.layer = 14;
				_LowFuel.layer = 14;
			}
		}
	}


	/// <summary>
	/// Clears AnimationSettled only outside cash play.
	/// </summary>
	public void DisablePauseBtn()
	{
		if (!DataHadler.isCashplay) 
		{
			DataHadler.AnimationSettled = false;
		}
	}
	
	/// <summary>
	/// Hides the low-fuel objects before the fuel-down animation plays.
	/// </summary>
	public void FuelOverPopUp()
	{
		DataHadler.AnimationSettled = false;
		_FuelReFillAmount.layer = 14;
		_LowFuel.layer = 14;

		GameManager.Instance._FuelDownCondition.ActivateAnimation ();
	}

	/// <summary>
	/// Waits two frames, then hides the text and parks it above the screen at y = 5 × height/768.
	/// </summary>
	private IEnumerator ResetFuelOverTextPosiotio()
	{
		yield return null;
		yield return null;
		mFuelOverTextRender.enabled = false;
		_fuelOverText.transform.position = new Vector3 (0, 5f * (Screen.height / 768.0f), -0.1f);
	}

	public void GameOverScreen()
	{
		LoadGameOverScreen ();
	}

	/// <summary>
	/// Does nothing unless FuelOver is set. It sets GameOver, which makes the next StartGame wait
	/// one second.
	/// </summary>
	private void LoadGameOverScreen()
	{
		if (DataHadler.FuelOver) 
		{
			DataHadler.GameOver = true;
			GameManager.Instance.RestartGame ();
			_ScreenHandler.LoadScreen("GameOver", true, 0.0f);
		}
	}

	/// <summary>
	/// Buttons are matched by GameObject name. Only BtnPause acts: it repeats OnPause's steps and
	/// also loads the GamePause screen.
	/// </summary>
	public override void OnSelectedEvent (GameObject item)
	{
		switch(item.name)
		{
		case "BtnPause":
			DataHadler.AnimationSettled = false;	
			BlinkAnimation.Instance.BlinkText ("GamePause");
			BlinkAnimation.Instance.PlayAnimation (0.6f);
			CarController.Inctance.Pause ();
			_ScreenHandler.LoadScreen("GamePause", false, 0.0f);
			GameManager.Instance.SoundControle (0.5f);
			break;
			
		case "BtnBoost":
			break;
			
		case "BtnMagnet":
			break;

		case "BtnMultipler":
			break;

		case "BtnFuel":
			break;
		}
}
	public void UpdateScore(int score)
	{

		ScoreText.text = string.Empty + score;
	}

	public void UpdateCoinCount(int collectedCoin)
	{
	}

	/// <summary>
	/// The caller must have incremented PerfectLandingCount already, so the count must be 1–10; the
	/// tenth landing fills the last circle, then the count resets and the bonus is paid.
	/// </summary>
	public void PefectLandingPopUp()
	{
		if (_ScrGameSceneGUIHanderInstance != null) 
		{
			_CicleFillerObjects [DataHadler.PerfectLandingCount - 1].renderer.enabled = true;
			if (DataHadler.PerfectLandingCount == 10) 
			{
				DataHadler.PerfectLandingCount = 0;
				PerfectLandingBonus ();
			}
		}
	}

	/// <summary>
	/// Moves the circle from its final position back to its start, and shifts the fuel and health
	/// bars 1 unit right and left.
	/// </summary>
	private void PefectLandingPopDown()
	{
		Animations.Move (_CircleObject, mVec3CircleFinalPos, mVec3Position, 0.5f, 0.8f, false, EaseEffect.linear, 0, false, false, null);
		Animations.Move (_FuelBar, _FuelBar.transform.position, _FuelBar.transform.position + new Vector3(1,0,0), 0.5f, 0.8f, false, EaseEffect.linear, 0, false, true, null);
		Animations.Move (_healthBar, _healthBar.transform.position, _healthBar.transform.position - new Vector3(1, 0, 0), 0.5f, 0.8f, false, EaseEffect.linear, 0, false, true, null);
	}

	/// <summary>
	/// The completion callback disables the renderer again after the fade.
	/// </summary>
	public void HealthDownEffect()
	{
		_healthDownRen.enabled = true;
		Animations.Fade (_healthDownEffect, 1, 0, 1.5f, 0.0f, EaseEffect.linear, 0, false, false, delegate () 
		{
			_healthDownRen.enabled = false;
		});
	}

	/// <summary>
	/// The bonus text shows 100 + 100 × RotationCount, so 2 rotations read +300. The popup swings
	/// 170° on z, and HideBounsPopUp swings it back from wherever it ended.
	/// </summary>
	public void ShowBonusPopUp(int RotationCount)
	{
		if (_ScrGameSceneGUIHanderInstance != null) 
		{
			mBonusPopText.text = "Perfect Landing  \n  Bonus  +" + (100 + 100 * RotationCount);
			Animations.Rotate (_BonusPopUp, mVec3BonusPopUpRotation, mVec3BonusPopUpRotation + new Vector3 (0, 0, 170), 0.5f, 0, EaseEffect.easeOutBounce, 0, false, false, HideBounsPopUp);
		}
	}

	private void HideBounsPopUp()
	{
		Animations.Rotate (_BonusPopUp, _BonusPopUp.transform.eulerAngles, _BonusPopUp.transform.eulerAngles - new Vector3 (0f, 0f, 170f), 0.5f, 0.5f , EaseEffect.linear, 0, false, false, null);
	}

	private void Pause()
	{
		mbPause = true;
	}
	
	private void Resume()
	{
		mbPause = false;
	}

	/// <summary>
	/// Same as the pause button except that no pause screen is loaded.
	/// </summary>
	public void OnPause()
	{


		DataHadler.AnimationSettled = false;	
		BlinkAnimation.Instance.BlinkText ("GamePause");
		BlinkAnimation.Instance.PlayAnimation (0.6f);
		CarController.Inctance.Pause ();
		GameManager.Instance.SoundControle (0.5f);
	}

	private void EnablePowerUp()
	{

	}

	/// <summary>
	/// Fades the text if it is active, otherwise the coin image and buy text. The button and image
	/// always fade, and the callback is attached only to the image fade.
	/// </summary>
	private void FadeOutPowerUpPopUp(GameObject powerUpObjectText,GameObject powerUpBuyText,GameObject powerUpBtn, GameObject powerUpImage, GameObject coinImage, ValueChanger.CallBack callBack = null)
	{
		if(powerUpObjectText.activeSelf)
		{
			Animations.Fade (powerUpObjectText,1,0,0.5f,0.0f, EaseEffect.linear, 0, false, false, null);
		}
		else
		{
			Animations.Fade (coinImage,1,0,0.5f,0.0f, EaseEffect.linear, 0, false, false, null);
			Animations.Fade (powerUpBuyText,1,0,0.5f,0.0f, EaseEffect.linear, 0, false, false, null);
		}
		Animations.Fade (powerUpBtn,1,0,0.5f,0.0f, EaseEffect.linear, 0, false, false, null);
		Animations.Fade (powerUpImage,1,0,0.5f,0.0f, EaseEffect.linear, 0, false, false, callBack);

	}

	private void ResetMaterial()
	{
	}

	private void FadeOutController()
	{
	}

	/// <summary>
	/// Resumes fuel drain, marks animations settled, then stops and zeroes the timer.
	/// </summary>
	private void ResetControllerMaterial()
	{
		DataHadler.StartFuelDraining = true;
		DataHadler.AnimationSettled = true;
		mbstartTimer = false;
		time = 0;
	}

	private void EnableDefaultText()
	{
	}

	private void SetPowerButtonText(GameObject powerUpBtnNormalText, GameObject buyText)
	{
		powerUpBtnNormalText.SetActive (true);
		buyText.SetActive (false	);
	}

	private void SetControleBtn()
	{
		if (DataHadler.Inverted == 0) 
		{
		} 
		else if(DataHadler.Inverted == 1) 
		{
		}
	}

	/// <summary>
	/// After a game over, waits one second. It clears GameOver and waits one more frame before
	/// releasing the car's brake.
	/// </summary>
	IEnumerator StartGame()
	{
		if (DataHadler.GameOver) 
		{
			yield return new WaitForSeconds (1f);
		}
		DataHadler.GameOver = false;
		yield return null;
		CarController.Inctance.RemoveBreak ();
	}

	/// <summary>
	/// `this != null` uses Unity's equality, which is false once the handler is destroyed during
	/// the yielded frame.
	/// </summary>
	public IEnumerator DamagePopup()
	{
		HealthDownEffect ();
		yield return null;
		if (this != null) 
		{
			// An empty text acts as a busy flag. ResetDamageText clears it when the scale
			// animation ends, so hits during the animation add no new text.
			if (_damageText.text == string.Empty) 
			{
				_damageText.text = DamageDisplayText [Random.Range (0, 5)];
				Animations.Scale (_damageText.gameObject , Vector3.zero , new Vector3 (0.1f *(Screen.width/1024.0f), 0.1f *(Screen.height/768.0f),0.1f), 0.9f, 0.0f, EaseEffect.easeOutElastic, 0, false, false, ResetDamageText );
			}
		} 
	}

	private void ResetDamageText()
	{
		_damageText.text = string.Empty;
	}


	/// <summary>
	/// Slides the counter down 0.8 × height/768 and shows it. It refreshes the remaining distance
	/// every two frames until the truncated value reaches 0; with endDitance 500 and 499.4
	/// travelled, (int)0.6 is 0 and the loop ends.
	/// </summary>
	public IEnumerator DisplayNextDestinationText(int endDitance)
	{
		if (_nextDestinationText != null) 
		{
			Animations.Move (_nextDestinationText.gameObject, mVec3TextStartPosition, mVec3TextStartPosition - new Vector3 (0, 0.8f * (Screen.height / 768.0f), 0), 0.2f, 0, false, EaseEffect.linear, 0, false, false, null);
			nextDestinationMsgTextRen.enabled = true;
			nextDestinationTextRen.enabled = true;
			mnextDestinationbgRen.enabled = true;
		}

		ScoreHandler instance = ScoreHandler.Instance;
		while ((int)(endDitance - instance.DistanceTravel) > 0) 
		{
			// Unity's implicit bool is false for a destroyed instance, which ends the countdown
			// early.
			if (_ScrGameSceneGUIHanderInstance) 
			{
				_nextDestinationText.text = string.Empty + (int)(endDitance - instance.DistanceTravel);
				yield return null;
				yield return null;
			} 
			else 
			{
				break;
			}
		}

		if (_ScrGameSceneGUIHanderInstance) 
		{
			_nextDestinationText.text = "0";
			// The flash and environment change happen only while no game over is set; hiding and
			// sliding back happen either way.
			if (!DataHadler.GameOver && _ScrGameSceneGUIHanderInstance != null) 
			{
				GameManager.Instance.CameraFlash();
				PathHandlerNew.Instance.ChangeEnvironment ();

			}

			nextDestinationMsgTextRen.enabled = false;	
			nextDestinationTextRen.enabled = false;
			mnextDestinationbgRen.enabled = false;
			Animations.Move (_nextDestinationText.gameObject, mVec3TextStartPosition - new Vector3(0, 0.8f * (Screen.height/768.0f), 0), mVec3TextStartPosition, 0.2f, 0, false, EaseEffect.linear, 0, false, false, null);
		}
	}

	/// <summary>
	/// Static so it can run without a live handler. It turns off the magnet effect, zeroes the
	/// timer and clears every power-up flag.
	/// </summary>
	public static void ResetPowerUpStatus()
	{
		ParticleManager._Instance.ActivateMagnet(false, CarController._ScrCarController.Magnet, CarController._ScrCarController._OffsetManger);
		time = 0;
		MagnetUsed = false;
		BoostUsed = false;
		CoinDoublerUsed = false;
	}

	/// <summary>
	/// Adds 500 to the landing bonus, the per-run coins and the total coins. It refreshes the coin
	/// text at once and empties all ten circle fillers.
	/// </summary>
	private void PerfectLandingBonus()
	{
		DataHadler.landingBonusAmount += 500;
		DataHadler.OneGameCoinCollected += 500;
		DataHadler.TotalCoinCollected += 500;
		mCoinCollected.text = string.Empty + DataHadler.OneGameCoinCollected;
		GameManager.Instance._PerfectLandingExtraEffect.ActivateAnimation ();
		for (int i = 0; i < 10; i++) 
		{
			_CicleFillerObjects [i].renderer.enabled = false;
		}
	}

	/// <summary>
	/// Shows one of three messages, chosen with Random.Range(0, 3). The text moves by pos, then
	/// HideInstruction moves it back by the same offset.
	/// </summary>
	private void ShowInstruction(Vector3 pos)
    {
        string[] instructionMsg = { "Do more FLIPS,\n get more SCORE", "Play safe,\n long distance have their benefits","Hit those PERFECT LANDINGS and,\n SCORE MORE!!!!"};
        _instruction.GetComponent<TextMesh>().text = instructionMsg[Random.Range(0,3)];
		Animations.Move (_instruction , _instruction.transform.position , _instruction.transform.position + pos , 1, 1, false, EaseEffect.linear, 0, false, false, delegate () 
		{
            HideInstruction(pos);
        });
	}

	private void HideInstruction(Vector3 pos)
	{
		Animations.Move (_instruction, _instruction.transform.position, _instruction.transform.position - pos, 1, 4, false, EaseEffect.linear, 0, false, false, null);
	}

	private void FuelColor(bool enable)
	{
	}

	/// <summary>
	/// Marks animations settled only on the restart path.
	/// </summary>
	public override void OnEntryAnimationComplete ()
	{
		if (DataHadler.LastSelectedScreen == PrevScreen.GamePlay) 
		{
			DataHadler.AnimationSettled = true;
		}
	}
}
