/*
 * Text replies whose payload is a settings block. Each constructor lets Response split the frame,
 * then passes its own builder to a settings wrapper. For LearnSettingsData the wrapper keeps that
 * same builder, so edits through its properties change this response's MessageData and ToString,
 * and FixChecksum can then update the frame.
 */
namespace Talrenix.Lpa.Protocol
{
    public class LearnSettingsDataResponse : Response, IResponse
    {
        private LearnSettingsData _settings;

        public LearnSettingsDataResponse(string response)
            : base(response)
        {
            // LearnSettingsData pads this builder to 1058 characters, so the response's payload
            // and ToString include that padding too.
            _settings = new LearnSettingsData(builder);
        }

        public LearnSettingsData Settings
        {
            get { return _settings; }
            // The setter only swaps the field. builder is untouched, so MessageData and ToString
            // still reflect the old buffer.
            set { _settings = value; }
        }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }
    }

    public class MeasurementsResponse : Response, IResponse
    {
        private MeasurementsSettings _settings;

        public MeasurementsResponse(string response)
            : base(response)
        {
            _settings = new MeasurementsSettings(builder);
        }

        public MeasurementsSettings Settings
        {
            get { return _settings; }
            // Replacing the settings object here does not change builder either, so the frame text
            // stays as it was.
            set { _settings = value; }
        }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }
    }

    public class OutputsResponse : Response, IResponse
    {
        private OutputSettings _settings;

        public OutputsResponse(string response)
            : base(response)
        {
            // The builder is handed to the output wrapper; any exception it throws leads
            // ResponseParser to return null.
            _settings = new OutputSettings(builder);
        }

        /// <summary>
        /// Read-only, unlike the learn and measurement responses, so the wrapper cannot be
        /// replaced.
        /// </summary>
        public OutputSettings Settings { get { return _settings; } }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }
    }

    public class InputsResponse : Response, IResponse
    {
        private InputSettings _settings;

        public InputsResponse(string response)
            : base(response)
        {
            // The builder is handed to the input wrapper; any exception it throws leads
            // ResponseParser to return null.
            _settings = new InputSettings(builder);
        }

        public InputSettings Settings { get { return _settings; } }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }
    }

    public class GlobalSettingsResponse : Response, IResponse
    {
        private GlobalSettings _settings;

        public GlobalSettingsResponse(string response)
            : base(response)
        {
            // The builder is handed to the global settings wrapper; any exception it throws leads
            // ResponseParser to return null.
            _settings = new GlobalSettings(builder);
        }

        public GlobalSettings Settings { get { return _settings; } }

        public string VersionInfo { get; }

        public byte[] ChksmCRC { get; }
    }
}
