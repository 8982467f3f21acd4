/*
 * Coin shop screen. Each buy button sends a consumable purchase request with an id from 1 to 8,
 * and the InAppPurchase callback adds the matching coin amount to the stored total and refreshes
 * the label. Navigation depends on DataHadler.LastSelectedScreen. From the main menu or mission
 * screen, the GUI camera turns in 72-degree steps while AnimationSettled is false, and
 * CameraSettled clears that lock. From revive, game-over or gameplay, it swaps screens directly
 * and may resume the car.
 */
using UnityEngine;

public class ShopHandler : GUIItemsHandler
{
  public Transform  _Camera;
	public TextMesh 	_coinCollected;
	public NormalGUIButton _ShopButton;
	public NormalGUIButton _backBtn;

	private SoundHandler shInstance;
	private bool AnimationSettled;

	void Awake()
	{
		DataHadler.SendToGAScreen("Shop");
	}
	void Start ()
	{
		shInstance = SoundHandler.Instance;
		Init();
		// Prefixing string.Empty turns the integer total into text.
		_coinCollected.text = string.Empty + DataHadler.TotalCoinCollected;
    _Camera = _ScreenHandler._GUICamera.transform;

    // When opened from the main menu or mission screen, the shop is placed and turned using
    // CirclePoint with the values 14.5 and 1.
    if(DataHadler.LastSelectedScreen == PrevScreen.MainMenu || DataHadler.LastSelectedScreen == PrevScreen.Mission)
    {
      transform.position = CirclePoint.DefaultPosition(14.5f,1);
      transform.eulerAngles =  new Vector3(0,CirclePoint.DefaultRotation(1),0);
    }
	}

	void Update()
	{
    // Escape acts as the back button but is ignored while a camera rotation is still running.
    if(Input.GetKeyDown(KeyCode.Escape) && DataHadler.AnimationSettled)
    {
      OnClickBackButton();
    }
		
	}
	public override void OnSelectedEvent(GameObject item)
	{
		// Buttons act only after this screen's own animation has settled and no camera rotation is
		// in progress.
		if(meState == ObjectAnimationState.Settled && DataHadler.AnimationSettled)
		{
			switch (item.name) 
			{
			case "BtnBuy1":
            // The purchase result arrives later through InAppPurchase, and coins are added there,
            // not here.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", InAppPurchase);
            DataHadler.SendToGA("BuyCoins", "GetCoins", "0.99$", "5000");
            shInstance.PlayAudio(shInstance.bcSuccessfulPurchase, true);

				break;

			case "BtnBuy2":
              ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "2", InAppPurchase);
              DataHadler.SendToGA("BuyCoins", "GetCoins", "1.99$", "17500");
              shInstance.PlayAudio(shInstance.bcSuccessfulPurchase, true);

				break;

			case "BtnBuy3":
              ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "3", InAppPurchase);
              DataHadler.SendToGA("BuyCoins", "GetCoins", "2.99$", "40000");
              shInstance.PlayAudio(shInstance.bcSuccessfulPurchase, true);

				break;

			case "BtnBuy4":
              ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "4", InAppPurchase);
              DataHadler.SendToGA("BuyCoins", "GetCoins", "3.99$", "92000");
              shInstance.PlayAudio(shInstance.bcSuccessfulPurchase, true);

				break;

