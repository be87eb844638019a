using System;

namespace Talrenix.Lpa.Protocol
{
	/// <summary>
	/// Interface defines tolerances that contain all the literals used to define the communications protocol with the firmware.
	/// </summary>
	public interface ITolerances
	{
		AnalysisMode AnalysisMode { get; set; }	// 1:Simple, 2:Advanced, 3:Big seal, 4:Big seal with front conductor, 5:Big seal with front insulation

		int SealPositionUpper { get; set; }
		int SealPositionLower { get; set; }
		int WirePositionLower { get; set; }
		int WirePositionUpper { get; set; }
		int StripLengthLower { get; set; }
		int StripLengthUpper { get; set; }
		int ConductorAreaLower { get; set; }
		int ConductorAreaUpper { get; set; }
		int BigSealInsulThreshold { get; set; }
		int BigSealFrontCondThreshold { get; set; }

		EnabledBits EnabledBits { get; set; }               // Software use only (not part of the protocol)
		OtherBits OtherBits { get; set; }                       // Both software and protocol

		// Advanced thresholds
		int SealThresholdStart { get; set; }
		int SealThresholdEnd { get; set; }
		int WireThresholdStart { get; set; }
		AdvancedFlags AdvancedFlags { get; set; } // Enabled Advanced Controls

		// Below are "spares" available but can't be enabled via the GUI. They have default values.
		int SealLengthLower { get; set; }
		int SealLengthUpper { get; set; }
		int SealWidthLower { get; set; }
		int SealWidthUpper { get; set; }
		SealExpected SealExpected { get; set; }
		int SwipeCount { get; set; }
	}

	/// <summary>
	/// Values are implicit from 0, so inserting a member shifts every later value.
	/// </summary>
	public enum InputActive
	{
		[Key("IO_InputEdgeRising")]
		RisingEdge = 0,

		[Key("IO_InputEdgeFalling")]
		FallingEdge,

		[Key("IO_InputEdgeBoth")]
		Both,
	}

	public enum InputMode
	{
		[Key("IS_Disabled")]
		Disabled = 0,

		[Key("IS_FiringPulse")]
		FiringPulse,

		[Key("IS_Learn")]
		Learn,
	}

	public enum InputNumber
	{
		Input1Edge,
		Input2Edge,
		/// <summary>
		/// InputCount must stay last so it equals the number of inputs, 2.
		/// </summary>
		InputCount
	}

	/// <summary>
	/// Output numbers are one-based ints (OutputSettings.OutputNumber), unlike InputNumber.
	/// </summary>
	public static class OutputNumber
	{
		public const int OutputTwo = 2;
	}

	/// <summary>
	/// Static class defines all the commands the ASCII based communications protocol can send/receive.
	/// </summary>
	public static class LpaCommands
	{
		public const string RD = "RD";			// Real-time
		public const string WR = "WR";

		// Realtime commands and responses. Responses are prefixed with "R".
		public const string GN = "GN";			// Control
		public const string CS = "CS";			// Calibration/status
		public const string CV = "CV";			// Calibration values
		public const string FP = "FP";			// Firing pulse

		public const string CO = "CO";			// Image slice
		public const string CI = "CI";

		// The standard ID command returns all five IDs in one response. Otherwise use the named commands below.
		public const string ID_Standard = "ID";
		public const string ID1_Board_Rev = "ID1";
		public const string ID2_FW_FPGA_Rev = "ID2";
		public const string ID3_FW_Rev = "ID3";
		public const string ID4_Bootloader_FPGA_Rev = "ID4";
		public const string ID5_Bootloader_Rev = "ID5";

		public const string SM = "SM";		// Scope mode.

		public const string RP = "RP";

		public const string RS = "RS";			// Reset mode
		public const string RM = "RM";			// Relay mode

		public const string VM = "VM";      // Version Mode 
		public const string WS = "WS";			// Tolerance for strip length
		public const string WL = "WL";			// Tolerance for wire position
		public const string RL = "RL";			// Tolerance for conductor area
		public const string SD = "SD";			// Tolerance for seal position
		public const string WD = "WD";			// Wire angle tolerance
		public const string LS = "LS";			// Analysis mode 
		public const string SC = "SC";			// Big seal front conductor threshold 
		public const string SB = "SB";      // Threshold for strip insulation used by the big seal routines
	}

