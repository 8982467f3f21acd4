/*
 * Scene controller for gameplay. Awake records the processor count and sets the static Instance,
 * CreateTruck spawns the chosen truck and wires it into the path, background, pickups and camera,
 * and RestartGame resets every subsystem for a new run. It also drives the UI panels, the upgrade
 * popup, and pause and resume through CarController, and it picks the game-over scene. The spawned
 * truck lives in a static field, so the static ActivateCar can reach it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
  public delegate void DestroyEnvironments();
  /// <summary>
  /// This is a public static delegate, not an event, so any class can add handlers;
  /// OnSceneChangedTrigger runs them and does nothing when none are attached.
  /// </summary>
  public static DestroyEnvironments OnSceneChanged;

  public GameObject LoadingImg;
  public GameObject _GamePlayPanel;
	public GameObject _directionlight;
  public GameObject FlashImage;
  public GameObject UpgradePopUp;
  public GameObject VrCamera;
	public LayerMask layer;
	public AudioClip _GamePlayTune;
  public GameObject _Camera;
	public GameObject _blinkObject;
	public GameObject[] _SceneObjects;
  public GameObject[] _uiObjects;
  public GameObject[] _Trucks;
  public TextEffectManager _FuelDownCondition;
  public TextEffectManager _PerfectLandingExtraEffect;
  public GameObject _goTimeContent;



  private string[] SceneNameWithExtension;
  private string[] strScenePathSplit;

  static GameManager _gameManagerInstance;
	AudioSource maudio;
  SoundHandler shInstance;

  public static void OnSceneChangedTrigger()
  {
    if(OnSceneChanged != null)
    {
      OnSceneChanged();
    }
  }

  void Awake()
  {
    GarbageCollectManager.Collector();
    DataHadler.MachineProcessorCount = SystemInfo.processorCount;
    shInstance = SoundHandler.Instance;
    maudio = GetComponent<AudioSource>();
    CheckUpgrade();
    // Instance stays null until this line, so other scripts must not read it before this Awake has
    // run.
    _gameManagerInstance = this;
  }

  void CheckUpgrade()
  {
    // An unset key reads 0, so _goTimeContent is shown until UpgradeNow is stored as 1.
    if(PlayerPrefs.GetInt("UpgradeNow") == 1)
    {
      _goTimeContent.SetActive(false);
    }
    else
    {
      _goTimeContent.SetActive(true);
    }
  }
  public void CameraFlash()
  {
    shInstance.PlayAudio(shInstance.tranFlash, true);
    FlashImage.SetActive(true);
    // After 0.3 s the car resumes and the flash image is hidden.
    StartCoroutine(DisableFlashScreen(0.3f));
  }

  IEnumerator DisableFlashScreen(float time)
  {
    yield return new WaitForSeconds(time);
    CarController.Inctance.ResumFromSwitch();
    FlashImage.SetActive(false);
  }

  public void ActivateObjects()
  {
    // Restricts the light to the layers in the layer mask.
    _directionlight.light.cullingMask = (int)layer;
    _directionlight.light.intensity = 1f;
    
    
    maudio.clip = _GamePlayTune;
    maudio.Play();

    for(int count = 0; count < _SceneObjects.Length; count++)
    {
      _SceneObjects[count].SetActive(true);
    }
  }

  public void SoundControle(float vol)
  {
  }

  public void DeActivateObjects()
  {
    for(int count = 0; count < _uiObjects.Length; count++)
    {
      Destroy(_uiObjects[count]);
    }
  }
  
  public IEnumerator CreateTruck()// creating car
  {
    // Waits one frame before spawning the truck.
    yield return null;
    // CarOnScreen indexes _Trucks, so its enum value must be a valid array index.
    mGoSelectedTruck = Instantiate(_Trucks[(int)InitialCarProperties.CarOnScreen]) as GameObject;
    PathHandlerNew.Instance._Car = mGoSelectedTruck.transform;
    PathHandlerNew.Instance._sHInctance = mGoSelectedTruck.GetComponent<ScoreHandler>();
    BackgroundScroller.Instance._Car = mGoSelectedTruck.rigidbody;
    // The pickup handlers need _Truck set here before any coin or fuel is touched, and the camera
    // then follows the new truck.
    ActivateCar();
    ActivateCamera();
	}

  public static void ActivateCar()
  {
    mGoSelectedTruck.SetActive(true);
    CoinCollectionHandler._Truck = mGoSelectedTruck.transform;
    FuelCollectionHandler._Truck = mGoSelectedTruck.transform;
  }

  public void ActivateCamera()
  {
    _Camera.SetActive(true);
    _Camera.GetComponent<CameraFallow>()._TargetObject = mGoSelectedTruck.transform; 
  }

  public static GameManager Instance
  {
    get { return _gameManagerInstance; }
  }

  public GameObject Truck
  {
    get { return mGoSelectedTruck; }
  }

  static GameObject mGoSelectedTruck = null;

  IEnumerator LoadAds(float time)
  {
    yield return new WaitForSeconds(time);
  }

  public void RestartGame()
  {
    // Reapplies the on-screen car's properties before the other subsystems are reset.
    CarController.Inctance.mScrCarPropInstance.SetCarProperty(InitialCarProperties.CarOnScreen);
    GarbageCollectManager.Collector();
    PathHandlerNew.Instance.ResetPath();
    // Clears per-run counters and flags and sets GameOver back to true.
    DataHadler.OnGameRestart();
    BackgroundScroller.Instance.ResetBg();
    BoostHandler.Instance.ResetBoost();
    FuelHandler.Instance.ResetFuel();
    CarDamageHandler.Instance.ResetCarHealth();
    CarController.Inctance.ResetCar();
    ScoreHandler.Instance.ResetScore();
    CameraFallow._CameraFallow.ResetCamera();
    DataHadler.LastSelectedScreen = PrevScreen.MainMenu;
  }

  public void DestroyLoadingImg()
  {
    LoadingImg.SetActive(false);
    _GamePlayPanel.SetActive(true);
  }

  public void ShowUpgradePopUp()
  {
    UpgradePopUp.SetActive(true);
    VrCamera.SetActive(true);
    CarController.Inctance.Pause();
  }
  public void DisableUpgradePopUp()
  {
    StartCoroutine(CarController.Inctance.Resume(0.4f));
    UpgradePopUp.SetActive(false);
    VrCamera.SetActive(false);
    _goTimeContent.SetActive(false);
  }
  public void GamePause()
  {
    CarController.Inctance.Pause();
  }
  public void GameResume()
  {
    StartCoroutine(CarController.Inctance.Resume(0.4f));
  }
  public void LoadGameOverScreen()
  {
    if(exitScript.GameType == 0)
    {
      // GameType 0 loads GameOverScene; any other value loads GameOverSceneVr.
      Application.LoadLevel("GameOverScene");
    }
    else
    {
      Application.LoadLevel("GameOverSceneVr");
    }
  }
}
