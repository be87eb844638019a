/*
 * Declares a delegate for handlers that take an integer intensity, its x and y position and a
 * voltage.
 */
namespace Talrenix.Lpa.Realtime
{
	public delegate void MouseIntensityChangedEventHandler(int intensity, int x, int y, double voltage);
}
