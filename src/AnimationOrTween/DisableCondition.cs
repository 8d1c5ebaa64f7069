namespace AnimationOrTween
{
	/// <summary>
	/// Tween's "disable" parameter will control what happens to the target object.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values mirror Direction: -1 reverse, 0 none, 1 forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

}
