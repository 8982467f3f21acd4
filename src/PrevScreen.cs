/// <summary>
/// The screen the player came from; None is a fresh start.
/// </summary>
public enum PrevScreen
{
	None,
	MainMenu,
	GamePlay,
	Revive,
	Mission,
	ShopScreen,
	GameOver
}
