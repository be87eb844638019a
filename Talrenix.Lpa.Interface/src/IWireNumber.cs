/*
 * A member for types that expose a wire number as a read-only int.
 */
namespace Talrenix.Lpa.Interface
{
    public interface IWireNumber
    {
        #region Public Methods

        //##############################################################################################################

        int WireNumber { get; }

        #endregion
    }
}
