namespace WireScan
{
	/// <summary>
	/// Retry limits for device connections.
	/// </summary>
	internal static class TimeoutHelper
	{
		/// <summary>
		/// Connect errors (port in use, invalid argument) tolerated in a row before the user is
		/// told.
		/// </summary>
		internal const int CONNECT_TRIES_ALT = 3;
	}
}
