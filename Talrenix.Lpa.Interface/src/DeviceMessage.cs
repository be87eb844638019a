#region Using Directives


#endregion

namespace Talrenix.Lpa.Interface
{
	/// <summary>
	/// The empty constructor does not pad the data to DataLength, so setting Option on a new
	/// instance throws until data is present.
	/// </summary>
	public class DeviceMessage : Message
	{
		public const int DataLength = 2;

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public DeviceMessage()
		{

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
