/// <summary>
/// A screen is Entering while it comes in, then Settled.
/// </summary>
public enum ObjectAnimationState
{
	Entering,
	Settled
}
