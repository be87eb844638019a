/*
 * Result codes for opening a port; None means no error.
 */
namespace Talrenix.Lpa.Interface
{
    public enum ConnectionError
    {
        None,
        PortAlreadyInUse,
        PortDoesNotExist,
    }
}
