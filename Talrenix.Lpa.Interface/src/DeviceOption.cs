/*
 * Choices to create or delete a device, declared in that order.
 */
namespace Talrenix.Lpa.Interface
{
    public enum DeviceOption
    {
        Create,
        Delete,
    }
}
