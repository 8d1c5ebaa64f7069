namespace AnimationOrTween
{
	/// <summary>
	/// Tween's "enable" parameter will control what happens to the target object.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is zero, so it is the default value.
		/// </summary>
		DoNothing,
		EnableThenPlay,
	}

}
