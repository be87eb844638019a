/*
 * Turns typed settings and query parameters into LpaInstruction objects, each pairing an encoded
 * command frame with the handler for the reply. Every factory method builds a command code and
 * data text, mostly as fixed-width hexadecimal or decimal fields, and passes them to
 * GenerateInstruction. GenerateInstruction frames them through CommandStructure.Generate and
 * writes the CRC byte into the placeholder slot. The array-returning overloads call the
 * single-item methods in order.
 */
using System.Text;

namespace Talrenix.Lpa.Protocol
{
	using Talrenix.Communications;
	using Talrenix.Lpa.Library;
	
	public static class InstructionGenerator
	{
		private static Instruction GenerateInstruction(PredicateEventHandler<ResponseEventArgs> handler,
		                                               string command, string data, ushort[] widths= null)
		{
			byte[] msgBytes;
			var cs = CommandStructure.Generate(command, data, out msgBytes, widths);
			var instruction = new LpaInstruction(cs, handler);
			
			// Without widths, the frame comes from the text Message. With widths, Generate always
			// returns msgBytes, so the second branch runs.
			if (widths == null || widths.Length == 0)
			{
				instruction.Command = CommOps.GetBytes(cs.Message);
			}
			else if (msgBytes != null)
			{
				instruction.Command = msgBytes;
			}
			
			// Both frames end with a space and then '\r', so the second-to-last byte is the CRC
			// slot: a measurement read for wire value 1 goes out as ":RD01", then the CRC, then
			// '\r'.
			instruction.Command[instruction.Command.Length - 2] = cs.CrcByte;
			
			return (instruction);
		}
		
		public static Instruction CreateReadWriteAdvancedEngineering(string cmdData)
		{
			return GenerateInstruction(CommHandlers.AdvancedCmdResponseExpected, "LS", cmdData);
		}
		
		public static Instruction CreateReadImage(WireNumber wire)
		{
			// The wire goes out as at least two uppercase hex digits, so value 10 becomes "0A".
			var instruction = GenerateInstruction(CommHandlers.BlockExpected, "CV", ((int)wire).ToString("X").PadLeft(2, '0'));
			instruction.Tag = new Protocol.BinaryResponse[2];
			return (instruction);
		}

		public static Instruction CreateWriteImage(WireNumber wire, WidthDataResponse imageData, int lineScans)
		{
			var command = "SD";
			// Any command other than CV or CS keeps the SD default. With CV, line scans are
			// appended as four hex digits, so 300 becomes "012C". When Widths is non-empty,
			// Generate sends only the command and width bytes, so this data text is not
			// transmitted. No response handler is attached.
			var message = imageData.MessageData;
			
			if (imageData.Command == "CV")
			{
				command = "WD";
				message = imageData.MessageData + lineScans.ToString("X4");
			}
			else if (imageData.Command == "CS")
			{
				command = "SD";
				message = imageData.MessageData;
			}
			
			return (GenerateInstruction(null, command, message, imageData.Widths));
		}
		
		public static Instruction CreateWriteGlobalSettings(GlobalSettings s)
		{
			var settings = new StringBuilder(s.ToString());
			// The first character of the settings text becomes 'W', the slot the read request
			// fills with 'R'; the text must not be empty.
			settings[0] = 'W';
			return GenerateInstruction(CommHandlers.GlobalSettingsExpected, "GN", settings.ToString());
		}

		public static Instruction CreateReadGlobalSettings()
		{
			var data = "R";
			// Pads to fifteen characters, giving "R00000000000000".
			data = data.PadRight(15,'0');
			return GenerateInstruction(CommHandlers.GlobalSettingsExpected, "GN", data);
		}

		public static Instruction CreateReadId(ReadIDType idType)
		{
			string data;
			switch (idType)
			{
				case  ReadIDType.Board_Rev:
					data = "ID1";
					break;
				case  ReadIDType.Bootloader_FPGA_Rev:
					data = "ID4";
					break;
				case ReadIDType.Bootloader_Rev:
					data = "ID5";
					break;
				case ReadIDType.Firmw_Rev:
					data = "ID3";
					break;
				case ReadIDType.FW_FPGA_Rev:
					data = "ID2";
					break;
				default:
					data = "ID";
					break;
			}
			
			Instruction instruction = null;
			if (idType == ReadIDType.SerialNumber || idType == ReadIDType.Standard)
			{
				// The product id and serial number use a different response handler than the version queries.
				instruction = GenerateInstruction(CommHandlers.IdExpected, data, "");
			}
			else
			{
				instruction = GenerateInstruction(CommHandlers.VerExpected, data, "");
			}
			
			return (instruction);
		}
		
		public static Instruction CreateReadLearnSettingsData(WireNumber wire)
		{
			return GenerateInstruction(CommHandlers.LearnSettingsDataExpected, "RL" +
			                           		((int) wire).ToString("X").PadLeft(2,'0'), "");
		}

		public static Instruction CreateWriteLearnSettingsData(LearnSettingsData s)
		{
			return GenerateInstruction(CommHandlers.LearnSettingsDataExpected, "WL", s.ToString());
		}

				
		public static Instruction CreateReadMeasurements(WireNumber wire)
		{
			return GenerateInstruction(CommHandlers.MeasurementsExpected, "RD" + 
			                           ((int) wire).ToString("X").PadLeft(2,'0'), ""); 
		}

