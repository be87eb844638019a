/*
 * Turns raw device replies into typed response objects. Most Parse methods come in pairs. The
 * Instruction overload pulls the reply out, taking binary replies from Tag as a BinaryResponse and
 * text replies from ResponseToString. The raw overload constructs the type inside a catch-all, so
 * any parse failure gives null instead of an exception. AutoParse reads the two command characters
 * after the first one and dispatches to the matching raw overload. A numeric command with no match
 * becomes a GenericResponse, and anything else returns null, so callers must null-check every
 * result.
 */
using System;
using System.Text;
using Talrenix.Communications;

namespace Talrenix.Lpa.Protocol
{
    // Methods to parse response data into the proper object
    public static class ResponseParser
    {
        public static WidthDataResponse ParseWidthData(Instruction ins)
        {
            // When Tag is not a BinaryResponse, null is passed on. The WidthDataResponse
            // constructor then throws while reading widths, and the catch below returns null.
            return ParseWidthData((ins.Tag as BinaryResponse)?.ToBytes());
        }

        public static WidthDataResponse ParseWidthData(byte[] response)
        {
            try
            {
                // The catch-all also covers short buffers: WidthDataResponse reads 3 + 2 × 1024 =
                // 2051 bytes, so fewer throws and gives null.
                return new WidthDataResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static WidthDataResponse ParseStartData(Instruction ins)
        {
            // Start data is decoded as a WidthDataResponse, just like width data. This overload
            // goes through ParseWidthData, which behaves the same as the byte[] overload below.
            return ParseWidthData((ins.Tag as BinaryResponse)?.ToBytes());
        }

        public static WidthDataResponse ParseStartData(byte[] response)
        {
            try
            {
                return new WidthDataResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static AdvancedCmdResponse ParseAdvancedEngSettings(Instruction ins)
        {
            // Text replies are taken from the Instruction as a string and parsed from that.
            return ParseAdvancedEngSettings(ins.ResponseToString());
        }

        public static AdvancedCmdResponse ParseAdvancedEngSettings(string response)
        {
            try
            {
                // The AdvancedCmdResponse constructor only splits the frame, so any frame of at
                // least five characters succeeds here.
                return new AdvancedCmdResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static IdRequestResponse ParseIdRequest(Instruction ins)
        {
            return ParseIdRequest(ins.ResponseToString());
        }

        public static IdRequestResponse ParseIdRequest(string response)
        {
            try
            {
                // Whether a reply goes here or to ParseVerRequest is decided by AutoParse from the
                // first payload character.
                return new IdRequestResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static VersionRequestResponse ParseVerRequest(Instruction ins)
        {
            return ParseVerRequest(ins.ResponseToString());
        }

        public static VersionRequestResponse ParseVerRequest(string response)
        {
            try
            {
                // The constructor throws only if the frame is shorter than five characters or the
                // payload is empty. A non-digit first character gives an empty VersionInfo instead
                // of null.
                return new VersionRequestResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static LearnSettingsDataResponse ParseLearnSettingsData(Instruction ins)
        {
            return ParseLearnSettingsData(ins.ResponseToString());
        }

        public static LearnSettingsDataResponse ParseLearnSettingsData(string response)
        {
            try
            {
                // Construction only splits the frame and pads the payload, so bad hex in the
                // target fields is not caught here. It throws later, when a property is read.
                return new LearnSettingsDataResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static MeasurementsResponse ParseMeasurements(Instruction ins)
        {
            return ParseMeasurements(ins.ResponseToString());
        }

        public static MeasurementsResponse ParseMeasurements(string response)
        {
            try
            {
                // Any exception from splitting the frame or building the measurement settings is
                // caught, so the caller gets null.
                return new MeasurementsResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static SystemMessageResponse ParseSystemMessage(Instruction ins)
        {
            return ParseSystemMessage(ins.ResponseToString());
        }

        public static SystemMessageResponse ParseSystemMessage(string response)
        {
            try
            {
                // Needs at least five payload characters with valid hex at positions 1 to 4;
                // otherwise the result is null.
                return new SystemMessageResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static GlobalSettingsResponse ParseGlobalSettings(Instruction ins)
        {
            return ParseGlobalSettings(ins.ResponseToString());
        }

        public static GlobalSettingsResponse ParseGlobalSettings(string response)
        {
            try
            {
                return new GlobalSettingsResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static OutputsResponse ParseOutputs(Instruction ins)
        {
            return ParseOutputs(ins.ResponseToString());
        }

        public static OutputsResponse ParseOutputs(string response)
        {
            try
            {
                // Any exception from splitting the frame or building the output settings is
                // caught, so the caller gets null.
                return new OutputsResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static InputsResponse ParseInputs(Instruction ins)
        {
            return ParseInputs(ins.ResponseToString());
        }

        public static InputsResponse ParseInputs(string response)
        {
            try
            {
                // Any exception from splitting the frame or building the input settings is caught,
                // so the caller gets null.
                return new InputsResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static RealtimePointResponse ParseRealtimePoint(Instruction ins)
        {
            return ParseRealtimePoint(ins.ResponseToString());
        }

        public static RealtimePointResponse ParseRealtimePoint(string response)
        {
            try
            {
                // Needs at least two hex payload characters; otherwise the result is null.
                return new RealtimePointResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static RealtimeSamplesResponse ParseRealtimeSamples(Instruction ins)
        {
            return ParseRealtimeSamples(ins.ResponseToString());
        }

        public static RealtimeSamplesResponse ParseRealtimeSamples(string response)
        {
            try
            {
                // Returns null when the payload is shorter than the 20-character header plus two
                // characters per counted sample.
                return new RealtimeSamplesResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static RealtimePlotResponse ParseRealtimePlot(Instruction ins)
        {
            return ParseRealtimePlot(ins.ResponseToString());
        }

        public static RealtimePlotResponse ParseRealtimePlot(string response)
        {
            try
            {
                // Returns null when the row index is not hex or any run holds non-hex characters.
                // A partial run at the end is dropped rather than rejected.
                return new RealtimePlotResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static ValidationModeResponse ParseValidationMode(Instruction ins)
        {
            return ParseValidationMode(ins.ResponseToString());
        }

        public static ValidationModeResponse ParseValidationMode(string response)
        {
            try
            {
                // The constructor stores the payload without parsing it, so bad channel or mode
                // text throws only when those properties are read.
                return new ValidationModeResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static ScopeDataResponse ParseScopeBinData(Instruction ins)
        {
            // Scope traces are binary, so the bytes come from the BinaryResponse in Tag rather
            // than from a decoded string.
            return ParseScopeBinData((ins.Tag as BinaryResponse)?.ToBytes());
        }

        public static ScopeDataResponse ParseScopeBinData(byte[] response)
        {
            try
            {
                // Replies shorter than six bytes make the copy length negative, so the constructor
                // throws and this returns null.
                return new ScopeDataResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static ScopeModeResponse ParseScopeMode(Instruction ins)
        {
            return ParseScopeMode(ins.ResponseToString());
        }

        public static ScopeModeResponse ParseScopeMode(string response)
        {
            try
            {
                // An empty payload or non-hex digits after 'R' or 'S' give null.
                return new ScopeModeResponse(response);
            }
            catch
            {
                return null;
            }
        }

        public static IResponse AutoParse(Instruction ins)
        {
            // Bytes from a BinaryResponse in Tag take priority; a text Response in Tag is used
            // otherwise. When Tag is neither, null is passed on.
            return AutoParse((ins.Tag as BinaryResponse)?.ToBytes() ?? (ins.Tag as Response)?.ToBytes());
        }

        public static IResponse AutoParse(byte[] response)
        {
            try
            {
                string ascii = CommOps.GetString(response);
                // cmd is the two characters after the first one, and subcmd is the first payload
                // character. A reply shorter than four characters throws here and gives null.
                string cmd = ascii.Substring(1, 2);
                string subcmd = ascii.Substring(3, 1);
                switch (cmd)
                {
                    case "RL": // Learn Settings
                        return ParseLearnSettingsData(ascii);
                    case "RD": // Data Measurements
                        return ParseMeasurements(ascii);
                    case "GN": // Global Settings
                        return ParseGlobalSettings(ascii);
                    case "LS": // Advanced Parameters
                        return ParseAdvancedEngSettings(ascii);
                    case "SC": // Scope Data
                        // A 'D' as the first payload character marks binary scope data, which is
                        // parsed from the original bytes rather than the decoded string. Any other
                        // character goes to the text scope-mode parser.
                        if (subcmd == "D") // Binary Data
                            return ParseScopeBinData(response);
                        else // Mode
                            return ParseScopeMode(ascii);
                    case "CV": // Width Data
                        // Width data is binary too, so it is passed on as the original bytes.
                        return ParseWidthData(response);
                    case "CS": // Start Data
                        return ParseStartData(response);
                    case "CO": // Outputs
                        return ParseOutputs(ascii);
                    case "SM": // Readback Messages
                        return ParseSystemMessage(ascii);
                    case "RP": // Realtime Point
                        return ParseRealtimePoint(ascii);
                    case "RS": // Realtime Samples
                        return ParseRealtimeSamples(ascii);
                    case "RM": // Realtime Plot
                        return ParseRealtimePlot(ascii);
                    case "CI": // Inputs
                        return ParseInputs(ascii);
                    case "VM": // Validation Mode
                        return ParseValidationMode(ascii);
                    case "WS": // Scan
                        // A scan acknowledgement carries nothing to decode, so only the frame is
                        // split.
                        return new EmptyResponse(ascii);
                    case "ID": // Product Id / Firmware Ver
                        int n;
                        // A decimal digit as the first payload character picks the version reply;
                        // anything else is an ID reply. For example, a payload starting "1" goes
                        // to ParseVerRequest.
                        if (int.TryParse(ascii[3].ToString(), out n))
                            return ParseVerRequest(ascii);
                        else
                            return ParseIdRequest(ascii);
                }

                try
                {
                    int n = 0;
                    // The check is decimal, so the command "12" gives a GenericResponse while "1A"
                    // falls through to null.
                    if (int.TryParse(cmd, out n))
                        return new GenericResponse(ascii);
                }
                catch (FormatException ex)
                {
                }

                // A non-numeric command that matches no case ends here.
                return null;
            }
            catch
            {
                return null;
            }
        }
    }
}
