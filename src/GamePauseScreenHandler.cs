/*
 * Drives the pause screen. On load it asks for a full-screen ad, shows the coin total, shows the
 * three mission strings as scrolling marquees and animates the resume button. After that it turns
 * Escape or a button press into resuming, retrying or returning to the menu. Escape waits for
 * DataHadler.AnimationSettled and buttons wait for meState before they do anything. Resume reloads
 * the gameplay GUI and resumes the car after 0.4 seconds. Retry runs OnRestart, which resets the
 * gameplay systems before reloading that GUI. Menu also plays an exit animation whose callback
 * ReloadGame resets state and loads the Game level.
 */
using UnityEngine;
using System.Collections;

/// <summary>
///     It handles all GamePauseScreen Events (i.e Resume, Retry, Menu)
/// </summary>
public class GamePauseScreenHandler : GUIItemsHandler {




	/// <summary>
	/// Each of these buttons is disabled as soon as it is pressed, before its action runs.
	/// </summary>
	public NormalGUIButton _menu;
	public NormalGUIButton _retry;
	public NormalGUIButton _resume;
	public GameObject _resumeBtn;
    public TextMesh  _coinCollected;
	private SoundHandler shInstance;
	public TextMesh MissionText1;
    public TextMesh MissionText2;
    public TextMesh MissionText3;
    /// <summary>
    /// Dummy lines get the same strings as the mission lines and are placed relative to them by
    /// MarqueeHandler, which moves each original and dummy pair together.
    /// </summary>
    public TextMesh MissionTextDummy1;
    public TextMesh MissionTextDummy2;
    public TextMesh MissionTextDummy3;

    private Vector3 Dummy1Pos;
    private Vector3 Dummy2Pos;
    private Vector3 Dummy3Pos;

    private Vector3 startPos1;
    private Vector3 startPos2;
    private Vector3 startPos3;
    /// <summary>
    /// offset goes only to each TextMovement coroutine, and mfgap only to the dummy placement
    /// calls.
    /// </summary>
    private float offset = 3f;

    private float mfgap = 5f;
	
	void Awake()
	{
		// Awake sends the ad request before Start builds the screen, and caches the sound
		// singleton for the input handlers.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);			
		shInstance = SoundHandler.Instance;
	}

	void Start () 
	{
	   Init();
        _coinCollected.text = ""+DataHadler.TotalCoinCollected;
        // The strings are set first because TextMovement below receives MissionText.text as it is
        // at call time.
        UpdateMissionString();

       startPos1 = MissionText1.transform.localPosition;
       startPos2 = MissionText2.transform.localPosition;
       startPos3 = MissionText3.transform.localPosition;

        // The dummies are placed before the coroutines start, because each coroutine is handed its
        // dummy's resulting local position.
        MarqueeHandler.SetDummuyMissionPosition(MissionTextDummy1.transform, MissionText1.transform, mfgap);
        MarqueeHandler.SetDummuyMissionPosition(MissionTextDummy2.transform, MissionText2.transform, mfgap);
        MarqueeHandler.SetDummuyMissionPosition(MissionTextDummy3.transform, MissionText3.transform, mfgap);

        StartCoroutine(MarqueeHandler.TextMovement(MissionText1.gameObject, MissionTextDummy1.gameObject, MissionTextDummy1.transform.localPosition, MissionText1.text, 38, offset));
        StartCoroutine(MarqueeHandler.TextMovement(MissionText2.gameObject, MissionTextDummy2.gameObject, MissionTextDummy2.transform.localPosition, MissionText2.text, 38, offset));
        StartCoroutine(MarqueeHandler.TextMovement(MissionText3.gameObject, MissionTextDummy3.gameObject, MissionTextDummy3.transform.localPosition, MissionText3.text, 38, offset));

		// Animates the resume button's scale from its current value to 0.05 smaller on x and y
		// over the given times, using easeInOutQuad.
		Animations.Scale(_resumeBtn,_resumeBtn.transform.localScale,_resumeBtn.transform.localScale - new Vector3(0.05f,0.05f,0),0.4f,1.3f,EaseEffect.easeInOutQuad,-1,false,true);
	}


    

