/// <summary>
/// The sceneries a run goes through.
/// </summary>
public enum Environment
{
	City = 1,
	Forest = 2,
	Desert = 3
}