		public static Instruction CreateWriteMeasurements(MeasurementsSettings s)
		{
			return GenerateInstruction(CommHandlers.MeasurementsExpected, "WR", s.ToString());
		}

		public static Instruction CreateReadOutputs(int number)
		{
			// Output numbers are decimal rather than hex, so output 1 sends the data "R01"; the
			// inputs read below pads the same way.
			return GenerateInstruction(CommHandlers.OutputsExpected,"CO", "R"+ number.ToString().PadLeft(2, '0'));
		}
				
		public static Instruction CreateReadInputs(InputNumber inputNumber)
		{
			return GenerateInstruction(CommHandlers.InputsExpected, "CI", "R"+  
			                           ((int)inputNumber).ToString().PadLeft(2, '0')); 
		}
		
		public static Instruction CreateWriteOutputs(OutputSettings settings)
		{
			var modifiedSettings = new StringBuilder(settings.ToString());
			modifiedSettings[0] = 'W';
			return GenerateInstruction(CommHandlers.OutputsExpected, "CO", modifiedSettings.ToString());
		}
		
		public static Instruction CreateWriteInputs(InputSettings settings)
		{
			var modifiedSettings = new StringBuilder(settings.ToString());
			modifiedSettings[0] = 'W';
			return GenerateInstruction(CommHandlers.InputsExpected, "CI", modifiedSettings.ToString());
		}

		public static Instruction CreateWriteAutoConfig(AutoConfigType type, WireNumber wire,
		                                                int seallocation, int striplocation)
		{
 			var builder = new StringBuilder();
			// Four two-digit hex fields. PadLeft never truncates, so a value above 255 widens its
			// field and shifts every field after it.
			builder.Append(((int) type).ToString("X").PadLeft(2, '0'));
			builder.Append(((int) wire).ToString("X").PadLeft(2, '0'));
			builder.Append(seallocation.ToString("X").PadLeft(2, '0'));
			builder.Append(striplocation.ToString("X").PadLeft(2, '0'));

			return GenerateInstruction(CommHandlers.AnyResponseExpected, "AC", builder.ToString());
		}
		
		public static Instruction CreateWriteScopeModeControl(ScopeMode control, string data)
		{
			var modifiedSettings = ((char) control).ToString() + data;
			return GenerateInstruction(CommHandlers.GenericResponseExpected, "SC", modifiedSettings);
		}
		
		public static Instruction CreateWriteRealtimeControl(RTControl control)
		{
			return GenerateInstruction(CommHandlers.GenericResponseExpected, "RC", ((char) control).ToString());
		}
		
		public static Instruction CreateWriteRealtimeTrigger(RTType type, 
		                                                     int maxDuration, int ccdLowRange, int ccdHighRange)
		{
			var builder = new StringBuilder();
			
			// Builds the type character, a space, four hex digits of duration and two each for the
			// CCD limits: duration 1, low 20 and high 200 give "0001", "14" and "C8".
			builder.Append((char) type);
			builder.Append(' ');
			builder.Append(maxDuration.ToString("X").PadLeft(4, '0'));
			builder.Append(ccdLowRange.ToString("X").PadLeft(2, '0'));
			builder.Append(ccdHighRange.ToString("X").PadLeft(2, '0'));
			return GenerateInstruction(CommHandlers.AnyResponseExpected, "RT", builder.ToString());
		}
		
		public static Instruction CreateWriteRealtimeCcdRange(int ccdlow, int ccdhigh)
		{
			// Reuses the trigger command with type Input1 and a duration of 1 to carry a new CCD
			// range.
			return CreateWriteRealtimeTrigger(RTType.Input1, 1, ccdlow, ccdhigh);
		}
		
		public static Instruction CreateWriteValidationMode(int channel, Talrenix.Utilities.ValidationMode mode)
		{
			// Channel and mode are two decimal digits each, so channel 3 with mode 1 sends "0301".
			return GenerateInstruction(CommHandlers.ValidationModeExpected, "VM", channel.ToString().PadLeft(2,'0') 
			                           + ((int) mode).ToString().PadLeft(2,'0'));
		}
		
		public static Instruction CreateReadValidationMode(int channel)
		{
			return GenerateInstruction(CommHandlers.ValidationModeExpected, "VQ", channel.ToString().PadLeft(2,'0'));
		}

		public static Instruction[] CreateReadOutputs()
		{
			return new Instruction[] {CreateReadOutputs(1), CreateReadOutputs(2)};
		}
		
		public static Instruction[] CreateReadInputs()
		{
			return new Instruction[] { CreateReadInputs(InputNumber.Input1Edge),
				CreateReadInputs(InputNumber.Input2Edge) };
		}

		public static Instruction[] CreateWriteOutputs(OutputSettings[] os)
		{
			// Builds one instruction per settings entry, in the same order; an empty array gives
			// an empty result.
			var ins = new Instruction[os.Length];
			
			for (var i = 0; i < ins.Length; i++)
				ins[i] = CreateWriteOutputs(os[i]);
			
			return (ins);
		}
		
		public static Instruction[] CreateWriteInputs(InputSettings[] isettings)
		{
			var ins = new Instruction[isettings.Length];
			
			for (var i = 0; i < ins.Length; i++)
				ins[i] = CreateWriteInputs(isettings[i]);
			
			return (ins);
		}
	}
}
