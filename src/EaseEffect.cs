/// <summary>
/// The curves a tween can follow from its start value to its end value.
/// </summary>
public enum EaseEffect
{
	linear,
	easeInQuad,
	easeInOutQuad,
	easeOutBack,
	easeOutBounce,
	easeOutElastic
}
