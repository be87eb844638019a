/*
 * Supplies factory default settings. Three methods fill new OutputSettings, InputSettings and
 * GlobalSettings objects through out parameters. Nested static classes hold constant defaults,
 * grouped by settings area, for code elsewhere to read.
 */
namespace Talrenix.Lpa.Protocol
{
	using System.Text;
	
	//Defaults List
	public static class LpaDefaults
	{
		static LpaDefaults()	{
		}
		
		public static void GetOutputDefaults(int number, out OutputSettings defaults)
		{
			//set initial defaults
			defaults = new OutputSettings(new StringBuilder());
			defaults.OutputNumber = number;
			
			// Output 1 defaults to Pass relay mode and every other number to Fail. All other
			// fields are the same for both: no delay, duration 50, timer reset, normally open,
			// wire 1.
			if (number == 1)
			{	
				defaults.PulseDelay = 0;
				defaults.PulseDuration = 50;
				defaults.ResetMethod = ResetMethod.Timer;
				defaults.OutputRelayMode = RelayMode.Pass;
				defaults.OutputRelayState = RelayState.NormallyOpen;
				defaults.OutputWireNumber = WireNumber.Wire1;
			}
			else
			{
				defaults.PulseDelay = 0;
				defaults.PulseDuration = 50;
				defaults.ResetMethod = ResetMethod.Timer;
				defaults.OutputRelayMode = RelayMode.Fail;
				defaults.OutputRelayState = RelayState.NormallyOpen;
				defaults.OutputWireNumber = WireNumber.Wire1;
			}
		}
		
		public static void GetInputDefaults(InputNumber number, out InputSettings defaults)
		{
			//set initial defaults
			defaults = new InputSettings(new StringBuilder());
			defaults.InputNumber = number;
			
			// Only Input1Edge and Input2Edge get defaults; any other number leaves every field
			// except InputNumber as the constructor set it.
			switch (number)
			{
				case InputNumber.Input1Edge:
					defaults.InputActive = InputActive.RisingEdge;
					defaults.InputMode = InputMode.FiringPulse;
					break;
				case InputNumber.Input2Edge:
					defaults.InputActive = InputActive.Both;
					defaults.InputMode = InputMode.Learn;
					break;
			}
		}
		
		public static void  GetGlobalDefaults(out GlobalSettings defaults)
		{
			//set initial defaults
			defaults = new GlobalSettings(new StringBuilder());
			// These literals match the InterfaceSettings and MachineCapacity constants below, such
			// as the 500 doubles timeout and the 4000 firing pulse timeout, but they are not read
			// from them. Changing a constant does not change what this method produces.
			defaults.CcdMode = CcdMode.SetManually;
			defaults.ChopperStation = 1;
			defaults.DoubleInspection = false;
			defaults.DoublesTimeout = 500;
			defaults.FiringPulseTimeout = 4000;
			
			defaults.IOOptions.DontWaitOnOutput = false;
			defaults.IOOptions.SaveChopDataOnPower = false;
			defaults.IOOptions.SaveChopDataOnLearn = false;
			
			defaults.LearnTimeout = 0;
			defaults.SetupMinDuration = 4000;
		}
		
		//CCD
		public static class Ccd
		{
			/// <summary>
			/// The default of 80 lies inside the allowed range of 25 to 100.
			/// </summary>
			public const int CcdThreshold = 80;
			public const int CcdThresholdMin = 25;
			public const int CcdThresholdMax = 100;
		}
		
		//Inspection Mode
		public static class InspectionMode
		{
			public const AnalysisMode AnalysisMode = AnalysisMode.SealStrip;
		}
		
		//Interface Settings
		public static class InterfaceSettings
		{
			public const int  ChopperStation = 1;
			public const int  DoubleInspectionTimeout = 500;
			public const bool NormallyOpen = true;
			public const bool DontWaitOutput = false;
			public const bool SaveChopDataOnPower = false;
			public const bool SaveChopDataOnLearn = false;
			public const int  FiringPulseTimeout = 4000;
			public const int  SetupMinDuration = 4000;
			public const int  LearnTimeout = 0;
		}	
			
		//Learn
		public static class Learn
		{
			public const int  LearnTimeout = 0;
			/// <summary>
			/// Learn sample counts run from 1 to 5.
			/// </summary>
			public const int  MinLearnSamples = 1;
			public const bool AutoLearnCcdOnLearn = false;
			public const int  MaxLearnSamples = 5;
		}
		
		//MachineCapacity
		public static class MachineCapacity
		{
			public const bool DoubleInspection = false;
		}
		
		//Setup
		public static class Setup
		{
			//Advanced
			public static class Advanced
			{ 
				public const bool SealStripVariation = true;
				public const int  VariationFilter = 10;
				public const int  SealVariationLimit = 5;
				public const int  StripVariationLimit = 15;
				public const int  SealOrientationLimit = 90;
				public const bool SealAnalysisBack = false;
				public const bool StraighteningOn = true;
			}
			
			//AutoLearn
			public static class AutoLearn
			{
				/// <summary>
				/// Seal position is checked by default (Enabled) but not auto-learned, while wire
				/// angle is both checked and auto-learned; ensure-no-seal is off in both groups.
				/// </summary>
				public const bool SealPosition = false;
				public const bool WireAngle = true;
				public const bool EnsureNoSeal = false;
				public const bool Enabled = true;
			}
			
			//Enabled
			public static class Enabled
			{
				public const bool SealPositionBasic = true;
				public const bool SealPosition = true;
				public const bool WireAngle = true;
				public const bool WirePosition = false;
				public const bool StripLength = true;
				public const bool ConductorArea = true;
				public const bool EnsureNoSeal = false;
				public const bool SealOrien = true;
				public const bool SealLength = true;
				public const bool SealWidth = true;
				public const bool SealMismatch = true;
			}
			
            //Range
			public static class Range
			{
				/// <summary>
				/// The upper and lower wire angle limits default to the same 10 as WireAngle, and
				/// the conductor area limits to 50 each. The seal thresholds start at 130 and end
				/// at 105.
				/// </summary>
				public const int SealPosition = 16;
				public const int WireAngle = 10;
				public const int WireAngleUL = 10;
				public const int WireAngleLL = 10;
				public const int WirePosition = 16;
				public const int StripLength = 16;
				public const int ConductorAreaLL = 50;
				public const int ConductorAreaUL = 50;
				public const int PartStartPos = 16;
				public const int PartEndPos = 16;
				public const int PartStripLength = 16;
				public const int InsulationWidth = 10;
				public const int SealThresholdStart = 130;
				public const int SealThresholdEnd = 105;
				public const int WireThresholdStart = 85;
				public const int SealLength = 10;
				public const int SealWidth = 50;
				public const int BigSealInsulThreshold = 15;
				public const int BigSealFrontCondThreshold = 200;
				public const int BigSealFrontInsulThreshold = 40;
			}
		}
	}
}
