/*
 * Error codes reported when an ad impression fails.
 */
namespace ChartboostSDK
{
	/// <summary>
	/// Impression error.
	/// </summary>
	public enum CBImpressionError
	{
		Internal, 
		InternetUnavailable,	
		TooManyConnections,	
		WrongOrientation,
		FirstSessionInterstitialsDisabled,	
		NetworkFailure,
		NoAdFound,	
		/// <summary>
		/// The explicit 8 leaves 7 unused, so the following members are 9 and 10.
		/// </summary>
		ImpressionAlreadyVisible = 8,	
		NoHostActivity,	
		UserCancellation,
	}
}
