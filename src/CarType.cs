/// <summary>
/// The trucks, in store order: each truck's stats are stored offset by twice its index.
/// </summary>
public enum CarType
{
	AirborneRazer,
	BluePet,
	BigRedBeast,
	HammerSlam,
	WhiteRhino,
	GreenNinja,
	FreeTruck
}
