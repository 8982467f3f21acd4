/*
 * Builds an endless road out of pooled pieces: 15 easy, 15 medium and 20 hard road pieces plus a
 * start and a revive piece, each with a matching background piece for city, forest and desert.
 * Start instantiates them all, parks them at negative x, then lays five easy, five medium and five
 * hard pieces end to end from x = 0. Update then moves one hard piece to the front each time the
 * car passes the next piece boundary, and shows a destination message near each 1000 units of
 * distance. ChangeEnvironment swaps backgrounds and textures, ResetPath rebuilds the layout and
 * RevivePath puts the revive piece under the truck.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PathHandlerNew : MonoBehaviour {
	
	public ParticleSystem _forestParticle;
	public ParticleSystem _desertParticle;
	public ParticleSystem _leafParticle;
	/// <summary>
	/// Awake sets this to layer 10 only; RevivePath raycasts against it.
	/// </summary>
	public LayerMask _layer;

	// environments being used
	public EnvironmentBG _cityEnvironmentBG;
	public EnvironmentBG _forestEnvironmentBG;
	public EnvironmentBG _desertEnvironmentBG;
	
	// path stuffs
	public EnvironmentPath _environmentPath;

	/// <summary>
	/// Road pieces; Start sizes the arrays and PathInstantiator fills them.
	/// </summary>
	private Transform mstartPath;
	private Transform mRevivePath;
	private Transform[] mEasyPath;
	private Transform[] mMediumPath;
	private Transform[] mHardPath;

	// background card stuffs
	private Transform mstartPathBG;
	/// <summary>
	/// The active environment's background pieces; SetEnvironment points these at one container's
	/// transforms, so moving them moves that container's pieces.
	/// </summary>
	private Transform mRevivePathBG;
	private Transform[] mEasyPathBG;
	private Transform[] mMediumPathBG;
	private Transform[] mHardPathBG;

	/// <summary>
	/// One set of background transforms per environment, filled by EnvironmentInstantiator.
	/// </summary>
	private EnvironmentContainer mCityEnvContainer = new EnvironmentContainer();
	private EnvironmentContainer mForestEnvContainer = new EnvironmentContainer();
	private EnvironmentContainer mDesertEnvContainer = new EnvironmentContainer();

	/// <summary>
	/// Parallel to the road arrays: entry i is the Obstacles_Handler on the Collider child of the
	/// same piece.
	/// </summary>
	private Obstacles_Handler[] mobstacleHandlerInstanceEasy = new Obstacles_Handler[15];
	private Obstacles_Handler[] mobstacleHandlerInstanceMedium = new Obstacles_Handler[15];
	private Obstacles_Handler[] mobstacleHandlerInstanceHard = new Obstacles_Handler[20];

	/// <summary>
	/// Hard-array indices of the five most recently placed hard pieces, oldest first;
	/// miLastUsedIndex holds the one last pushed out of that window. CreateRandomPath overwrites
	/// these defaults.
	/// </summary>
	private int miSecondUsedIndex = 1;
	private int miThirdUsedIndex = 2;
	private int miForthUsedIndex = 3;
	private int miFifthUsedIndex = 4;
	/// <summary>
	/// miCount is the slot of the next piece to place; that piece goes to x = mfPathLength *
	/// miCount.
	/// </summary>
	private int miCount = 0;
	private int miIndex = 0;
	private int miLastUsedIndex = 0;
    private int miFirstUsedIndex = 0;
	/// <summary>
	/// Slot counter for parking pieces at negative x; ResetPathPosition advances it from 10, and
	/// ResetPath sets it back to 10.
	/// </summary>
	private int count = 10;
	/// <summary>
	/// Once the distance check sets displayMsg, piece recycling and the check itself stop until
	/// ChangeEnvironment or ResetPath clears it; mbChangePathposition holds recycling off until a
	/// layout exists.
	/// </summary>
	private int miUsedEnvironment; private bool mbChangePathposition=false;public bool displayMsg=false;
	/// <summary>
	/// The message fires at miChangePathAfterDistance * miPathChangeCount - 100: at 900 first, at
	/// 1900 after one change.
	/// </summary>
	private int miChangePathAfterDistance = 1000;
	private int miPathChangeCount = 1;

	// Environment store
	public Texture2D[] _pathTexture;
	/// <summary>
	/// Indexed 0 city, 1 forest, 2 desert by SelectRandomEnvironment; the four materials are shared
	/// assets whose mainTexture is swapped.
	/// </summary>
	public Texture2D[] _terrainTexture;
	public Material _starPath;
	public Material _path;
	public Material _startTerrain;
	public Material _terrain;
	public Transform _Car;

    /// <summary>
    /// Length of one road piece along x; every slot position is a multiple of it.
    /// </summary>
    private float mfPathLength = 40.96f;

	RandomNumberGenerator mRandomNumberGenerator = new RandomNumberGenerator();
	static PathHandlerNew mScrPathHandler;

	/// <summary>
	/// Integer Random.Range excludes its upper bound, so the chosen environment value is 1, 2 or 3.
	/// </summary>
	void Awake() {

		_layer.value = 1<<10;

		DontDestroyOnLoad(gameObject);

		// setting up random enviornment
		mSelectedEnvironment = (Environment)Random.Range (1, 4);
		DataHadler.selectedEnvironment = mSelectedEnvironment;
		miUsedEnvironment = (int)DataHadler.selectedEnvironment;
	}

	IEnumerator Start() {

		// The particles are only switched on with four or more processors; SelectRandomEnvironment
		// checks the same count before it changes emission.
		if(DataHadler.MachineProcessorCount >= 4) {
			_forestParticle.gameObject.SetActive(true);
			_leafParticle.gameObject.SetActive(true);
		}

		mScrPathHandler = this;
		// CreatePath writes into these road arrays, so they must exist first; the BG arrays are
		// filled later by SetEnvironment.
		mEasyPath = new Transform[15];
		mMediumPath = new Transform[15];
		mHardPath = new Transform[20];
		mEasyPathBG = new Transform[15];
		mMediumPathBG = new Transform[15];
		mHardPathBG = new Transform[20];

        CreatePath();
		// Pieces are positioned one frame after they are instantiated.
		yield return null;
        ResetPathPosition(mEasyPath, mMediumPath, mHardPath, mstartPath, mRevivePath);
	}

	// Update is called once per frame
	void Update () {
	    ChangePathPartPosition();
	}

	/// <summary>
	/// Does nothing until both _Car and _sHInctance are assigned.
	/// </summary>
	void ChangePathPartPosition()
	{
        if(_Car == null || _sHInctance == null)
            return;
        if (!displayMsg)
        {
            if (mbChangePathposition)
            {
			// After the first layout miCount is 15, so once the car's x passes 40.96 * 11 = 450.56
			// a hard piece moves to x = 614.4 and miCount becomes 16, moving the next trigger one
			// piece further on.
			if(_Car.position.x > mfPathLength*(miCount-4))
			{
				// The new index enters the five-slot window and the oldest entry drops into
				// miLastUsedIndex, which ChangeEnvironment still uses.
				miIndex = GiveMeARandomNumber();
				miLastUsedIndex = miFirstUsedIndex;
				miFirstUsedIndex = miSecondUsedIndex;
				miSecondUsedIndex = miThirdUsedIndex;
				miThirdUsedIndex = miForthUsedIndex;
				miForthUsedIndex = miFifthUsedIndex;
				miFifthUsedIndex = miIndex;
				mHardPath[miIndex].position = new Vector3(mfPathLength*miCount,0,0);
				mHardPathBG[miIndex].position = new Vector3(mfPathLength*miCount,0,0);
                // Resets the obstacles of the moved piece before the car reaches it again.
                mobstacleHandlerInstanceHard[miIndex].Reset_Obstacles();
                miCount++;
            }
            }
        }

        if(!displayMsg)
        {
            // With miPathChangeCount 1 this fires at 900 units and announces 1000; setting
            // displayMsg stops it from firing again.
            if (_sHInctance.DistanceTravel >= miChangePathAfterDistance * miPathChangeCount - 100)
                {
                    displayMsg = true;
                    StartCoroutine(GameSceneGUIHandler._ScrGameSceneGUIHanderInstance.DisplayNextDestinationText(miChangePathAfterDistance * miPathChangeCount));
                }
        }
	}

	/// <summary>
	/// Lists the hard indices 0..19 that are not in the recent window; with five distinct recent
	/// indices exactly 15 remain, and Random.Range(0, 15) picks one of them.
	/// </summary>
	int GiveMeARandomNumber()
	{
		List<int> mList = new List<int>();
		for(int i = 0; i < 20; i++)
		{
            if( i != miFirstUsedIndex && i!=miSecondUsedIndex && i!=miThirdUsedIndex && i!=miForthUsedIndex && i!=miFifthUsedIndex)
                mList.Add(i);
		}
		return mList[Random.Range(0,15)];
	}

	/// <summary>
	/// Runs each case whose Environment value equals 1, 2 or 3, building that environment's
	/// backgrounds once.
	/// </summary>
	void CreatePath()
	{
		PathInstantiator(_environmentPath);

		for(int i = 1; i <= 3; i++)
		{
			switch(i)
			{
				case (int)Environment.City:
					EnvironmentInstantiator(mCityEnvContainer,_cityEnvironmentBG);
					break;
				
				case (int)Environment.Forest:
					EnvironmentInstantiator(mForestEnvContainer,_forestEnvironmentBG);
					break;
				
				case (int)Environment.Desert:
					EnvironmentInstantiator(mDesertEnvContainer,_desertEnvironmentBG);
					break;
			}
		}
	}

	/// <summary>
	/// A single loop of 20 fills the 15 easy and 15 medium slots and all 20 hard slots.
	/// </summary>
	void EnvironmentInstantiator(EnvironmentContainer container,EnvironmentBG bg)
	{
		container._startPathBG = (Instantiate(bg._startBG) as GameObject).transform;

		container._revivePathBG = (Instantiate(bg._reviveBG) as GameObject).transform;

		for(int i = 0; i < 20; i++)
		{
			if(i < 15)
			{
				GameObject tempBG1 = Instantiate(bg._easyLevelBG[i]) as GameObject;
				container._easyLevelPathBG[i] = tempBG1.transform;
				
				GameObject tempBG2 = Instantiate(bg._mediumLevelBG[i]) as GameObject;
				container._mediumLevelPathBG[i] = tempBG2.transform;
			}

			GameObject tempBG3 = Instantiate(bg._hardLevelBG[i]) as GameObject;
			container._hardLevelPathBG[i] = tempBG3.transform;
		}
	}

	/// <summary>
	/// Each road prefab needs a child named Collider that carries an Obstacles_Handler; that
	/// component goes into the obstacle array at the same index.
	/// </summary>
	void PathInstantiator(EnvironmentPath o )
	{
		mstartPath = (Instantiate(o._startPath) as GameObject).transform;

		mRevivePath = (Instantiate(o._revivePath) as GameObject).transform;

		for(int i = 0; i < 20; i++)
		{
			if(i < 15)
			{
				GameObject tempPath1 = Instantiate(o._easyLevelPath[i]) as GameObject;
				mEasyPath[i] = tempPath1.transform;
				Transform tempObs1 = mEasyPath[i].FindChild( "Collider");
				mobstacleHandlerInstanceEasy[i] = tempObs1.GetComponent<Obstacles_Handler>();
				
				GameObject tempPath2 = Instantiate(o._mediumLevelPath[i]) as GameObject;
				mMediumPath[i] = tempPath2.transform;
				Transform tempObs2 = mMediumPath[i].FindChild("Collider");
				mobstacleHandlerInstanceMedium[i] = tempObs2.GetComponent<Obstacles_Handler>();
			}

			GameObject tempPath3 = Instantiate(o._hardLevelPath[i]) as GameObject;
			mHardPath[i] = tempPath3.transform;
			Transform tempObs3 = mHardPath[i].FindChild("Collider");
			 mobstacleHandlerInstanceHard[i] = tempObs3.GetComponent<Obstacles_Handler>();
		}
	}

	/// <summary>
	/// Parks each road piece, together with all three environments' backgrounds for it, at its own
	/// negative slot. From count 10, start goes to -11 * 40.96 = -450.56 and revive to slot -12;
	/// then easy, medium and hard pieces alternate while i &lt; 15, and hard pieces alone fill i
	/// 15..19, ending at slot -62. It then picks the environment and lays out the visible path.
	/// </summary>
	void ResetPathPosition(Transform[] easylevelpath, Transform[] mediumlevelpath, Transform[] hardlevelpath, Transform startPath, Transform revivePath)
	{	
		// start and end paths
		count++;
		startPath.position = new Vector3(-mfPathLength*count,0,0);
		mCityEnvContainer._startPathBG.position = new Vector3(-mfPathLength*count,0,0);
		mForestEnvContainer._startPathBG.position = new Vector3(-mfPathLength*count,0,0);
		mDesertEnvContainer._startPathBG.position = new Vector3(-mfPathLength*count,0,0);

		count++;
		revivePath.position = new Vector3(-mfPathLength*count,0,0); //-40.96 return path
		mCityEnvContainer._revivePathBG.position = new Vector3(-mfPathLength*count,0,0);
		mForestEnvContainer._revivePathBG.position = new Vector3(-mfPathLength*count,0,0);
		mDesertEnvContainer._revivePathBG.position = new Vector3(-mfPathLength*count,0,0);


		// mid paths 
			for(int i = 0; i < 20; i++)
			{
				if(i < 15)
				{
					count++;
					easylevelpath[i].position = new Vector3(-mfPathLength*count,0,0);
					mCityEnvContainer._easyLevelPathBG[i].position = new Vector3(-mfPathLength*count,0,0);
					mForestEnvContainer._easyLevelPathBG[i].position = new Vector3(-mfPathLength*count,0,0);
					mDesertEnvContainer._easyLevelPathBG[i].position = new Vector3(-mfPathLength*count,0,0);

					count++;
					mediumlevelpath[i].position = new Vector3(-mfPathLength*count,0,0);
					mCityEnvContainer._mediumLevelPathBG[i].position = new Vector3(-mfPathLength*count,0,0);
					mForestEnvContainer._mediumLevelPathBG[i].position = new Vector3(-mfPathLength*count,0,0);
					mDesertEnvContainer._mediumLevelPathBG[i].position = new Vector3(-mfPathLength*count,0,0);
				}

				count++;
				hardlevelpath[i].position = new Vector3(-mfPathLength*count,0,0);
				mCityEnvContainer._hardLevelPathBG[i].position = new Vector3(-mfPathLength*count,0,0);
				mForestEnvContainer._hardLevelPathBG[i].position = new Vector3(-mfPathLength*count,0,0);
				mDesertEnvContainer._hardLevelPathBG[i].position = new Vector3(-mfPathLength*count,0,0);
			}

		SelectRandomEnvironment(mSelectedEnvironment);

		CreateRandomPath();
	}

	/// <summary>
	/// Publishes the choice to DataHadler, points the active background arrays at that environment,
	/// swaps the textures and sets particle emission to match.
	/// </summary>
	void SelectRandomEnvironment(Environment envi)
	{
		DataHadler.selectedEnvironment = envi;

		switch(envi)
		{
			case Environment.City:
				SetEnvironment(mCityEnvContainer);
				SetPathMaterial(_pathTexture[0],_terrainTexture[0]);
				
				if(DataHadler.MachineProcessorCount >= 4) {
					_forestParticle.enableEmission = false;
					_desertParticle.enableEmission = false;
					_leafParticle.enableEmission = false;
				}
				break;
				
			case Environment.Forest:
				SetEnvironment(mForestEnvContainer);
				SetPathMaterial(_pathTexture[1],_terrainTexture[1]);
				
				if(DataHadler.MachineProcessorCount >= 4) {
					_forestParticle.enableEmission = true;
					_leafParticle.enableEmission = true;
					_desertParticle.enableEmission = false;
				}
				break;
				
			case Environment.Desert:
				SetEnvironment(mDesertEnvContainer);
				SetPathMaterial(_pathTexture[2],_terrainTexture[2]);

				if(DataHadler.MachineProcessorCount >= 4) {
					_forestParticle.enableEmission = false;
					_leafParticle.enableEmission = false;
					_desertParticle.enableEmission = true;
				}
				break;
		}
	}

	/// <summary>
	/// These are shared material assets, so every renderer that uses them changes texture at once.
	/// </summary>
	void SetPathMaterial(Texture2D path,Texture2D terrain)
	{
		_starPath.mainTexture = path;
		_path.mainTexture = path;
		_startTerrain.mainTexture = terrain;
		_terrain.mainTexture = terrain;
	}

	/// <summary>
	/// Copies references only; no piece moves here.
	/// </summary>
	void SetEnvironment(EnvironmentContainer env)
	{
		for(int i = 0; i < 20; i++) 
		{
			if(i < 15) 
			{
				mEasyPathBG[i] = env._easyLevelPathBG[i];
				mMediumPathBG[i] = env._mediumLevelPathBG[i];
			}
			mHardPathBG[i] = env._hardLevelPathBG[i];
		}
		mstartPathBG = env._startPathBG.transform;
		mRevivePathBG = env._revivePathBG.transform;
	}

	/// <summary>
	/// Lays out the starting track: the start piece at -5 * 40.96 = -204.8, then the same five
	/// random indices for easy (slots 0..4), medium (5..9) and hard (10..14), leaving miCount at
	/// 15. The revive piece stays parked.
	/// </summary>
	void CreateRandomPath()
	{
        miCount = 0;
        // Recycling stays off until the layout and the window indices are set.
        mbChangePathposition = false;
		mstartPath.position = new Vector3(-5*mfPathLength,0,0);
		mstartPathBG.position = new Vector3(-5*mfPathLength,0,0);
		int [] numbers = mRandomNumberGenerator.NumberGenerator(0,15,5);

		for(int i = 0; i < 5; i++) 
		{
			mEasyPath[numbers[i]].position = new Vector3(mfPathLength*miCount,0,0);
			mEasyPathBG[numbers[i]].position = new Vector3(mfPathLength*miCount,0,0);
			miCount++;
		}
		for(int i = 0; i < 5; i++)
		{
			mMediumPath[numbers[i]].position = new Vector3(mfPathLength*miCount,0,0);
			mMediumPathBG[numbers[i]].position = new Vector3(mfPathLength*miCount,0,0);
			miCount++;
		}
		for(int i = 0; i < 5; i++) 
		{
			mHardPath[numbers[i]].position = new Vector3(mfPathLength*miCount,0,0);
			mHardPathBG[numbers[i]].position = new Vector3(mfPathLength*miCount,0,0);
			miCount++;
		}
		// Only hard indices enter the window, because Update recycles only hard pieces.
		miFirstUsedIndex = numbers[0];
		miSecondUsedIndex = numbers[1];
		miThirdUsedIndex = numbers[2];
		miForthUsedIndex = numbers[3];
		miFifthUsedIndex = numbers[4];
        mbChangePathposition = true;
	}
	
	private Environment mSelectedEnvironment;
	public static PathHandlerNew Instance {
        get { return mScrPathHandler; }
    }

	/// <summary>
	/// Picks one of the two values in 1..3 other than usedNo; e.g. usedNo 2 gives 1 or 3.
	/// </summary>
	int RandomNo(int usedNo)
	{
		List<int> mList = new List<int>();
		for(int i = 1; i < 4; i++)
		{
			if(i != usedNo)
				mList.Add(i);
		}
		return mList[Random.Range(0,2)];
	}

	public ScoreHandler _sHInctance;

	public void ChangeEnvironment()
	{
        // The count goes up even when the switch below is skipped, so the next message threshold
        // moves on either way.
        miPathChangeCount++;
        CarController.Inctance.PauseForSwitch();

        if (!DataHadler.GameOver && !DataHadler.GamePause)
        {
            // Parks the old environment's backgrounds for the six tracked hard pieces before
            // SelectRandomEnvironment repoints the arrays.
            mHardPathBG[miLastUsedIndex].position = new Vector3(-400.96f, 0, 0);
            mHardPathBG[miFirstUsedIndex].position = new Vector3(-400.96f, 0, 0);
            mHardPathBG[miSecondUsedIndex].position = new Vector3(-400.96f, 0, 0);
            mHardPathBG[miThirdUsedIndex].position = new Vector3(-400.96f, 0, 0);
            mHardPathBG[miForthUsedIndex].position = new Vector3(-400.96f, 0, 0);
            mHardPathBG[miFifthUsedIndex].position = new Vector3(-400.96f, 0, 0);

            int randomNo = RandomNo(miUsedEnvironment);
            SelectRandomEnvironment((Environment)randomNo);
            miUsedEnvironment = randomNo;

            // The new environment's backgrounds are then placed on those six hard pieces and on
            // the revive piece.
            mHardPathBG[miLastUsedIndex].position = mHardPath[miLastUsedIndex].position;
            mHardPathBG[miFirstUsedIndex].position = mHardPath[miFirstUsedIndex].position;
            mHardPathBG[miSecondUsedIndex].position = mHardPath[miSecondUsedIndex].position;
            mHardPathBG[miThirdUsedIndex].position = mHardPath[miThirdUsedIndex].position;
            mHardPathBG[miForthUsedIndex].position = mHardPath[miForthUsedIndex].position;
            mHardPathBG[miFifthUsedIndex].position = mHardPath[miFifthUsedIndex].position;

            mRevivePathBG.transform.position = mRevivePath.transform.position;

            BackgroundScroller.Instance.SetBackground((Environment)randomNo);

            // Clearing displayMsg resumes recycling and the distance check; when the game is over
            // or paused, it stays set.
            displayMsg = false;
            DataHadler.FuelOverPopUp = false;
        }
	}

	// this will be called when turning major passes
	public void ResetPath()
	{
		// Restores the index and counter defaults, picks a new environment, then parks and lays
		// out every piece again and resets every obstacle.
		displayMsg = false;
		miCount = 0;
		miIndex = 0;
		miLastUsedIndex = 0;
        miFirstUsedIndex = 0;
		miSecondUsedIndex = 1;
		miThirdUsedIndex = 2;
		miForthUsedIndex = 3;
		miFifthUsedIndex = 4;
		count = 10;
		miPathChangeCount = 1;
		
		// setting up random enviornment
		mSelectedEnvironment = (Environment)Random.Range (1, 4);
		DataHadler.selectedEnvironment = mSelectedEnvironment;
		miUsedEnvironment = (int)DataHadler.selectedEnvironment;

		ResetPathPosition(mEasyPath,mMediumPath,mHardPath,mstartPath,mRevivePath);

		for(int i =0; i < 20; i++)
		{
			if(i<15)
			{
				mobstacleHandlerInstanceEasy[i].Reset_Obstacles();
				mobstacleHandlerInstanceMedium[i].Reset_Obstacles();
			}
			mobstacleHandlerInstanceHard[i].Reset_Obstacles();
		}

		BackgroundScroller.Instance.SetBackground(mSelectedEnvironment);
	}

	/// <summary>
	/// Raycasts straight down from the truck onto layer 10 and takes the hit collider's parent as
	/// the road piece; if nothing is hit, nothing changes.
	/// </summary>
	public void RevivePath() 
	{
		RaycastHit hit;
		GameObject car = GameManager.Instance.Truck;

		if(Physics.Raycast(car.transform.position, Vector3.down, out hit, Mathf.Infinity, _layer.value)) {

			Transform pathName = hit.collider.transform.parent;
		
			// If the truck is on the start piece, start moves back to -6 * 40.96 = -245.76 and the
			// revive piece sits at -40.96, directly behind slot 0.
			if(pathName.name == "Start(Clone)")
			{
				mstartPath.transform.position = new Vector3(-6*mfPathLength,0,0);
				mstartPathBG.transform.position = new Vector3(-6*mfPathLength,0,0);
				mRevivePath.transform.position = new Vector3(-1*mfPathLength,0,0);
				mRevivePathBG.transform.position = new Vector3(-1*mfPathLength,0,0);
			}
			else
			{
				// Otherwise the revive piece takes the hit piece's place, and the hit piece and
				// its active background are parked at x = -500.
				int number = ExtractNumber(pathName.name);
				mRevivePath.transform.position = pathName.position;
				mRevivePathBG.transform.position = pathName.position;
				pathName.position = new Vector3(-500f,0,0);

				// Numbers 1..15 map to easy, 16..30 to medium and 31..50 to hard; e.g. 23 becomes
				// medium index 7.
				if(number <= 15)
					mEasyPathBG[number-1].position = new Vector3(-500f,0,0);
				else if(number > 15 && number <= 30)
					mMediumPathBG[number-1-15].position = new Vector3(-500f,0,0);
				else if(number > 30 && number <= 50)
					mHardPathBG[number-1-30].position = new Vector3(-500f,0,0);
			}
			// The truck is placed 3 units ahead of the revive piece's x and keeps its y and z.
			car.transform.position = new Vector3(mRevivePath.transform.position.x,car.transform.position.y,car.transform.position.z) + new Vector3(3.0f,0,0);


		}
	}

	/// <summary>
	/// Drops the trailing (Clone) and the first eight characters, then parses what is left;
	/// int.Parse throws if the rest is not a number.
	/// </summary>
	int ExtractNumber(string str)
	{
		string strItemp = str.Substring(0, str.Length - "(Clone)".Length);
		strItemp = strItemp.Substring(8);
		int number = int.Parse(strItemp);

		return number;
	}
}
