/*
 * Request failure codes stored as a byte. They run from 0x00 to 0x09, with Other (0x08) coming
 * before Locked (0x09).
 */
namespace Talrenix.Lpa.Interface
{
    public enum RequestError : byte
    {
        InvalidCommand      = 0x00,
        MessageType         = 0x01,
        MessageLength       = 0x02,
        Checksum            = 0x03,
        DataFormat          = 0x04,
        DataOutOfRange      = 0x05,
        InvalidDeviceId     = 0x06,
        InvalidProductId    = 0x07,
        Other               = 0x08,
        Locked              = 0x09,
    }
}
