/*
 * Tracks truck health in DataHadler. Each trigger hit costs a fixed amount, followed by a 1.5
 * second cooldown. Once health reaches zero, Update ends the game a single time, either by loading
 * the game-over screen or, in cash play, by stopping and hiding the truck. The static Instance is
 * set from CarController.Awake and keeps the first non-null value it receives.
 */
using UnityEngine;
using System.Collections;

public class CarDamageHandler : MonoBehaviour
{
	#region Public
	public Transform _truck;
	public Transform triggerCollider;
	public ParticleSystem GroundEffectParticle;
	
	#endregion
	
	#region Private
	private Rigidbody mCar;
	private float mfDamageFactor = 0;
	private float mfResistanceFactor = 2;
	private float mfHealImprovementFactor = 0.01f;
	private float speed = 35f;
	private CarController mScrCarControllerInstance = null;
	private CarProperty mScrCarPropInstance = null;
	private bool mbCollsion = false;
	private bool CanBeCollide = true;
	private bool mbRestart = false;
	
	private int micoinCount = 0;
	private int miCoinCountForHealth = 0;
	private SoundHandler shInstance = null;
	#endregion
	
	#region Propertise
	public int CoinCollectedForHealth
	{
		set{miCoinCountForHealth = value;}
		get{return miCoinCountForHealth;}
	}
	
	private static CarDamageHandler mScrCarDamageHandlerInstance = null;
	public static CarDamageHandler Instance
	{
		get
		{
			return mScrCarDamageHandlerInstance;
		}
		set
		{
			// A null value leaves the slot empty, so a later assignment can still fill it.
			if(mScrCarDamageHandlerInstance == null)
			{
				mScrCarDamageHandlerInstance = value;
			}
		}
	}
	#endregion
	//******************
	void Start()
	{
		shInstance = SoundHandler.Instance;
		mCar = _truck.rigidbody;
		mScrCarControllerInstance = CarController.Inctance;
		mScrCarPropInstance = mScrCarControllerInstance.CarPropInstance;
		mfDamageFactor = 0.5f;
		GroundEffectParticle.Stop();
	}
	
	void Update()
	{
		
		// Runs on every frame at zero health; the GameOver check lets the explosion and screen
		// change happen only once.
		if(DataHadler.TruckHealth <= 0)
		{
			DataHadler.TruckDamaged = true;
			DataHadler.TruckHealth = 0;
			if(DataHadler.TruckHealth == 0)
			{
				if(GameSceneGUIHandler._ScrGameSceneGUIHanderInstance != null)
				{
					GameSceneGUIHandler._ScrGameSceneGUIHanderInstance.DisablePauseBtn();
				}
			}
			if(!DataHadler.GameOver && !DataHadler.GamePause)
			{
				ParticleManager._Instance.CarExplosion(_truck.position);
				DataHadler.GameOver = true;
				if(!DataHadler.isCashplay)
				{
					GameObject.Find("ScreenManager").GetComponent<ScreenHandler>().LoadScreen("GameOver",false,0.0f);
					_truck.gameObject.SetActive(false);
					Invoke("LoadGameOverScreen",1.5f);
				}
				else
				{
					// 100 points for each perfect landing and each flip, plus coins. Two landings,
					// three flips and 150 coins give 650.
					int DistanceScore = DataHadler.PerfectLandingCount * 100 + DataHadler.OneGameFlipCount * 100;
					int CoinScore = ScoreHandler.Instance.Score;
					int TotalScore = DistanceScore + CoinScore;
					StartCoroutine(WiatForTime(TotalScore));
					DisableRenderer();
				}
			}
		}
		else
		{
			DataHadler.TruckDamaged = false;
		}	
	}
	
	void LoadGameOverScreen()
	{
		GameManager.Instance.LoadGameOverScreen();
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(CanBeCollide)
		{
			shInstance.PlayAudio(shInstance.gpDamage,true);
			GroundEffectParticle.Play();
			if(GameSceneGUIHandler._ScrGameSceneGUIHanderInstance != null)
			{
				StartCoroutine(GameSceneGUIHandler._ScrGameSceneGUIHanderInstance.DamagePopup());
			}
			StartCoroutine(WaitForCollision());
			// The cooldown starts only when health is above zero, so at zero every trigger entry
			// still plays the damage effects.
			if(DataHadler.TruckHealth != 0)
			{
				CanBeCollide = false;
			}
			// Damage is 0.5 from Start, so full health of 1 lasts two hits; anything left at or
			// below 0.01 snaps to zero.
			DataHadler.TruckHealth -= mfDamageFactor;
			if(DataHadler.TruckHealth <= 0.01f)
			{
				DataHadler.TruckHealth = 0;
			}
			if(DataHadler.TruckHealth == 0 && !DataHadler.TruckDamaged)
			{
				DataHadler.DeathCause = DieCause.Damaged;
			}
			MissionData.TruckDamageCount++;
		}	
	}
	
	IEnumerator WaitForCollision()
	{
		yield return new WaitForSeconds(1.5f);
		CanBeCollide = true;
	}
	
	
	//*********************
	public void ResetCarHealth()
	{
		// Restores full health, reopens the cooldown and sets the trigger sphere back to radius
		// 1.05.
		CanBeCollide = true;
		micoinCount = 0;
		DataHadler.TruckHealth = 1;
		DataHadler.TruckDamaged = false;
		SphereCollider ScrSphereColider = triggerCollider.GetComponent<SphereCollider>();
		ScrSphereColider.radius = 1.05f;
	}
	
	IEnumerator WiatForTime(int score)
	{
		yield return new WaitForSeconds(1.0f);
	}
	
	private void DisableRenderer()
	{
		// Stops the truck and hides every renderer under it; its colliders stay active.
		_truck.rigidbody.velocity = Vector3.zero;
		Renderer[] ScrRenderer = _truck.gameObject.GetComponentsInChildren<Renderer>();
		foreach(Renderer element in ScrRenderer)
		{
			element.enabled = false;
		}
	}
}
