namespace RTS
{
	/// <summary>
	/// Runs when a tween or a transition has ended.
	/// </summary>
	public delegate void CallBack();
}
