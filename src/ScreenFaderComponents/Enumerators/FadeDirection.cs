namespace ScreenFaderComponents.Enumerators{
	/// <summary>
	/// Fade direction enumeration
	/// </summary>
	/// <see cref="ScreenFaderComponents.Enumerators.FadeState"/>
	public enum FadeDirection{
		/// <summary>
		/// Only the direction of a fade. FadeState tracks the fade's progress.
		/// </summary>
		In,
		Out
	}
}
