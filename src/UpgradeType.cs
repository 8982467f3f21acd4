/// <summary>
/// Four upgrade kinds; declaration order gives them the values 0 to 3.
/// </summary>
public enum UpgradeType
{
	Fuel,
	Damage,
	ScoreMultplier,
	StuntMultiplier
}
