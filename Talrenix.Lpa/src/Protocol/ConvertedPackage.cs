/*
 * Holds one stored record in decoded form. It keeps the device responses for measurements, learn
 * settings, width and start data, global settings, inputs and outputs, along with part colors, a
 * comment, a record id and a timestamp. Each member is a plain get/set over its field, and any
 * response that is not assigned stays null.
 */
namespace Talrenix.Lpa.Protocol
{
	using System;
	
	using Talrenix.Lpa.Library;
	
	public class ConvertedPackage : IMemoryPackage
	{
		PartColors _partColors;
		MeasurementsResponse  _measure;
		LearnSettingsDataResponse  _learnSoAD;
		WidthDataResponse _width;
		WidthDataResponse _start;
		GlobalSettingsResponse _global;
		OutputsResponse _outputs;
		InputsResponse _inputs;
		
		int _id;
		string _comment;
		DateTime _datetime;
		
		public ConvertedPackage ()
		{	
			//Initialize global colors
			_partColors = new PartColors();
		}
		
		/// <summary>
		/// Unlike the parameterless constructor, this one leaves ColoredParts null, so callers must
		/// set it or check for null before use.
		/// </summary>
		public ConvertedPackage(MeasurementsResponse m)
		{
			_measure = m;
		}

		public PartColors ColoredParts
		{
			get { return (_partColors); }
			set { _partColors = value; }
		}
		
		public WidthDataResponse WidthData
		{
			get { return(_width); }
			set { _width = value; }
		}
		
		public WidthDataResponse StartData
		{
			get { return(_start); }
			set { _start = value; }
		}
		
		public MeasurementsResponse Measurements
		{
			get { return (_measure); }
			set { _measure = value; }
		}

		public LearnSettingsDataResponse LearnData
		{
			get { return (_learnSoAD);}
			set { _learnSoAD = value; }
		}
		
		public GlobalSettingsResponse GlobalSettings
		{
			get { return(_global); }
			set { _global = value; }
		}
		
		public OutputsResponse OutputSettings
		{
			get { return(_outputs); }
			set { _outputs = value; }
		}
		
		public InputsResponse InputSettings
		{
			get { return(_inputs); }
			set { _inputs = value; }
		}
		
		public string Comment
		{
			get { return(_comment); }
			set { _comment = value; }
		}
		
		public int RecId
		{
			get { return(_id); }
			set { _id = value; }
		}

		public DateTime DateTime
		{
			get { return (_datetime); }
			set { _datetime = value; }
		}
	}
}
