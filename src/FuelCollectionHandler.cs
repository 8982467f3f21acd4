/*
 * Fuel pickup that works like the coin pickup: its collider and Update run only while visible, it
 * spins, and after a hit it is pulled to the static _Truck after a short delay. Touching it adds a
 * tag-dependent share to RemainingFuel straight away.
 */
using UnityEngine;

public class FuelCollectionHandler : MonoBehaviour
{
  public static Transform _Truck;
  Transform   mCollider;
  Vector3     mRotationVector = new Vector3(0,0,0);
  float       mfSpeed = 0.6f;
  float       mfTime;
  float       mfdelay = 0.05f;
  float       mfFuelIcreaseFactor;
  float       mfRotationSpeed;
  bool        moveCollider;
  bool        mbEnableUpdate;
  float mfPullBlend;
  Collider    msphereCollider;
  TrailRenderer mtrail;
  
  SoundHandler shInstance;
  void Awake ()
	{
    shInstance = SoundHandler.Instance;
    msphereCollider = GetComponent<SphereCollider>();
    mtrail = GetComponent<TrailRenderer>();
    mfRotationSpeed = UnityEngine.Random.Range(50, 80);
    mCollider = transform;

    // Fuel1 adds 0.06 and Fuel2 adds 0.18 of a full tank; any other tag leaves the factor at 0, so
    // the pickup adds nothing.
    if(transform.CompareTag("Fuel1"))
    {
      mfFuelIcreaseFactor = 0.06f;
    }
    else if(transform.CompareTag("Fuel2"))
    {
      mfFuelIcreaseFactor = 0.18f;
    }

	}

	void Start ()
	{    
    msphereCollider.enabled = false;
		mtrail.enabled = false;
		// Spins about the vertical axis at 50 to 79 degrees per second, chosen once per pickup in
		// Awake.
		mRotationVector = Vector3.up * mfRotationSpeed;
    enabled = false;
	}

	void Update ()
	{
		mCollider.Rotate(mRotationVector * Time.deltaTime);

    if(moveCollider)
    {
      // Holds the pickup in place for 0.05 s after the hit before the pull starts.
      if(mfTime < mfdelay)
      {
        mfTime += Time.deltaTime;
        return;
      }
      
      if(Vector3.Distance(mCollider.position, _Truck.position) > 1f)
      {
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
    // Clamped so a full tank stays at 1: 0.9 plus 0.18 gives 1.08, which is stored as 1.
    DataHadler.RemainingFuel = Mathf.Clamp01(DataHadler.RemainingFuel + mfFuelIcreaseFactor);        
    
    if(DataHadler.MachineProcessorCount >= 4)
    {
    	ParticleManager._Instance.CollectFuelFX(_Truck.position);
      shInstance.PlayAudio(shInstance.gpFuelCollection, true);
    }
		mCollider.gameObject.layer = 15;
	}

  void OnBecameVisible()
	{
    msphereCollider.enabled = true;
		if(DataHadler.MachineProcessorCount >= 4)
		{
			mtrail.enabled = true;
		}
    enabled = true;
	}

	/// <summary>
	/// Resets the pull so the next appearance starts with no delay elapsed and zero blend.
	/// </summary>
	void OnBecameInvisible()
	{
    mfPullBlend = 0;
    mfTime = 0f;
    moveCollider = false;
    mtrail.enabled = false;
    msphereCollider.enabled = false;
    enabled = false;
	}
}
