/*
 * Product identifiers stored as a single byte.
 */
namespace Talrenix.Lpa.Interface
{
    public enum ProductId : byte
    {
        Lpa56b = 0x00
    }
}
