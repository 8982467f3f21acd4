/*
 * Sets one filter mode on every listed material's main texture, and sets aniso and mip bias on
 * entries 25 to 28, so at least 29 entries are needed.
 */
using UnityEngine;

public class TextureSetting : MonoBehaviour {

	public Material[] _gameMaterial;
	// Use this for initialization
	void Start () {
	
	}

	void ChangeFilterMode(FilterMode mode,int anisoVal=0){
		foreach (Material material in _gameMaterial) {
			material.mainTexture.filterMode=mode;
		}
		for(int i=25;i<=28;i++){
			_gameMaterial[i].mainTexture.anisoLevel=anisoVal;
			_gameMaterial[i].mainTexture.mipMapBias=5f;

		}

	}
}