			case "BtnBuy5":
              ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "5", InAppPurchase);
              DataHadler.SendToGA("BuyCoins", "GetCoins", "4.99$", "145500");
              shInstance.PlayAudio(shInstance.bcSuccessfulPurchase, true);

				break;

			case "BtnBuy6":
              ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "6", InAppPurchase);
              DataHadler.SendToGA("BuyCoins", "GetCoins", "5.99$", "333300");
              shInstance.PlayAudio(shInstance.bcSuccessfulPurchase, true);

				break;

			case "BtnBuy7":
              ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "7", InAppPurchase);
              DataHadler.SendToGA("BuyCoins", "GetCoins", "6.99$", "766050");
              shInstance.PlayAudio(shInstance.bcSuccessfulPurchase, true);

				break;

			case "BtnBuy8":
              ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "8", InAppPurchase);
              DataHadler.SendToGA("BuyCoins", "GetCoins", "7.99$", "1500000");
              shInstance.PlayAudio(shInstance.bcSuccessfulPurchase, true);

              break;

			case "BtnFreecoins":
        DataHadler.AnimationSettled = false; 
        shInstance.PlayAudio(shInstance.bcNormal, true);
		
        // From the main menu or mission screen, the camera turns 72 degrees over 0.8 s and
        // FreeCoins loads with the same delay; CameraSettled lifts the input lock when the turn
        // ends.
        if(DataHadler.LastSelectedScreen == PrevScreen.MainMenu || DataHadler.LastSelectedScreen == PrevScreen.Mission)
        {
          Animations.Rotate(_Camera.gameObject, _Camera.eulerAngles, _Camera.eulerAngles + new Vector3(0,72,0)
                            ,0.8f,0f, EaseEffect.easeOutBack,0,false,false,CameraSettled);

          _ScreenHandler.LoadScreen("FreeCoins", true, 0.8f);
        }
        else
        {
          // There is no rotation on this path, so the lock set above is lifted at once.
          DataHadler.AnimationSettled = true;
          _ScreenHandler.LoadScreen("FreeCoins", true, 0f);
        }

				break;

      case "BtnBack":
        OnClickBackButton();

				break;
			}
		}
	}
  
  void OnClickBackButton()
  {
    // Blocks further input and disables the back button so repeated presses cannot start another
    // transition.
    DataHadler.AnimationSettled = false;
    shInstance.PlayAudio(shInstance.bcNormal, true);
    _backBtn.SetDisable(true);

    if(DataHadler.LastSelectedScreen == PrevScreen.MainMenu)
    {
      ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
      // Turns the camera back 72 degrees toward the main menu over 0.8 s, matching the screen load
      // delay.
      Animations.Rotate(_Camera.gameObject, _Camera.eulerAngles, _Camera.eulerAngles + new Vector3(0,-72,0),
                        0.8f,0f, EaseEffect.easeOutBack,0,false,false,CameraSettled);

      _ScreenHandler.LoadScreen("MainMenu", true, 0.8f);
    }
    else if(DataHadler.LastSelectedScreen == PrevScreen.Revive)
    {
      // Revive and game-over are reached without a camera turn, and the shop is recorded as the
      // previous screen.
      DataHadler.LastSelectedScreen = PrevScreen.ShopScreen;
      BlinkAnimation.Instance.BlinkText("Revive");
      BlinkAnimation.Instance.PlayAnimation(0.3f);  
      _ScreenHandler.LoadScreen("ReviveScreen", false, 0f);      
    }
    else if (DataHadler.LastSelectedScreen == PrevScreen.Mission)
    {
      // Three 72-degree steps, 216 degrees in all, bring the camera to the mission screen.
      Animations.Rotate(_Camera.gameObject, _Camera.eulerAngles, _Camera.eulerAngles + new Vector3(0,(72 * 3),0),
                        0.8f,0f, EaseEffect.easeOutBack,0,false,false,CameraSettled);

      _ScreenHandler.LoadScreen("MissionScreen", true, 0.8f); 
    }
    else if(DataHadler.LastSelectedScreen == PrevScreen.GameOver)
    {
      DataHadler.LastSelectedScreen = PrevScreen.ShopScreen;
      _ScreenHandler.LoadScreen("GameOver", false, 0f);
    }
    else if(DataHadler.LastSelectedScreen == PrevScreen.GamePlay)
    {
      DataHadler.LastSelectedScreen = PrevScreen.GamePlay;
      _ScreenHandler.LoadScreen("GamePlayGUIScreen", false, 0f);
      // Returning to gameplay resumes the car after 0.4 s.
      StartCoroutine(CarController.Inctance.Resume(0.4f));
    }
    else
    {
      // Any other previous screen is handled like gameplay, except that the shop is recorded as
      // the last screen.
      DataHadler.LastSelectedScreen = PrevScreen.ShopScreen;
      _ScreenHandler.LoadScreen("GamePlayGUIScreen", false, 0f);
      StartCoroutine(CarController.Inctance.Resume(0.4f));     
    }
  }

	void AdddAmountAfterBuy(int pCoin)
	{
		// Writing TotalCoinCollected stores the new total through PlayerPrefs.
		DataHadler.TotalCoinCollected += pCoin;
		_coinCollected.text = string.Empty + DataHadler.TotalCoinCollected;      
	}

  void CameraSettled()
  {
    // Callback for the camera rotations that lifts the input lock.
    DataHadler.AnimationSettled = true;
  }

  void InAppPurchase(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
  {
    switch (reqType)
    {
      case eEXTERNAL_REQ_TYPE.InAppConsumable:

        // Only a status string of exactly "true" credits coins; failures and other request types
        // are ignored.
        if (receivedStatus == "true")
        {
          // The ids match the buy buttons, from 1 adding 5000 up to 8 adding 1500000, and an
          // unknown id adds nothing. For example, a total of 1200 becomes 18700 after id 2.
          switch (requestedId)
          {
            case "1":

              AdddAmountAfterBuy(5000);

              break;
            case "2":

              AdddAmountAfterBuy(17500);

              break;
            case "3":

              AdddAmountAfterBuy(40000);

              break;
            case "4":

              AdddAmountAfterBuy(92000);

              break;
            case "5":

              AdddAmountAfterBuy(145500);

              break;
            case "6":

              AdddAmountAfterBuy(333300);

              break;
            case "7":

              AdddAmountAfterBuy(766050);

              break;
            case "8":

              AdddAmountAfterBuy(1500000);

              break;
          }
        }

        break;
    }
  }
}
