/*
 * Drives the settings screen: a mute toggle backed by DataHadler.MuteSound, and an accelerometer
 * sensitivity value held in hSliderValue and stored under the "AcceSliderValue" PlayerPrefs key.
 * The slider callback and the plus and minus buttons all write both the field and the preference,
 * and the buttons then push the stored value back into the slider. Escape or Home loads the VR or
 * the regular main menu depending on exitScript.GameType.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour {
	public GameObject _unmute;
	public  GameObject _mute;
	public Slider _SldrSenstivity;
	float hSliderValue =0.0f;
	// Use this for initialization
	void Start () {
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds =eEXTERNAL_BackGround_FullAds.Activate;
		SetSoundBtn ();
		if(DataHadler.MuteSound == 0)
		{
			GameHandler.instance.PlayMenuClip();
		}
		// GetFloat returns 0 when the key was never saved, so a first visit starts at zero.
		hSliderValue =PlayerPrefs.GetFloat ("AcceSliderValue");
		_SldrSenstivity.value =PlayerPrefs.GetFloat ("AcceSliderValue");
	}

	void Update()
	{
		PlayerPrefs.SetFloat("AcceSliderValue",hSliderValue);
		Debug.Log (hSliderValue);
		if(Input.GetKeyUp (KeyCode.Escape))
		{
			Debug.Log ("settingspage");
			if(exitScript.GameType == 1)
			{
				Application.LoadLevel("MainMenuSceneVr");
			}
			else if(exitScript.GameType == 0)
			{
				Application.LoadLevel("MainMenuScene");
			}
		}
	}

	public void SoundButton()
	{
		if(DataHadler.MuteSound == 0)
		{
			AudioListener.volume = 0.0f;
			DataHadler.MuteSound = 1;
		}
		else if(DataHadler.MuteSound == 1)
		{
			AudioListener.volume = 0.0f ;
			DataHadler.MuteSound = 0;
		}
		
		SetSoundBtn ();
	}

	public void SliderValue()
	{
		hSliderValue = _SldrSenstivity.value;
		PlayerPrefs.SetFloat ("AcceSliderValue",hSliderValue);
		Debug.Log ("Haiiii" + hSliderValue);
	}

	public void IncreseValue()
	{
		// The bound is checked before adding, so the value can end slightly above 5, e.g. 4.95
		// becomes 5.05.
		if (hSliderValue < 5.0f) {
			hSliderValue += 0.1f;
		}
		PlayerPrefs.SetFloat ("AcceSliderValue", hSliderValue);
		_SldrSenstivity.value =PlayerPrefs.GetFloat ("AcceSliderValue");
	}

	public void DecreseValue()
	{
		if (hSliderValue > 0.5) {
			hSliderValue -= 0.1f;
		}
		PlayerPrefs.SetFloat ("AcceSliderValue", hSliderValue);
		_SldrSenstivity.value =PlayerPrefs.GetFloat ("AcceSliderValue");
	}
	public void Home()
	{
			if(exitScript.GameType == 1)
			{
				Application.LoadLevel("MainMenuSceneVr");
			}
			else if(exitScript.GameType == 0)
			{
				Application.LoadLevel("MainMenuScene");
			}
	}


	/// <summary>
	/// Applies the current mute state: the volume, which of the two button objects is shown, and
	/// whether the menu clip plays.
	/// </summary>
	void SetSoundBtn()
	{
		if(DataHadler.MuteSound == 0)
		{
			AudioListener.volume = 1.0f ;
			_unmute.SetActive(true);
			_mute.SetActive(false);
			GameHandler.instance.PlayMenuClip();
		}
		else if(DataHadler.MuteSound == 1)
		{
			AudioListener.volume = 0.0f ;
			_unmute.SetActive(false);
			_mute.SetActive(true);
			GameHandler.instance.StopMenuClip();
		}
	}

}
