/// <summary>
/// Two values: death by damage, or by lying upside down.
/// </summary>
public enum DieCause
{
	Damaged,
	UpSideDown
}
