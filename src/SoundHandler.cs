/*
 * Holds the game's audio clips and plays them through one AudioSource on the same GameObject,
 * which Awake fetches. The object survives scene loads and is reached through the static Instance.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

	public static SoundHandler Instance=null;

	//Buy Cars
	public AudioClip bcNormal;
	public AudioClip bcInsufficientCoins;
	public AudioClip bcSuccessfulPurchase;
	public AudioClip bcCarSwitching;
	public AudioClip bcMoney;

	//Daily Bonus
	public AudioClip dbPullBack;
	public AudioClip dbRoll;
	public AudioClip dbCollide;
	public AudioClip dbDailyBonusWin;

	//Game Play
	public AudioClip gpIntroSound;
	public AudioClip gpCoinCollected;
	public AudioClip gpFuelCollection;
	public AudioClip gpHeadStart;
	public AudioClip gpCarRevving;
	public AudioClip gpDamage;
	public AudioClip gpPowerUpActivation;
	public AudioClip gpCarBlast;
	public AudioClip gpBoostActivated;
	public AudioClip gpLessFuel;
	public AudioClip gpScorePopUp;

	//Revive
	public AudioClip rsReviveGear;

	//Gameover
	public AudioClip goNoIncrease;
	public AudioClip goHighScore;
	public AudioClip goRotateText;
	public AudioClip goMissionComplete;
	public AudioClip goMissionBonus;

	//Transition
	public AudioClip tranDoor;
	public AudioClip tranFlash;

	//purchase 
	public AudioClip PurSuccess;
	
	AudioSource maudio;


	void Awake(){

		// If several copies wake, the last one to run Awake becomes Instance.
		Instance=this;
		maudio=GetComponent<AudioSource>();
		DontDestroyOnLoad(this.gameObject);
	}
	
	/// <summary>
	/// Each call swaps the clip on the shared source, so it cuts off any sound still playing.
	/// Passing false for play does nothing, so a caller can pass a condition instead of branching.
	/// </summary>
	public void PlayAudio(AudioClip clip,bool play=true){
		if(play){
			maudio.clip=clip;
			maudio.Play();
		}
	}
	
}
