/*
 * Static helpers that turn measurement settings reported by the device into trend-graph readings,
 * scan-image scale factors, running failure counters, display texts and tolerance windows, plus
 * small event-log, file-name and log-append checks. ScaleUpFactor is shared by the trend and
 * tolerance code and multiplies position and length values. GetScanData stores the learned width
 * and line-scan values in private statics, and its other overload reads them back, so calling the
 * IMemoryPackage overload first sets the reference both use. IsLogViewer chooses whether those
 * learned values are used at all. Flag tests everywhere go through the Contains overloads.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Imaging;
using Talrenix.PcControls;
using Talrenix.Lpa.Controls;
using System.IO.Ports;
using Talrenix.Communications;
using Talrenix.Imaging;
using System.Windows.Forms;
using Talrenix.Utilities;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;

namespace Talrenix.Lpa.Library
{
    public static class LpaOps
    {		
        /// <summary>
        /// Multiplies seal position, wire position, strip length and seal length values before they
        /// are shown or compared; conductor area and seal widths are never multiplied. The default
        /// of 1 leaves values unchanged.
        /// </summary>
        public static int ScaleUpFactor = 1;
		public const string ProgramName = "WireScan.NET";

		private static readonly EventLog _eventlog;
		public const string DBLogFileExtension = ".lpadb";
		public const string DBLogFileFilter = "LPA Database Log|*" + DBLogFileExtension;
		public const string ProfileExtension = ".lxa";
		public const string ProfileFilter = "LPA Analysis Settings|*" + ProfileExtension;
		public const string ConfigFileExtension = ".lxc";
		public const string ConfigFileFilter = "LPA Machine Configuration|*" + ConfigFileExtension;

		/// <summary>
		/// Any exception while checking or registering the event source is swallowed and leaves
		/// _eventlog null, so the type initializer itself does not fail and WriteEventLogEntry
		/// quietly writes nothing. OverwriteAsNeeded lets the log drop its oldest entries when full
		/// instead of refusing new ones.
		/// </summary>
		static LpaOps()
		{
			try
			{
				if (!EventLog.SourceExists(ProgramName))
				{
					EventLog.CreateEventSource(ProgramName, "Application");
				}

				_eventlog = new EventLog();
				_eventlog.Source = ProgramName;
				_eventlog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
			}
			catch
			{
				_eventlog = null;
			}
		}

		public static void WriteEventLogEntry(string message)
		{
			WriteEventLogEntry(message, EventLogEntryType.Information);
		}

		/// <summary>
		/// Does nothing when the static constructor could not set up the log.
		/// </summary>
		public static void WriteEventLogEntry(string message, EventLogEntryType type)
		{
			if (_eventlog != null)
			{
				_eventlog.WriteEntry(message, type);
			}
		}

        #region Fields / Properties / Callbacks

        private static ResourceManager _resources;
        /// <summary>
        /// Can be assigned once only, and a second assignment throws even if it passes the same
        /// value. Assigning null leaves the field null, so a later assignment is still accepted.
        /// </summary>
        public static ResourceManager RM
        {
            set
            {
                if (_resources == null)
                {
                    _resources = value;
                }
                else
                {
                    throw new InvalidOperationException("The resource manager can only be set once.");
                }
            }
            get { return _resources; }
        }

        public static AnalyzeErrorCodeHandler AnalyzeErrorCode;

        public static Form Invoker;

        #endregion

        #region Operations

        #region Trend

        /// <summary>
        /// Builds one reading stamped with the current time, taking its value from the field that
        /// matches the tolerance. Pass is false only when that tolerance's own failure bit is set.
        /// A tolerance with no case here leaves Value1 at 0 and Pass unset. OtherFail comes only
        /// from failOverride, unlike in GetTrendRange.
        /// </summary>
        public static void AddTrendReading(TrendGraph graph, Tolerance trend, MeasurementsSettings r, bool failOverride = false)
        {
            TrendGraphReading reading = new TrendGraphReading();
            reading.TimeStamp = DateTime.Now;

            switch (trend)
            {
                case Tolerance.SealPosition:
                    reading.Value1 = r.SealPositionActual * LpaOps.ScaleUpFactor;
                    reading.Pass = !Contains(MeasurementFail.SealPosition, r.MeasurementFail);
                    break;
                case Tolerance.WirePosition:
                    // In strip-slug mode wire position is plotted relative to the strip:
                    // WirePositionActual 50 with StripLengthPixels 20 and a factor of 1 gives 30.
                    if (r.AnalysisMode == AnalysisMode.StripSlug)
                    {
                        reading.Value1 = r.WirePositionActual * ScaleUpFactor; // magnification factor
                        reading.Value1 -= (r.StripLengthPixels * LpaOps.ScaleUpFactor);
                    }
                    else
                        reading.Value1 = r.WirePositionActual * ScaleUpFactor; // magnification factor

                    reading.Pass = !Contains(MeasurementFail.WirePosition, r.MeasurementFail);
                    break;
                case Tolerance.StripLength:
                    reading.Value1 = r.StripLengthActual * LpaOps.ScaleUpFactor; // magnification factor
                    reading.Pass = !Contains(MeasurementFail.StripLength, r.MeasurementFail);
                    break;
                case Tolerance.ConductorArea:
                    reading.Value1 = r.ConductorAreaActual;
                    reading.Pass = !Contains(MeasurementFail.ConductorArea, r.MeasurementFail);
                    break;
            }
            reading.OtherFail = failOverride;

            graph.AddReading(reading, true);
        }

        /// <summary>
        /// Parses each raw package's measurement bytes, wraps them in a ConvertedPackage and hands
        /// the list to the overload below, which builds the readings.
        /// </summary>
        public static List<TrendGraphReading> GetTrendRange(List<RawPackage> rawRange, Tolerance trend)
        {
            List<ConvertedPackage> converted = new List<ConvertedPackage>();
            for (int i = 0; i < rawRange.Count; ++i)
                converted.Add(new ConvertedPackage(ResponseParser.ParseMeasurements(rawRange[i].Measurements)));
            return GetTrendRange(converted, trend);
        }

        /// <summary>
        /// Produces one reading per package that has non-blank start and width data, timestamped
        /// with the package's own time. Packages without that data give no reading but still update
        /// state. Here OtherFail is raised by any failure, device status or measurement failure.
        /// </summary>
        public static List<TrendGraphReading> GetTrendRange(List<ConvertedPackage> converted, Tolerance trend)
        {
            List<TrendGraphReading> trendrange = new List<TrendGraphReading>();
            MeasurementsSettings settings = null;
            // Holds the previous package's mode flag, which is used to spot the first package
            // after learning ends.
            Modes state = Modes.None;
            TrendGraphReading reading;
            for (int i = 0; i < converted.Count; ++i)
            {
                settings = converted[i].Measurements.Settings;
                if (converted[i].StartData != null && converted[i].WidthData != null
                    && !converted[i].StartData.IsBlank && !converted[i].WidthData.IsBlank)
                {
                    MeasurementFail mf = MeasurementFail.None;
                    int val = 0;
                    switch (trend)
                    {
                        case Tolerance.StripLength:
                            mf = MeasurementFail.StripLength;
                            val = converted[i].Measurements.Settings.StripLengthActual * LpaOps.ScaleUpFactor; // magnification factor;
                            break;

                        case Tolerance.SealPosition:
                            mf = MeasurementFail.SealPosition;
                            val = converted[i].Measurements.Settings.SealPositionActual * LpaOps.ScaleUpFactor; // magnification factor;
                            break;
                        case Tolerance.WirePosition:
                            if (settings.AnalysisMode == AnalysisMode.StripSlug)
                            {
                                val = converted[i].Measurements.Settings.WirePositionActual * LpaOps.ScaleUpFactor; // magnification factor;
                                val -= (converted[i].Measurements.Settings.StripLengthPixels * LpaOps.ScaleUpFactor);
                            }
                            else
                                val = converted[i].Measurements.Settings.WirePositionActual * LpaOps.ScaleUpFactor; // magnification factor;
                            mf = MeasurementFail.WirePosition;
                            break;
                        case Tolerance.ConductorArea:
                            mf = MeasurementFail.ConductorArea;
                            val = converted[i].Measurements.Settings.ConductorAreaActual;
                            break;
                    }
                    reading = new TrendGraphReading();
                    reading.TimeStamp = converted[i].DateTime;
                    reading.Pass = !Contains(mf, converted[i].Measurements.Settings.MeasurementFail);
                    reading.Value1 = val;
                    reading.Value2 = 0;
                    reading.Other = null;
                    reading.OtherFail = converted[i].Measurements.Settings.OtherFail != OtherFail.None
                        || converted[i].Measurements.Settings.DeviceStatus != DeviceStatus.None
                        || converted[i].Measurements.Settings.MeasurementFail != MeasurementFail.None;

                    // Learning then None marks the first package after learning as Learned, but
                    // only if it fully passed. With flags Learning, Learning, None the readings
                    // come out learning, learning, learned. A skipped blank package still updates
                    // state, so it can take up that transition.
                    if (state == Modes.Learning && settings.ModeFlag == Modes.None)
                    {
                        if (settings.MeasurementFail == MeasurementFail.None
                            && settings.DeviceStatus == DeviceStatus.None
                            && settings.OtherFail == OtherFail.None)
                            reading.Learned = true;
                    }
                    else if (settings.ModeFlag == Modes.Learning)
                        reading.Learning = true;

                    trendrange.Add(reading);
                }
                // Updated for every package, including ones skipped above.
                state = settings.ModeFlag;
            }
            return trendrange;
        }

        /// <summary>
        /// True only when the other-failure flags, the device status and the measurement-failure
        /// flags are all None.
        /// </summary>
        public static bool Passed(MeasurementsSettings m)
        {
            return m.OtherFail == OtherFail.None && m.DeviceStatus == DeviceStatus.None && m.MeasurementFail == MeasurementFail.None;
        }

        /// <summary>
        /// Learned reference values, written only by the IMemoryPackage overload of GetScanData. A
        /// direct call to the four-argument overload uses whatever was stored last.
        /// </summary>
        private static int WidthAvgLearned { set; get; }

        private static int LineScansLearned { set; get; }

        /// <summary>
        /// Sums up to the first 30 widths but always divides by 30. Ten widths of 60 give 600 / 30
        /// = 20, not 60. Returns 0 when there is no width data.
        /// </summary>
        public static int GetAvgWidth(ScanData sd)
        {
            int minimumPixelSize = 30;
            int avgWidth = 0;
            if (sd.WidthData != null)
            {
                for (int i = 0; i < minimumPixelSize; ++i)
                {
                    if (i < sd.WidthData.Widths.Length)
                        avgWidth += sd.WidthData.Widths[i];
                }
                avgWidth /= minimumPixelSize;
            }
            return avgWidth;
        }

        /// <summary>
        /// With no measurements the mode falls back to SealStrip and ms stays null, so the overload
        /// below sets only the mode and the data.
        /// </summary>
        public static ScanData GetScanData(IMemoryPackage pkg, int widthAvgLrned, int linesScanLrned)
        {
            WidthAvgLearned = widthAvgLrned;
            LineScansLearned = linesScanLrned;
            MeasurementsSettings ms = null;
            if (pkg.Measurements != null)
                ms = pkg.Measurements.Settings;
            return GetScanData(ms == null ? AnalysisMode.SealStrip : ms.AnalysisMode, ms, pkg.StartData, pkg.WidthData);
        }

        /// <summary>
        /// ScaleImageWidth maps the line-scan count onto 128 image columns, and ScaleWidth also
        /// corrects for how much wider or narrower the current scan is than the learned one. When
        /// ms is null, Pass and both scales keep their initial values.
        /// </summary>
        public static ScanData GetScanData(AnalysisMode mode, MeasurementsSettings ms, WidthDataResponse sdr, WidthDataResponse wdr)
        {
            ScanData pkg = new ScanData();
            pkg.AnalysisMode = mode;
            pkg.WidthData = wdr;
            pkg.StartData = sdr;
            int avg_px_wid = GetAvgWidth(pkg);

            if (ms != null)
            {
                pkg.Measurements = ms;
                if (IsLogViewer == false)
                {
                    // Learned line scans win over the measured count. For example,
                    // LineScansLearned 64 gives 128 / 64 = 2. If ms.LineScans is 0 but a learned
                    // count exists, neither branch runs and ScaleImageWidth keeps its initial
                    // value.
                    if (ms.LineScans == 0 && LineScansLearned == 0)
                        pkg.ScaleImageWidth = 0;
                    else if (ms.LineScans > 0)
                        pkg.ScaleImageWidth = (LineScansLearned > 0 ? 128f / LineScansLearned : 128f / ms.LineScans);
                    // With ScaleImageWidth 2, a learned average width of 40 and a current average
                    // of 20, ScaleWidth is 2 × 40 / 20 = 4. If either average is 0, it equals
                    // ScaleImageWidth.
                    pkg.ScaleWidth = (avg_px_wid > 0 && WidthAvgLearned > 0 ? (float)pkg.ScaleImageWidth * ((float)WidthAvgLearned / avg_px_wid) : pkg.ScaleImageWidth);
                }
                else
                {
                    // The log viewer ignores the learned values and scales only by the recorded
                    // line-scan count.
                    if (ms.LineScans == 0)
                        pkg.ScaleImageWidth = 0;
                    else
                        pkg.ScaleImageWidth = 128f / ms.LineScans;
                    pkg.ScaleWidth = pkg.ScaleImageWidth;
                }
                   
                pkg.Pass = Passed(ms);
            }
            return pkg;
        }

        public static bool IsLogViewer { set; get; }

        #endregion

        #region Counters

        /// <summary>
        /// True when every bit of value is also set in instance, because the AND can equal value
        /// only then. A None value is contained in anything.
        /// </summary>
        public static bool Contains(DeviceStatus value, DeviceStatus instance)
        {
            return (value & instance) >= value;
        }
        public static bool Contains(MeasurementFail value, MeasurementFail instance)
        {
            return (value & instance) >= value;
        }
        public static bool Contains(OtherFail value, OtherFail instance)
        {
            return (value & instance) >= value;
        }

        /// <summary>
        /// Adds one to each counter whose category failed in this measurement, so one measurement
        /// can raise several counters. Exactly one of TotalPass or TotalFail goes up on each call.
        /// </summary>
        internal static void Increment(ILpaCounters counters, MeasurementsSettings ms)
        {
            MeasurementFail mf = ms.MeasurementFail;
            OtherFail other = ms.OtherFail;
            DeviceStatus status = ms.DeviceStatus;

            bool overlength, analyzeerror, sealposition, sealpresence, sealorient;

            overlength = Contains(OtherFail.OverLength, other);
            analyzeerror = Contains(OtherFail.Error, other);
            var opticsfailed = Contains(DeviceStatus.OpticsFailed, status);
            sealorient = Contains(OtherFail.SealOrientation, other);
            sealpresence = Contains(OtherFail.SealPresence, other);
            sealposition = Contains(MeasurementFail.SealPosition, mf);
            if (overlength)
                ++counters.Presentation;
            if (analyzeerror)
                ++counters.AnalysisError;
            // Seal orientation and seal presence share one counter, and it counts once even if
            // both failed.
            if (sealorient || sealpresence)
                ++counters.SealPresenceOrientation;
            if (sealposition)
                ++counters.SealPosition;
            if (Contains(MeasurementFail.StripLength, mf))
                ++counters.StripLength;
            if (Contains(MeasurementFail.WirePosition, mf))
                ++counters.WirePosition;
            if (Contains(MeasurementFail.ConductorArea, mf))
                ++counters.ConductorArea;
            // Seal length, front width and back width failures together count once as a seal
            // mismatch.
            if (Contains(MeasurementFail.SealLength, mf) || Contains(MeasurementFail.SealWidthFront, mf) || Contains(MeasurementFail.SealWidthBack, mf))
                ++counters.SealMismatch;

            if (Passed(ms))
                ++counters.TotalPass;
            else
                ++counters.TotalFail;
        }

        /// <summary>
        /// Builds cumulative totals, one entry per logged package. Each entry is seeded from the
        /// previous one through Set, so entry i holds the totals up to package i. Packages with
        /// blank or missing scan data repeat the previous totals. An empty list returns null, not
        /// an empty array.
        /// </summary>
        public static LpaCounters[] GenerateLoggedCounters(List<ConvertedPackage> logConverted)
        {	
			if (logConverted.Count == 0)
				return null;
			
            LpaCounters[] counters = new LpaCounters[logConverted.Count];
            ConvertedPackage pkg;
            for (int i = 0; i < logConverted.Count; ++i)
            {
                pkg = logConverted[i];
                counters[i] = new LpaCounters();
                int prev = i - 1;
                // The first entry is seeded from itself, which is still freshly constructed.
                if (prev < 0) prev = 0;
                counters[i].Set(counters[prev]);
                if (pkg.StartData != null && pkg.WidthData != null
                    && !pkg.StartData.IsBlank && !pkg.WidthData.IsBlank)
                {
                    Increment(counters[i], pkg.Measurements.Settings);
                }
            }
            return counters;
        }
        #endregion

        #region Texts

        /// <summary>
        /// Names of the properties declared on Response itself, built once on first use. Every name
        /// except Comment is skipped by GetDictionary.
        /// </summary>
        private static List<string> _ignoreNames;

        /// <summary>
        /// Flattens the public instance properties of the response's Settings object into
        /// name-to-text pairs using ToString. Modified is left out, and so is any setting whose
        /// value is null or whose getter throws. Only a property named Settings is expanded; any
        /// other name that passes the ignore list adds nothing.
        /// </summary>
        public static Dictionary<string, string> GetDictionary(Response r)
        {
            if (_ignoreNames == null)
            {
                PropertyInfo[] infos = typeof(Response).GetProperties();
                _ignoreNames = new List<string>();
                foreach (PropertyInfo info in infos)
                    _ignoreNames.Add(info.Name);
                _ignoreNames.Remove("Comment");
            }
            Dictionary<string, string> texts = new Dictionary<string, string>();

            var items = r.GetType().GetProperties();

            foreach (PropertyInfo info in items)
            {
                if (_ignoreNames.Contains(info.Name))
                    continue;

                switch (info.Name)
                {
                    case "Settings":
                        var settings = info.PropertyType.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                        foreach (var setting in settings)
                        {
                            if (setting.Name == "Modified")
                                continue;
                            object set;
                            if ((set = GetValue(info, r)) == null)
                                continue;
                            object val;
                            if ((val = GetValue(setting, set)) == null)
                                continue;
                            texts[setting.Name] = val.ToString();
                        }
                        break;
                }
            }
            return texts;
        }

        /// <summary>
        /// Returns null both for a null value and for any exception from the getter, including
        /// indexed properties that need arguments, so callers cannot tell the two apart.
        /// </summary>
        private static object GetValue(PropertyInfo pi, object instance)
        {
            try
            {
                return pi.GetValue(instance, null);
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Gives 3 failures out of 40 as "7.5 %", formatted with the current culture's decimal
        /// separator. A total of zero or less gives "0 %" with no decimal place.
        /// </summary>
        public static string CalculateScrap(int fails, int total)
        {
            if (total <= 0)
                return "0 %";
            return Math.Round((((double)fails / (double)total) * 100), 1).ToString("0.0") + " %";
        }

        /// <summary>
        /// Returns the measured value and the acceptance window for one tolerance; all three
        /// outputs stay 0 for WireAngle and for any unlisted tolerance. For positions and lengths
        /// the target is scaled but the lower and upper offsets are not. SealPositionTarget 100
        /// with factor 1, Lower 5 and Upper 8 gives 95 to 108.
        /// </summary>
        public static void GetActualValue(Tolerance t, MeasurementsSettings ms, out int actual, out int lower, out int upper)
        {
            actual = 0;
            lower = 0;
            upper = 0;
            int target;
            decimal w;
            switch (t)
            {
                case Tolerance.SealPosition:
                    actual = ms.SealPositionActual * ScaleUpFactor; // magnification factor;
                    target = ms.SealPositionTarget * ScaleUpFactor;
                    lower = target - ms.SealPositionLower;
                    upper = target + ms.SealPositionUpper;
                    break;
                case Tolerance.WirePosition:
                    if (ms.AnalysisMode == AnalysisMode.StripSlug)
                    {
                        actual = ms.WirePositionActual * ScaleUpFactor; // magnification factor;
                        actual = (actual - (ms.StripLengthPixels * ScaleUpFactor));
                    }
                    else
                        actual = ms.WirePositionActual * ScaleUpFactor; // magnification factor
                    target = ms.WirePositionTarget * ScaleUpFactor;
                    lower = target - ms.WirePositionLower;
                    upper = target + ms.WirePositionUpper;
                    break;
                case Tolerance.StripLength:
                    actual = ms.StripLengthActual * ScaleUpFactor; // magnification factor;
                    target = ms.StripLengthTarget * ScaleUpFactor;
                    lower = target - ms.StripLengthLower;
                    upper = target + ms.StripLengthUpper;
                    break;
                case Tolerance.ConductorArea:
                    actual = ms.ConductorAreaActual;
                    target = ms.ConductorAreaTarget;
                    // Conductor area limits are absolute values, not offsets from the target.
                    lower = ms.ConductorAreaLower;
                    upper = ms.ConductorAreaUpper;
                    break;
                case Tolerance.SealLength:
                    actual = ms.SealLengthActual * ScaleUpFactor; // magnification factor;
                    // The seal-length target is scaled like the actual value.
                    target = ms.SealLengthTarget * ScaleUpFactor;
                    lower = target - ms.SealLengthLower;
                    upper = target + ms.SealLengthUpper;
                    break;
                case Tolerance.SealWdthBack:
                    actual = ms.SealBackWidthActual;
                    target = ms.SealBackWidthTarget;
                    // Seal width windows are symmetric, using SealWidthLower as a percentage of
                    // the target for both sides. A target of 50 at 5 % gives 2.5, which rounds
                    // away from zero to 3, so the window is 47 to 53.
                    w = Math.Round((decimal)target * ms.SealWidthLower / 100, 0, MidpointRounding.AwayFromZero);
                    lower = target - (int)w;
                    upper = target + (int)w;
                    break;
                case Tolerance.SealWdthFrnt:
                    actual = ms.SealFrontWidthActual;
                    target = ms.SealFrontWidthTarget;
                    w = Math.Round((decimal)target * ms.SealWidthLower / 100, 0, MidpointRounding.AwayFromZero);
                    lower = target - (int)w;
                    upper = target + (int)w;
                    break;
                case Tolerance.WireAngle:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Reports no error for any profile, without reading it.
        /// </summary>
        public static ProfileError ValidProfile(ILpaProfile profile)
        {
            return ProfileError.None;
        }

        #region Plot Data

        public static bool IsCountersIncluded(MeasurementsSettings ms)
        {
            return true;
        }

        /// <summary>
        /// Prefers the counters carried in the latest peeked measurements and falls back to the
        /// set's own counters until measurements have arrived.
        /// </summary>
        public static ILpaCounters GetCounters(LpaSet set)
        {
            if (set.MemoryPeek.Measurements != null)
                return set.MemoryPeek.Measurements.Settings.Counters;
            return set.Counters;
        }
        
        #endregion
		
		#region Help
		
		/// <summary>
		/// Maps three process errors one-to-one; every other value is reported as NoResponse.
		/// </summary>
		public static ErrorCode Convert(ProcessError pe)
		{
			switch (pe)
			{
				case ProcessError.None:
					return ErrorCode.None;
					
				case ProcessError.Disconnected:
					return ErrorCode.Disconnected;
					
				case ProcessError.Ignore:
					return ErrorCode.Ignore;

				default:
					return ErrorCode.NoResponse;
			}
		}
		
		#endregion
		
		#region Filesystem
		
		/// <summary>
		/// Splits on backslashes only. A path that uses forward slashes, or has no separator, is
		/// returned whole.
		/// </summary>
		public static string GetFilename(string fullpath)
		{
			string[] parts = fullpath.Split(new char[] {'\\'});
			
			return parts[parts.Length - 1];
		}

        #endregion

        #region Log Files

        /// <summary>
        /// Reads the stored measurement responses from the log file. Appending is allowed only when
        /// the first response's version matches set 0, and also set 1 when the log holds a second
        /// response. Any exception, such as an unreadable file or a model without peeked
        /// measurements, gives false.
        /// </summary>
        public static bool CanAppend(LpaModel model, string path)
        {	
			try
			{
				GlobalSettingsResponse gsr;
				MeasurementsResponse msr1, msr2;
				LpaDbLogReader.GetResponses(path, out gsr, out msr1, out msr2);
				if (msr1.Settings.Version != model.Sets[0].MemoryPeek.Measurements.Settings.Version)
				{
					return false;
				}
				if (msr2 != null && msr2.Settings.Version != model.Sets[1].MemoryPeek.Measurements.Settings.Version)
				{
					return false;
				}
                return true;
			}
			catch
			{
				return false;
			}
		}

        #endregion
        #endregion
    }
}
