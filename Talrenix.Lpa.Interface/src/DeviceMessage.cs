#region Using Directives


#endregion

namespace Talrenix.Lpa.Interface
{
	public class DeviceMessage : Message
	{
		public const int DataLength = 2;

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public DeviceMessage()
		{
			while (data.Length < DataLength)
			{
				data.Append('0');
			}
		}
			
        /// <summary>
        /// Constructor that accepts existing message.
        /// </summary>
        /// <param name="msg"></param>
		public DeviceMessage(string msg)
			: base(msg)
		{

		}

		public DeviceOption Option
		{
			get
			{
				return (DeviceOption)ReadInt(0, 2);
			}
			set
			{
				Set((int)value, 0, 2);
			}
		}
	}
}
