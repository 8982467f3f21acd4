/*
 * Routes effect requests through one scene-wide instance. It toggles the trail, dust and magnet
 * pieces that callers pass in, and replays its three one-shot particle systems at a given spot.
 */
using UnityEngine;

/// <summary>
/// Switches the truck's effects on and off, and plays the explosion and pickup effects where they
/// happen.
/// </summary>
public class ParticleManager : MonoBehaviour
{
	public static ParticleManager _Instance;
	public ParticleSystem _CarExplosion;
	public ParticleSystem _CoinCollect;
	public ParticleSystem _FuelCollect;

	void Awake()
	{
		// The last instance to wake wins; _Instance stays null until then.
		_Instance = this;
	}

	public void ActivateBoost(bool enable, TrailRenderer boost)
	{
		boost.enabled = enable;
	}

	public void ActivateDust(bool enable, ParticleRenderer dustRenderer, ParticleEmitter dust)
	{
		dustRenderer.enabled = enable;
		dust.emit = enable;
	}

	public void ActivateMagnet(bool enable, GameObject magnet, OffSetManager offset)
	{
		magnet.SetActive(enable);
		offset.enabled = enable;
	}

	public void CarExplosion(Vector3 position)
	{
		Play(_CarExplosion, position);
	}

	public void CollectCoinFX(Vector3 position)
	{
		Play(_CoinCollect, position);
	}

	public void CollectFuelFX(Vector3 position)
	{
		Play(_FuelCollect, position);
	}

	void Play(ParticleSystem effect, Vector3 position)
	{
		// Each effect is a single shared system, so every new call moves it away from where it
		// last played.
		effect.transform.position = position;
		effect.Play();
	}
}
