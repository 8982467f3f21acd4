/*
 * Spinning coin pickup that runs only while on screen: becoming visible enables its collider and
 * Update. A trigger hit credits the coin at once, then after a short delay pulls it toward the
 * static _Truck until it is within one unit. Becoming invisible resets the pull and switches
 * everything off again.
 */
using UnityEngine;

public class CoinCollectionHandler : MonoBehaviour
{
  /// <summary>
  /// Shared by every coin and set by GameManager.ActivateCar; it must be assigned before any coin
  /// is touched.
  /// </summary>
  public static Transform _Truck;
  Transform   mCollider;
  Vector3     mRotationVector = new Vector3(0,0,0);
  float       mfSpeed = 40f;
  float       mfTime;
  float       mfdelay = 0.05f;
  float       mfRotationSpeed;
  bool        moveCollider;
  bool        mbEnable;
  float mfPullBlend;
  Collider    msphereCollider;
  TrailRenderer mtrail;

  private ParticleManager _ParticleManager;
  SoundHandler shInstance;

	void Awake ()
	{      
    shInstance = SoundHandler.Instance;
    mtrail = GetComponent<TrailRenderer>();
    msphereCollider = GetComponent<SphereCollider>();
    mfRotationSpeed = UnityEngine.Random.Range(50, 80);
    mCollider = transform;       
	}

	void Start ()
	{
    mtrail.enabled = false;
    msphereCollider.enabled = false;
    mRotationVector = Vector3.forward * mfRotationSpeed;
    enabled = false;
	}

	void Update ()
	{
		mCollider.Rotate(mRotationVector * Time.deltaTime);

    if(moveCollider)
    {
      if(mfTime < mfdelay)
      {
        mfTime += Time.deltaTime;
        return;
      } 

      if(Vector3.Distance(mCollider.position, _Truck.position) > 1f)
      {
        // mfPullBlend rises by deltaTime each frame up to 1, so each frame closes a growing
        // fraction of the gap: at 60 fps the first step covers about 1.7%, and after roughly one
        // second the coin lands on the truck.
        mfPullBlend = Mathf.MoveTowards(mfPullBlend, 1f, Time.deltaTime);
        mCollider.position = Vector3.Lerp(mCollider.position, _Truck.position, mfPullBlend);        
      }
      else
      {
        mCollider.gameObject.layer = 14;
        moveCollider = false;
      }
    }
	}

	void OnTriggerEnter(Collider Other)
	{
    moveCollider = true;
    // Layer 15 is kept while the coin flies to the truck and is set back to 14 on arrival or when
    // it goes off screen.
    mCollider.gameObject.layer = 15;

    if(DataHadler.MachineProcessorCount >= 4)
    {
      ParticleManager._Instance.CollectCoinFX(_Truck.position);
      shInstance.PlayAudio(shInstance.gpCoinCollected, true);
    }

    CountCoin();
	}

	void OnBecameVisible()
	{
		if(DataHadler.MachineProcessorCount >= 4)
		{
			mtrail.enabled = true;
		}
    msphereCollider.enabled = true;
    enabled = true;
	}

  void OnBecameInvisible()
	{
    mfPullBlend = 0;
    mfTime = 0f;
    mtrail.enabled = false;
		mCollider.gameObject.layer = 14;
    moveCollider = false;
    msphereCollider.enabled = false;
    enabled = false;
	}

  void CountCoin()
  {    
    DataHadler.OneGameCoinCollected += DataHadler.CoinDoublerMul;
    if(!DataHadler.isCashplay)
    {
      DataHadler.TotalCoinCollected += DataHadler.CoinDoublerMul;
    }    

    CarDamageHandler damageHandler = CarDamageHandler.Instance;

    damageHandler.CoinCollectedForHealth += DataHadler.CoinDoublerMul;

    // Integer division gives 1 only for counts from 100 to 199, and the modulo keeps the excess:
    // 99 plus a doubler of 2 gives 101, so 1 carries over and health rises by 0.01.
    if((damageHandler.CoinCollectedForHealth) / 100 == 1)
    {
      damageHandler.CoinCollectedForHealth = damageHandler.CoinCollectedForHealth % 100;
      DataHadler.TruckHealth += 0.01f;
    }

    DataHadler.TruckHealth = Mathf.Clamp01(DataHadler.TruckHealth);
  }
}
