using System;
using System.Linq;
using System.Text;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
    /// <summary>
    /// Message layout: 8 prefix characters (STX, two command characters, type, two hex product ID
    /// characters, two hex device ID characters), then the data, then 3 suffix characters (two hex
    /// checksum characters and a carriage return).
    /// </summary>
    public class Message
    {
        #region Constants

        /// <summary>
        /// Length of non-data portions of message.
        /// STX + Command + Type + Product ID + Factory ID + Checksum + ETX
        /// </summary>
        public const int WrapLength = 11;

        #endregion

        #region Members

        private string _prefix;

        private string _suffix;

        /// <summary>
        /// The data of the message.
        /// </summary>
        protected StringBuilder data;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a message from an existing string.
        /// </summary>
        /// <param name="msg"></param>
        protected Message( string msg )
        {
            _prefix = msg.Substring( 0, 8 );
            data = new StringBuilder( msg.Substring( 8, msg.Length - 8 - 3 ) );
            _suffix = msg.Substring(msg.Length - 3, 3);
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        protected Message( )
        {
            data = new StringBuilder();
        }

        #endregion

        #region Properties

        /// <param name="command"></param>
        /// <param name="type"></param>
        /// <param name="productId"></param>
        /// <param name="deviceId"></param>
        public void SetProperties( string command, CommandType type, ProductId productId, int deviceId )
        {
            // IDs above 0xFF give three hex digits, and only the first two are used, so device and
            // product IDs must fit in one byte.
            string did = deviceId.ToString("X").PadLeft(2, '0');
            string pid = productId.ToString("X").PadLeft(2, '0');

            // The type enum value is put into the string as a single raw character, not as hex
            // text.
            _prefix = new string( new char[] { '\u0002', command[ 0 ], command[ 1 ], ( char )( byte )type, pid[0],pid[1],did[0],did[1] } );

            // The checksum is worked out from the prefix and the data as they are now, so any
            // later change to the data needs FixChecksum.
            int checksum = Server.GetChecksum( _prefix + data.ToString() );
            
            string hex = checksum.ToString("X").PadLeft(2, '0');
            

            _suffix = new string( new char[] { hex[0], hex[1], '\r' } );
        }

        /// <summary>
        /// Should always be less than 0x21
        /// </summary>
        public char Stx
        {
            get
            {
                return _prefix[0];
            }
        }

        /// <summary>
        /// The command of the message.
        /// </summary>
        public string Command
        {
            get
            {
                return _prefix.Substring(1,2) ;
            }
        }

        /// <summary>
        /// 0x11 = Read
        /// 0x12 = Write
        /// 0x13 = Ack
        /// </summary>
        public CommandType Type
        {
            get
            {
                return ( CommandType )( byte )_prefix[3];
            }
        }

        /// <summary>
        /// Product ID
        /// </summary>
        public ProductId ProductId
        {
            get
            {
                return ((ProductId)byte.Parse(_prefix.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
            }
        }

        /// <summary>
        /// Gets the device ID.
        /// </summary>
        public byte DeviceId
        {
            get
            {
                return byte.Parse(_prefix.Substring(6,2), System.Globalization.NumberStyles.HexNumber);
            }
        }

        /// <summary>
        /// Gets the checksum for the message.
        /// </summary>
        public byte Checksum
        {
            get
            {
                string hex = _suffix.Substring(0, 2);
                return byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
            }
        }

        /// <summary>
        /// Should always end with a carraige return
        /// </summary>
        public char Etx
        {
            get
            {
                return _suffix[2];
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Reads a hex int from the data.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        protected int ReadInt(int index, int length)
        {
            return int.Parse(data.ToString(index, length),System.Globalization.NumberStyles.HexNumber);

        }

        /// <summary>
        /// Sets the data in StringBuilder
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        protected void Set(string value, int index, int count)
        {
            // Values are padded on the left and cut down to the last count characters, so a value
            // that is too wide loses its high digits; 0x1FF written into 2 characters becomes
            // "FF".
            string s = value.PadLeft(count, '0');
            string t = s.Substring(s.Length - count);

            for (int i = 0; i < count; i++)
            {
                // The target characters must already exist. Subclasses fill the data with '0' up
                // to the fixed length first, or the index throws.
                if (data[index + i] != t[i])
                {
                    data[index + i] = t[i];
                }
            }
             
        }
        /// <summary>
        /// Converts value to Hex and pads on the left with zeros.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        protected void Set(int value, int index, int count)
        {
            Set(value.ToString("X"), index, count);
        }

        /// <summary>
        /// Converts object to string format for transmission.
        /// </summary>
        /// <returns></returns>
        public override string ToString( )
        {
            return _prefix + data.ToString() + _suffix;
        }

        /// <summary>
        /// fixes the checksum
        /// </summary>
        public void FixChecksum()
        {
            int checksum = Server.GetChecksum( _prefix + data.ToString() );

            string hex = checksum.ToString("X").PadLeft(2, '0');
            char etx = this.Etx;

            _suffix = new string( new char[] { hex[0],hex[1], etx } );
        }
        #endregion
    }
}
