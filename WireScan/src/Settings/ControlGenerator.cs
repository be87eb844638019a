/*
 * Builds the settings dialog descriptions for an LpaModel: each public method creates one or more
 * ILpaController instances and wraps them in a SettingsControlInfo with a title, a fixed size and
 * a boolean flag. Per-set pages (Tolerances, InspectionMode, AdvancedWireSettings) create one
 * controller per entry in model.Sets and pass true. Model-wide pages (Outputs, Inputs, Ccd,
 * MachineType) create a single docked controller and pass false. Every title is GetPrefix plus a
 * localized string from Program.RM, and LearnSettings returns null instead of a page.
 */
using System.Collections.Generic;
namespace WireScan.Settings
{
	internal static class ControlGenerator
	{
		/// <summary>
		/// Title prefix made of the model's ToString result and a padded bar, so a model that
		/// prints as "M1" yields "M1   |   " ahead of the dialog name.
		/// </summary>
		private static string GetPrefix(Talrenix.Lpa.Library.LpaModel m)
		{
			return m.ToString() + "   |   ";
		}
		public static Talrenix.Lpa.Controller.SettingsControlInfo Tolerances(Talrenix.Lpa.Library.LpaModel model)
		{
			List<Talrenix.Lpa.Controller.ILpaController> list = new List<Talrenix.Lpa.Controller.ILpaController>();
			// One controller per set, in the order model.Sets yields them; an empty Sets gives a
			// page with an empty controller array.
			foreach (Talrenix.Lpa.Library.LpaSet current in model.Sets)
			{
				// Fills in a missing resolution from the peeked width data: a zero ImageResolution
				// with 1024 width entries becomes 1024. It writes into the set object itself, not
				// a local copy, so the value stays set after the dialog closes.
				if (current.ImageResolution == 0 && current.MemoryPeek.WidthData != null)
				{
					current.ImageResolution = current.MemoryPeek.WidthData.Widths.Length;
				}
				// Stays null when no measurements were peeked, which sends this set to the generic
				// wire tolerance page below.
				Talrenix.Lpa.Protocol.MeasurementsSettings measurementsSettings = null;
				if (current.MemoryPeek.Measurements != null)
				{
					measurementsSettings = current.MemoryPeek.Measurements.Settings;
				}
				Talrenix.Lpa.Controller.ILpaController lpaController;
				if (measurementsSettings == null)
				{
					lpaController = new WireToleranceControl(current);
				}
				else
				{
					// The set's analysis mode picks the tolerance page; any mode not listed falls
					// back to the wire page, the same result as having no measurement settings.
					switch (measurementsSettings.AnalysisMode)
					{
						case Talrenix.Lpa.Protocol.AnalysisMode.Strip:
							lpaController = new StripToleranceControl(current);
							break;
						case Talrenix.Lpa.Protocol.AnalysisMode.Seal:
							lpaController = new SealToleranceControl(current);
							break;
						case Talrenix.Lpa.Protocol.AnalysisMode.OverLength:
							lpaController = new OverLenToleranceControl(current);
							break;
						case Talrenix.Lpa.Protocol.AnalysisMode.StripSlug:
							lpaController = new SlugToleranceControl(current);
							break;
						case Talrenix.Lpa.Protocol.AnalysisMode.NoStrip:
							lpaController = new NoStripToleranceControl(current);
							break;
						case Talrenix.Lpa.Protocol.AnalysisMode.SealNoStrip:
							lpaController = new SealNoStripToleranceControl(current);
							break;
						case Talrenix.Lpa.Protocol.AnalysisMode.BigSeal:
							lpaController = new BigSealToleranceControl(current);
							break;
						default:
							lpaController = new WireToleranceControl(current);
							break;
					}
				}
				list.Add(lpaController);
			}
			// Uses the flag true, like the other per-set pages, with a 600x400 dialog size.
			return new Talrenix.Lpa.Controller.SettingsControlInfo(model, true, WireScan.Settings.ControlGenerator.GetPrefix(model) + WireScan.Program.RM.GetString("dialog_Analysis"), new System.Drawing.Size(600, 400), list.ToArray());
		}
		public static Talrenix.Lpa.Controller.SettingsControlInfo Outputs(Talrenix.Lpa.Library.LpaModel model)
		{
			// A single controller covers the whole model; it fills the 600x281 dialog, and the
			// flag is false, unlike on the per-set pages.
			OutputSettingsControl outputSettingsControl = new OutputSettingsControl(model);
			outputSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			return new Talrenix.Lpa.Controller.SettingsControlInfo(model, false, WireScan.Settings.ControlGenerator.GetPrefix(model) + WireScan.Program.RM.GetString("dialog_OutputSettings"), new System.Drawing.Size(600, 281), new Talrenix.Lpa.Controller.ILpaController[]
			{
				outputSettingsControl
			});
		}
		public static Talrenix.Lpa.Controller.SettingsControlInfo Inputs(Talrenix.Lpa.Library.LpaModel model)
		{
			InputSettingsControl inputSettingsControl = new InputSettingsControl(model);
			inputSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			return new Talrenix.Lpa.Controller.SettingsControlInfo(model, false, WireScan.Settings.ControlGenerator.GetPrefix(model) + WireScan.Program.RM.GetString("dialog_InputSettings"), new System.Drawing.Size(600, 280), new Talrenix.Lpa.Controller.ILpaController[]
			{
				inputSettingsControl
			});
		}
		public static Talrenix.Lpa.Controller.SettingsControlInfo Ccd(Talrenix.Lpa.Library.LpaModel model)
		{
			CcdSettingsControl ccdSettingsControl = new CcdSettingsControl(model);
			ccdSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			return new Talrenix.Lpa.Controller.SettingsControlInfo(model, false, WireScan.Settings.ControlGenerator.GetPrefix(model) + WireScan.Program.RM.GetString("dialog_CCDSettings"), new System.Drawing.Size(400, 350), new Talrenix.Lpa.Controller.ILpaController[]
			{
				ccdSettingsControl
			});
		}
		/// <summary>
		/// Produces no page, so anything using this result receives null.
		/// </summary>
		public static Talrenix.Lpa.Controller.SettingsControlInfo LearnSettings(Talrenix.Lpa.Library.LpaModel model)
		{
			return null;
		}
		public static Talrenix.Lpa.Controller.SettingsControlInfo MachineType(Talrenix.Lpa.Library.LpaModel model)
		{
			MachineCapacityControl machineCapacityControl = new MachineCapacityControl(model);
			machineCapacityControl.Dock = System.Windows.Forms.DockStyle.Fill;
			return new Talrenix.Lpa.Controller.SettingsControlInfo(model, false, WireScan.Settings.ControlGenerator.GetPrefix(model) + WireScan.Program.RM.GetString("dialog_InspectionCapability"), new System.Drawing.Size(600, 300), new Talrenix.Lpa.Controller.ILpaController[]
			{
				machineCapacityControl
			});
		}
		public static Talrenix.Lpa.Controller.SettingsControlInfo InspectionMode(Talrenix.Lpa.Library.LpaModel model)
		{
			List<Talrenix.Lpa.Controller.ILpaController> list = new List<Talrenix.Lpa.Controller.ILpaController>();
			// One InspectionModeControl per set, each docked to fill its page, in the same set
			// order as the tolerance pages.
			foreach (Talrenix.Lpa.Library.LpaSet current in model.Sets)
			{
				InspectionModeControl inspectionModeControl = new InspectionModeControl(current);
				inspectionModeControl.Dock = System.Windows.Forms.DockStyle.Fill;
				list.Add(inspectionModeControl);
			}
			return new Talrenix.Lpa.Controller.SettingsControlInfo(model, true, WireScan.Settings.ControlGenerator.GetPrefix(model) + WireScan.Program.RM.GetString("dialog_InspectionRequirement"), new System.Drawing.Size(600, 350), list.ToArray());
		}
		public static Talrenix.Lpa.Controller.SettingsControlInfo AdvancedWireSettings(Talrenix.Lpa.Library.LpaModel model)
		{
			List<Talrenix.Lpa.Controller.ILpaController> list = new List<Talrenix.Lpa.Controller.ILpaController>();
			// Same per-set pattern as InspectionMode, with one AdvancedWireSettingsControl built
			// for each set.
			foreach (Talrenix.Lpa.Library.LpaSet current in model.Sets)
			{
				AdvancedWireSettingsControl advancedWireSettingsControl = new AdvancedWireSettingsControl(current);
				advancedWireSettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
				list.Add(advancedWireSettingsControl);
			}
			return new Talrenix.Lpa.Controller.SettingsControlInfo(model, true, WireScan.Settings.ControlGenerator.GetPrefix(model) + WireScan.Program.RM.GetString("dialog_AdvancedWireSettings"), new System.Drawing.Size(600, 350), list.ToArray());
		}
	}
}
