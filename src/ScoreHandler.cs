using UnityEngine;

/// <summary>
/// On the truck: the distance it has come right since the run began, and the score, that distance in
/// whole units times the truck's score multiplier.
/// </summary>
public class ScoreHandler : MonoBehaviour
{
	private float mfStartX = 0;
	private float mfDistanceTravel = 0;
	private int miScore = 0;

	private static ScoreHandler mScrScoreHandlerInstance = null;
	public static ScoreHandler Instance
	{
		get
		{
			return mScrScoreHandlerInstance;
		}
		set
		{
			if(mScrScoreHandlerInstance == null)
			{
				mScrScoreHandlerInstance = value;
			}
		}
	}

	public float DistanceTravel
	{
		get { return mfDistanceTravel; }
	}

	public int Score
	{
		get { return miScore; }
	}

	void Start()
	{
		mfStartX = transform.position.x;
	}

	void Update()
	{
		mfDistanceTravel = Mathf.Max(0, transform.position.x - mfStartX);
		miScore = (int)((int)mfDistanceTravel * CarController.Inctance.CarPropInstance.ScoreMultiplier);
		if(GameSceneGUIHandler._ScrGameSceneGUIHanderInstance)
		{
			GameSceneGUIHandler._ScrGameSceneGUIHanderInstance.UpdateScore(miScore);
		}
	}

	/// <summary>
	/// Counts again from where the truck stands.
	/// </summary>
	public void ResetScore()
	{
		mfStartX = transform.position.x;
		mfDistanceTravel = 0;
		miScore = 0;
	}
}
