namespace ScreenFaderComponents.Enumerators{
	/// <summary>
	/// Fade state enumeration
	/// </summary>
	/// <see cref="ScreenFaderComponents.Enumerators.FadeDirection"/>
	public enum FadeState{
		In,
		Out,
		Stop,
		/// <summary>
		/// InEnd and OutEnd mark a finished fade, distinct from Stop.
		/// </summary>
		InEnd,
		OutEnd
	}
}
