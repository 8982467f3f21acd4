/*
 * Sets the global listener volume from the stored mute setting and fills six text meshes with a
 * fixed character set in Awake. It then destroys its own GameObject in Start, so this runs once
 * per load.
 */
using UnityEngine;

public class TextInitializer : MonoBehaviour {

	public TextMesh _dummyText;
	public TextMesh _dummyWhiteText;
	public TextMesh _dummyRedText;
	public TextMesh _dummyBlueText;
	public TextMesh _dummyBlackText;
	public TextMesh _dummyGreenText;


	void Awake(){	
		// Zero leaves sound on; any other value mutes.
		if(DataHadler.MuteSound == 0){
			AudioListener.volume = 1F;
		}else{
			AudioListener.volume = 0;
		}
		_dummyText.text="123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ+-*/.$@.:,;()&";
		_dummyWhiteText.text="123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ+-*/.$@.:,;()&";
		_dummyRedText.text="123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ+-*/.$@.:,;()&";
		_dummyBlueText.text="123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ+-*/.$@.:,;()&";
		_dummyBlackText.text="123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ+-*/.$@.:,;()&";
		_dummyGreenText.text="123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ+-*/.$@.:,;()&";

	}
	void Start () {
		Destroy(gameObject);
	}

}
