/*
 * Choices to connect or disconnect, declared in that order.
 */
namespace Talrenix.Lpa.Interface
{
    public enum ConnectionOption
    {
        Disconnect,
        Connect,
    }
}