	/// <summary>
	/// Static class defines the communications protocol ranges.
	/// </summary>
	public static class LpaLimits
	{
		public const int VariationLimitMax = 95;
		public const int VariationLimitMin = 1;
		public const int VariationFilterMax = 80;

		/// <summary>
		/// Thresholds stay between 2 and 98, inclusive.
		/// </summary>
		public const int ThresholdMin = 2;
		public const int ThresholdMax = 98;

		public const int DoubleTimeoutMin = 10;					// milliseconds
		public const int DoubleTimeoutMax = 20000;

		public const int RelayDurationMin = 1;						// milliseconds
		public const int RelayDurationMax = 5000;

		public const int RelayDelayMin = 0;								// milliseconds
		public const int RelayDelayMax = 2000;

		// Tolerances.
		public const int ChopperStationMin = 1;
		public const int ChopperStationMax = 99;

		/// <summary>
		/// Seal orientation accepts only 80 to 90, inclusive at both ends.
		/// </summary>
		public const int SealOrientationMin = 80;
		public const int SealOrientationMax = 90;

		public const int LearnTOMin = 0;
		public const int LearnTOMax = 60;

		public const int FiringPTimeoutMax = 60000;
		public const int FiringPTimeoutMin = 0;

		public const int SetupMinDurMax = 60000;
		public const int SetupMinDurMin = 0;

		public const int MinLearnSamples = 1;
		public const int MaxLearnSamples = 5;

		/// <summary>
		/// The end threshold allows only up to 150, while the start threshold allows up to 200.
		/// </summary>
		public const int MinSealThreshStart = 100;
		public const int MaxSealThreshStart = 200;
		public const int MinSealThreshEnd = 100;
		public const int MaxSealThreshEnd = 150;
		public const int MinWireThreshStart = 50;
		public const int MaxWireThreshStart = 100;

		public const int MinBigSealInsulThreshold = 1;
		public const int MaxBigSealInsulThreshold = 300;

		public const int MinBigFrontCondThreshold = 1;
		public const int MaxBigFrontCondThreshold = 300;

		public const int MinBigSealFrontInsulThreshold = 1;
		public const int MaxBigSealFrontInsulThreshold = 300;
	}

	/// <summary>
	/// Bit definitions for measurement pass/fail events.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum MeasurementFail
	{
		/// <summary>
		/// Each failure has its own bit, so one measurement can report several at once. The highest
		/// bit, 1 &lt;&lt; 7, is 128, so all of them fit in one byte.
		/// </summary>
		None              = 0,
		NoLearn           = 1 << 0,
		SealWidthBack     = 1 << 1,
		StripLength       = 1 << 2,
		WirePosition      = 1 << 3,
		ConductorArea     = 1 << 4,
		SealPosition      = 1 << 5,
		SealWidthFront    = 1 << 6,
		SealLength        = 1 << 7,
	}

	public enum MessageNumber : int
	{
		FailedToLearn = 0,
		FailedToLearnCcd,
	}

	/// <summary>
	/// Categories for enumeration of messages between the LPA and the PC. The messages
	/// are displayed in various parts of the LPA screen. Warnings and errors appear
	/// as popup 'snackbars' in the host GUI.
	/// </summary>
	public enum MessageType : int
	{
		Comment = 0,
		Warning,
		Error
	}

	[System.Runtime.InteropServices.ComVisible(true)]
	public enum Modes : int
	{
		/// <summary>
		/// The values are powers of two, but without [Flags] a combination such as 5 prints as a
		/// number, not as member names.
		/// </summary>
		None = 0,
		Learning = 1,						// Learning taught conductors
		Learned  = 2,						// Conductors taught OK
		ForceClearAccumulators = 4,			// Forcibly clear accumulators
		Gauge = 8, Optical = 16,			// Gauge and optical measuring modes
	}

	/// <summary>
	/// Bit definitions regarding why a conductor failed to measure.
	/// </summary>
	[Flags]
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum OtherFail
	{
		/// <summary>
		/// Separate bits let several reasons be reported together; 1 &lt;&lt; 7 is 128, the top bit
		/// of a byte.
		/// </summary>
		None              = 0,
		OverLength        = 1 << 0,
		SealOrientation   = 1 << 1,
		SealPresence      = 1 << 2,
		NoStrip           = 1 << 3,
		PulledStrand      = 1 << 4,
		SealFound         = 1 << 5,
		Error             = 1 << 6,
		SealSkew          = 1 << 7,
	}

