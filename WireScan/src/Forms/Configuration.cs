/*
 * Declares shared types for the WireScan namespaces: a four-value profile mode enum, an interface
 * for a control built over an LpaModel that exposes its child controls, counters, trends,
 * scrolling and log stepping, and enums naming communication categories, logging options and
 * dialog kinds. No behavior lives here; implementers and callers elsewhere give these types
 * meaning.
 */
using System;
using System.Windows.Forms;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using Talrenix.Lpa.Controls;
using Talrenix.Imaging;


namespace WireScan.Forms {
	public enum ProfileMode { Advanced, Modify, Load, Save }
}

namespace WireScan {
	#region Interfaces

	/// <summary>
	/// Extends ITranslatable, so every implementer also has to meet that contract.
	/// </summary>
	interface ILpaControl : ITranslatable {
		Control Parent { get; set; }
		DockStyle Dock { get; set; }
		Control ImageControl { get; }
		Control ActualsParent { get; }
		Control CounterParent { get; }
		System.Windows.Forms.HScrollBar ScrollMemory { get; }
		LpaModel Model { get; }
		int ScrollValue { get; set; }
		event EventHandler ScrollChanged;

		bool ClearCounters();
		bool ClearTrends();
		void EnableComments(bool enable = true);
		/// <summary>
		/// Hands back two results through out parameters, a scan image and an array of trend
		/// graphs, rather than a single return value.
		/// </summary>
		void GetControls(out ScanImage scanImage, out TrendGraph[] trends);
		LpaSet GetLPASet();
		void Initialize(LpaModel model, LpaSet set);
		void LogOpen(ILpaLogReader reader);
		EventHandler OnShowDetails { get; set; }
		void RefreshLogState();
		void RestoreParents();
		void SetProfileLabel(string profileName, bool enable);
		void SetToleranceDisplay(ToleranceDisplayStyle tds);
		void SetGraphicsDisplay();
		void Dispose();
		void HideTab(bool[] enabled);

		int GetScanImageHeight();

		bool IncrementLog(bool loop);

		bool DecrementLog(bool loop);
	}

	#endregion Interfaces

	#region Enumerations

	enum Comm { Ccd, Interface, Learn, Setup, LearnOptions, MachineType, InspectionMode, Inputs, SoAD };

	public enum LoggingOptions { Regular, Split, Cycle }

	enum DialogType { None, Logs, Profiles, Exports, Configs }

	#endregion Enumerations
}
