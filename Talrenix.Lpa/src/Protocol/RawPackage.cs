/*
 * Holds a stored record as text: width data, measurements, full profile, comment and record id,
 * each exposed as a plain get/set property.
 */
namespace Talrenix.Lpa.Protocol
{
	public class RawPackage
	{
		string _widthData;
		string _measurements;
		string _comment;
		string _fullProfile;
		int _id;
		
		public RawPackage(string widthData, string fullProfile, string measurements)
		{
			_widthData = widthData;
			_fullProfile = fullProfile;
			_measurements = measurements;
		}
		
		/// <summary>
		/// Stores only the width data, measurements, comment and id; FullProfile stays null.
		/// </summary>
		public RawPackage(string widthData, string measurements, 
		                  string globalCounts, string comment, int id)
		{
			_widthData = widthData;
			_measurements = measurements;
			_comment = comment;
			_id = id;
		}
		
		/// <summary>
		/// Converts a ConvertedPackage by calling ToString on its width data and measurements when
		/// they are present, leaving them null otherwise. Start data, settings and FullProfile are
		/// not carried over.
		/// </summary>
		public RawPackage (ConvertedPackage conv)
		{
			if (conv.WidthData != null)
			{
				_widthData = conv.WidthData.ToString();
			}
			
			if (conv.Measurements != null)
			{
				_measurements = conv.Measurements.ToString();
			}
			
			_comment = conv.Comment;
			_id = conv.RecId;
		}
		
		public string WidthData
		{
			get { return (_widthData); }
			set { _widthData = value; }
		}
		
		public string Measurements
		{
			get { return (_measurements); }
			set { _measurements = value; }
		}
		
		public string FullProfile
		{
			get { return(_fullProfile); }
			set {_fullProfile = value; }
		}
		public string Comment
		{
			get { return (_comment); }
			set { _comment = value; }
		}
		
		public int RecId
		{
			get { return (_id); }
			set { _id = value; }
		}
	}
}