	public enum RTControl : int
	{
		/// <summary>
		/// Each member holds the character code of its letter, so casting to char gives the
		/// character sent to the firmware.
		/// </summary>
		Enter    = 'E',					// Puts firmware into realtime mode
		SetupMode= 'U',             // Requests setup mode
		Exit     = 'X',					// Exits realtime mode
		Begin    = 'B',					// Starts transmitting realtime data
		Halt     = 'H',					// Halt
		EnterCcd = 'C',					// Enter Ccd mode
	};

	public enum RTMask : int
	{
		None     = 0,
		BelowRange = (1 << 4),
		InRange    = (1 << 5),
		/// <summary>
		/// OverRange sets both bits, so compare the masked value for equality. HasFlag(OverRange)
		/// fails on a single bit, but HasFlag(BelowRange) or HasFlag(InRange) is also true for
		/// OverRange.
		/// </summary>
		OverRange  = (1 << 4 | 1 << 5),
	};

	public enum RTType : int
	{
		/// <summary>
		/// Character-coded like RTControl; a cast to char yields the letter on the wire.
		/// </summary>
		Immediate =   'I',
		Input1    =   'F',
		Input2    =   'L',
		Ccd       =   'C',
		Retrigger =   'R'
	};

	/// <summary>
	/// After Standard at 0, each member's value matches the digit of its named command: Board_Rev
	/// is 1 for ID1, up to Bootloader_Rev at 5 for ID5. Keep that order.
	/// </summary>
	public enum ReadIDType : int
	{
		Standard,
		Board_Rev,
		FW_FPGA_Rev,
		Firmw_Rev,
		Bootloader_FPGA_Rev,
		Bootloader_Rev,
		/// <summary>
		/// Sent as the standard ID command, but answered through CommHandlers.IdExpected.
		/// </summary>
		SerialNumber,
	}

	/// <summary>
	/// Stored as a byte; values follow declaration order from 0 to 6, so new members belong at the
	/// end.
	/// </summary>
	public enum RelayMode : byte
	{
		[Key("Enum_Pass")]
		Pass = 0,

		[Key("Enum_Fail")]
		Fail,

		[Key("IO_OutputModeDataValidOutput")]
		PassFail,

		[Key("Enum_Chopper")]
		Chopper,

		[Key("Enum_Disabled")]
		Disabled,

		[Key("Enum_Learn")]
		Learn,							// Remain high until learning is completed.

		[Key("Enum_Ready")]
		Ready,							// Go high after the relay duration.
	};

	public enum RelayState : byte
	{
		NormallyOpen = 0,
		NormallyClosed
	};

	public enum ResetMethod : int
	{
		[Key("Enum_Timer")]
		Timer = 0,
		[Key("Enum_FirePulse")]
		FiringPulse,
	};

	/// <summary>
	/// These are the sub-commands for the 'SM' (scope) command.
	/// </summary>
	public enum ScopeMode : int
	{
		/// <summary>
		/// Character-coded sub-commands; a cast to char gives the letter sent after SM.
		/// </summary>
		Collect               = 'C',
		Exit                  = 'X',
		Refresh               = 'R',
		Samples               = 'S',
		DataPack              = 'D',
	};

	// Values of expected seal flag.
	public enum SealExpected : int
	{
		NoSeal = 0,
		SealFound
	}

	/// <summary>
	/// The values are not in declaration order: StripLength is 0 and SealWdthFrnt is 7. Count
	/// follows the highest value, so it is 8 and can size an array indexed by these values.
	/// </summary>
	public enum Tolerance : int
	{
		SealPosition    = 3,
		WirePosition    = 2,
		StripLength     = 0,
		ConductorArea   = 1,
		WireAngle       = 4,
		SealLength      = 5,
		SealWdthBack    = 6,
		SealWdthFrnt    = 7,
		Count
	}

	/// <summary>
	/// Version of the software (firmware).
	/// </summary>
	public enum Version : int
	{
		Jan06_17 = 1,
		Jan27_17 = 2,
		Feb02_17 = 3,
		Feb15_17 = 4,
		Oct17_17 = 5,
		/// <summary>
		/// Latest shares the value 5 with the last named version, so it must be raised whenever a
		/// newer entry is added. Converting 5 back to a name may give either member.
		/// </summary>
		Latest = 5,
	}

	public enum WireNumber : int
	{
		[Key("Enum_Both")]
		Both = 0,

		[Key("Enum_Wire1")]
		Wire1 = 1,

		[Key("Enum_Wire2")]
		Wire2 = 2,
	};
}