    private void UpdateMissionString()
    {
        MissionText1.text = DataHadler.strMission1;
        MissionText2.text = DataHadler.strMission2;
        MissionText3.text = DataHadler.strMission3;

        MissionTextDummy1.text = DataHadler.strMission1;
        MissionTextDummy2.text = DataHadler.strMission2;
        MissionTextDummy3.text = DataHadler.strMission3;

    }

    void Update()
    {

        // Escape repeats the BtnResume path but is gated on AnimationSettled. The flag is cleared
        // at once, so further presses are ignored until OnEntryAnimationComplete sets it again.
        if (Input.GetKeyDown(KeyCode.Escape)&&DataHadler.AnimationSettled)
        {
            DataHadler.AnimationSettled = false;
            shInstance.PlayAudio(shInstance.bcNormal);
            BlinkAnimation.Instance.BlinkText("GameResume");
            BlinkAnimation.Instance.PlayAnimation(0.3f);
            DataHadler.LastSelectedScreen = PrevScreen.GamePlay;
            _ScreenHandler.LoadScreen("GamePlayGUIScreen");
            StartCoroutine(CarController.Inctance.Resume(0.4f));
        }
    }
	/// <summary>
	/// Waits 0.2 seconds, then resets path, data, background, boost, fuel, car health, car, score
	/// and camera in turn. Only then does it load the gameplay GUI, with LastSelectedScreen set to
	/// MainMenu rather than GamePlay.
	/// </summary>
	private IEnumerator OnRestart()
	{
        GarbageCollectManager.Collector();

		yield return new WaitForSeconds(0.2f);
        PathHandlerNew.Instance.ResetPath();
        DataHadler.OnGameRestart();
		BackgroundScroller.Instance.ResetBg();
		BoostHandler.Instance.ResetBoost();
		FuelHandler.Instance.ResetFuel();
		CarDamageHandler.Instance.ResetCarHealth();
		CarController.Inctance.ResetCar();
		ScoreHandler.Instance.ResetScore();
		CameraFallow._CameraFallow.ResetCamera();
		DataHadler.LastSelectedScreen = PrevScreen.MainMenu;
		_ScreenHandler.LoadScreen("GamePlayGUIScreen");
	}

	
	public override void OnSelectedEvent(GameObject item)
	{		
	  // A button press is acted on only once this screen's own animation state is Settled.
	  if(meState == ObjectAnimationState.Settled)
	  {
			switch(item.name)
			{
				case "BtnResume":
				     _resume.SetDisable(true);				
					shInstance.PlayAudio(shInstance.bcNormal);
					BlinkAnimation.Instance.BlinkText("GameResume");
					BlinkAnimation.Instance.PlayAnimation(0.3f);
					DataHadler.LastSelectedScreen = PrevScreen.GamePlay;
					_ScreenHandler.LoadScreen("GamePlayGUIScreen");
					StartCoroutine(CarController.Inctance.Resume(0.4f));
					break;
				
				case "BtnRetry":
				       _retry.SetDisable(true);
					   BlinkAnimation.Instance.BlinkText("GameRestart");
					   BlinkAnimation.Instance.PlayAnimation(0.3f);
					   StartCoroutine(OnRestart());
				    break;
				
				// The menu path starts OnRestart and also runs the exit animation, whose callback
				// ReloadGame resets state again and loads the Game level.
				case "BtnMenu":
					     _menu.SetDisable(true);
						 StartCoroutine(OnRestart());
						shInstance.PlayAudio(shInstance.bcNormal);
						BlinkAnimation.Instance.ExitAnimation(ReloadGame);
					break;
				
				default:
					break;
			}
				
				
		}
	}

    private void ReloadGame()
    {
        PathHandlerNew.Instance.ResetPath();
        DataHadler.OnGameRestart();
        ScoreHandler.Instance.ResetScore();
        BoostHandler.Instance.ResetBoost();
        FuelHandler.Instance.ResetFuel();
        CarDamageHandler.Instance.ResetCarHealth();
        Application.LoadLevel("Game");
    }
	
	private void StopAnimation(GameObject obj,GameObject dummyObj)
	{
		Animations.StopAnimation(obj);
		Animations.StopAnimation(dummyObj);
	}
	
	/// <summary>
	/// Setting this flag is what makes the Escape handling in Update active.
	/// </summary>
	public override void OnEntryAnimationComplete()
	{
		DataHadler.AnimationSettled = true;
	}
	
}
