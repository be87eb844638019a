using Talrenix.Communications;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DragEventArgs = Talrenix.Imaging.DragEventArgs;

namespace Talrenix.Lpa.Library
{
	/// <summary>
	/// Wrapper for a LPA set.
	/// </summary>
	public class LpaSet : ITranslatable, IDisposable
	{
		#region Variables
		public const int TrendCount = 4;
		/// <summary>
		/// For LPA strip slug
		/// </summary>
		public const int TrendCountSlug = TrendCount + 1; // Includes slug gap

		private LpaModel.CallbackWorkerHandler _callbackMeasurements;
		internal MeasurementsSettings _nextQueue;

		private LpaModel.CallbackWorkerHandler _callbackLearnSettings;
		internal LearnSettingsData _nextQueueSoAD;

		internal List<LpaSetMemory> _memory = new List<LpaSetMemory>();
		private List<LpaDbRow> _logmemory = new List<LpaDbRow>();

		private Action<ScanData> _drawImageWorker;
		private Action<ScanData, bool> _handleNextWorker;
		private Action<MeasurementsSettings> _trendAppendWorker;
		private Action<MeasurementsSettings> _trendSetWorker;

		internal LpaModel _model; // Used to get the connection associated with the wire if the wire isn't disconnected
		private LpaSetState _state = new LpaSetState();
		private LpaDbRow _previousLogRow;
		private bool _ignoreIncrement;
		private bool _ignoreSync;
		
		private LpaSetMemory _memPeek = new LpaSetMemory();

		private string _profileName;
		private int _number;
		private int _lastTotal = -1;
		private ScanImage _scanImage;
		private IList<TrendGraph> _trends;
		private ReadOnlyCollection<TrendGraph> _trendReadonly;


		private AnalysisMode _mode;

		/// <summary>
		/// Counters gathered from the logs.
		/// </summary>
		private LpaCounters[] _loggedCounters;
		private LpaCounters _counters = new LpaCounters();
		private List<ConvertedPackage> _logConverted = new List<ConvertedPackage>();
		private ReadOnlyCollection<ConvertedPackage> _logConvertedReadonly;

		private ImageSyncer _sync;

		private int _imageResolution;
		private bool _isNewData;
		private Modes _previousFlag;
		private int _lastTestCount;
		private int _totalFail=0;
		private static FormFailMsgbox _failMsgBox;

		#endregion
		#region Methods
		// Public interface
		/// <summary>
		/// Gets a copy of the measurements that are queued to write to the set.
		/// </summary>
		/// <returns>May be null if queue was never setup.</returns>
		public MeasurementsSettings GetMeasurementsQueue()
		{
			if (_nextQueue != null)
				return _nextQueue.Duplicate();
			else
				return null;
		}

		bool _tempIgnore { get; set; }

		/// <summary>
		/// This is used to ignore a specific read request for newer date. It automatically clears after each get.
		/// </summary>
		public bool TempIgnore
		{
			get
			{
				// The getter resets the flag, so each set value is seen by only one read.
				var b = _tempIgnore;
				_tempIgnore = false;
				return b;
			}
			set
			{
				_tempIgnore = value;
			}
		}

		/// <summary>
		/// Gets whether or not the LPA model is connected to a port.
		/// </summary>
		public bool Connected
		{
			get
			{
				return ((_model != null) && (_model.Connected));
			}
		}

		/// <summary>
		/// Implement this event if an event happens when a new part number is to be logged.
		/// </summary>
		public event EventHandler ClearPartNumber;

		/// <summary>
		/// Implement this if an event happens when a new write of new data has been committed.
		/// </summary>
		public event EventHandler MeasurementsWritten;

		/// <summary>
		/// Occurs when an object has been parsed for this set.
		/// </summary>
		public event TypedEventHandler<object> ObjectParsed;

		/// <summary>
		/// Occurs when the cycle count jumps.
		/// </summary>
		public static event EventHandler CycleCountJumped;

		/// <summary>
		/// Gets or adds the handlers attached to the measurements written event.
		/// </summary>
		internal Delegate[] MeasurementsWrittenInvocationList
		{
			get
			{
				if (MeasurementsWritten != null)
					return MeasurementsWritten.GetInvocationList();
				else
					return null;
			}
			set
			{
				// Handlers are added on top of the existing ones; a null value throws.
				foreach (EventHandler d in value)
					MeasurementsWritten += d;
			}
		}

		/// <summary>
		/// Clears all measurement written events. Useful before reassigning a 
		/// measurement written event.
		/// </summary>
		public void ClearMeasurementsWrittenEvents()
		{
			MeasurementsWritten = null;
		}

		/// <summary>
		/// Implement this event if an event happens when analysis mode has changed.
		/// </summary>
		public event EventHandler AnalysisChanged;

		/// <summary>
		/// Implement this if an event happens when all info has been received (including acknowledgements).
		/// </summary>
		public event EventHandler<ParsedEventArgs> DoneParsing;

		/// <summary>
		/// Handles a log value changed event.
		/// </summary>
		public event EventHandler<LogValueChangedEventArgs> LogValueChanged;

		/// <summary>
		/// For use with strip slug and width splay only. Tells whether or not the bad pixels should be shown.
		/// </summary>
		public bool ShowBadPixels { get; set; }

		/// <summary>
		/// Occurs when LPA has completed the learning process and sealInRange equals 1 (same as DoneParsing when modeFlag == 0).
		/// </summary>
		public event EventHandler Learned;

		/// <summary>
		/// Occurs when LPA is in learn mode (same as DoneParsing when modeFlag == 1).
		/// </summary>
		public event EventHandler Learning;

		/// <summary>
		/// Gets or sets the learn data settings response.
		/// </summary>
		public LearnSettingsDataResponse LearnDataResponse { get; set; }

		/// <summary>
		/// Gets or sets the learn settings to use when we are in learningmode.
		/// </summary>
		public LearnSettingsData LearnDataSettings { get; set; }

		/// <summary>
		/// Operating parameters and state of the LPA set.
		/// </summary>
		public LpaSetState State
		{
			get
			{
				return _state;
			}
		}

		/// <summary>
		/// Gets a collection of trend graphs associated w/ the LPA image.
		/// </summary>
		public ReadOnlyCollection<TrendGraph> Trends
		{
			get
			{
				return _trendReadonly;
			}
		}

		/// <summary>
		/// Gets the scan image.
		/// </summary>
		public ScanImage ScanImage
		{
			get
			{
				return _scanImage;
			}
		}

		/// <summary>
		/// Gets the collection of logged converted packages.
		/// </summary>
		public ReadOnlyCollection<ConvertedPackage> LoggedEntries
		{
			get
			{
				return _logConvertedReadonly;
			}
		}
		/// <summary>
		/// Gets the LPA set memory.
		/// </summary>
		public LpaSetMemory MemoryPeek
		{
			get
			{
				return _memPeek;
			}
		}

		/// <summary>
		/// Gets or sets the analysis mode of the LPA set. LPA analysis mode selects the analysis type (seal-strip, seal-gap, strip slug, etc) 
		/// in the firmware. 
		/// </summary>
		public AnalysisMode AnalysisMode
		{
			get
			{
				return _mode;
			}
			set
			{
				if (_mode != value)
				{
					_mode = value;
					if (AnalysisChanged != null)
						AnalysisChanged(this, null);
				}
			}
		}

			/// <summary>
		/// Gets or sets whether the analysis mode has changed or not. This is useful to tell  if there are any changes that need to be refreshed
		/// on a form.
		/// </summary>
		public bool AnalysisModeChanged { get; set; }

		/// <summary>
		/// Gets or sets whether this LPA set is disabled or enabled.
		/// </summary>
		public bool Disabled { get; set; }

		/// <summary>
		/// Gets or sets whether or not analysis setting has been successfully applied
		/// to the LPA.
		/// </summary>
		public bool AnalysisSettingApplied { get; set; }

		/// <summary>
		/// Gets or sets whether or there are any settings changes pending to be applied
		/// to the set.
		/// </summary>
		public bool SettingChangesPending { get; set; }

		/// <summary>
		/// Counters that were gathered from the message logs.
		/// </summary>
		public LpaCounters[] LoggedCounters
		{
			get
			{
				return _loggedCounters;
			}
		}

		/// <summary>
		/// Gets the counters associated with the LPA set.
		/// A memory peek must be initiated. See MemoryPeek property.
		/// </summary>
		public LpaCounters Counters
		{
			get
			{
				return _counters;
			}
		}

		/// <summary>
		/// Gets whether settings are changed on another dialog such as the learn or 
		/// settings dialogs.
		/// </summary>
		public bool IgnoreSync
		{
			get
			{
				return _ignoreSync;
			}
			set
			{
				_ignoreSync = value;
			}
		}

		/// <summary>
		/// Gets the analysis mode sync for the trend graphs and scan image.
		/// </summary>
		public ImageSyncer Syncer
		{
			get
			{
				return _sync;
			}
		}

		/// <summary>
		/// Gets the LPA wire number.
		/// </summary>
		public int WireNumber
		{
			get
			{
				return _number;
			}
		}

		/// <summary>
		/// Gets the LPA model. Could be null if this LPA set is disabled.
		/// </summary>
		public LpaModel LpaModel
		{
			get
			{
				return _model;
			}
		}

		/// <summary>
		/// Gets or sets the profile name.
		/// </summary>
		public string ProfileName
		{
			get
			{
				return _profileName;
			}
			set
			{
				_profileName = value;
			}
		}

		/// <summary>
		/// Gets the previous log entry. The value may be null if no logging was enabled.
		/// </summary>
		public LpaDbRow PreviousLogEntry
		{
			get
			{
				return _previousLogRow;
			}
		}


		/// <summary>
		/// Saves the average width when the learning phase has been successfully completed.
		/// </summary>
		public int WidthAvgLearned { get; set; }

		/// <summary>
		/// Saves the number of line scans when the learning phase has been successfully completed.
		/// </summary>
		public int LineScansLearned { get; set; }

		/// <summary>
		/// Gets or sets the LPA image resolution. Typically is 512.
		/// </summary>
		public int ImageResolution
		{
			get
			{
				// A resolution of zero or less falls back to the default of a new
				// WidthDataResponse.
				if (_imageResolution <= 0)
				{
					WidthDataResponse res = new WidthDataResponse();

					return res.ImageRes;
				}
				else
					return _imageResolution;
			}
			set
			{
				_imageResolution = value;
			}
		}

		/// <summary>
		/// Specifies the colors used for the graphs.
		/// </summary>
		public PartColors ColoredParts { get; set; }

		/// <summary>
		/// Specifies the constant multiplier for the scaling unit to conductor position.
		/// </summary>
		public float Scaler
		{
			get
			{
				float scaler = 0.028f;

				return scaler;
			}
		}

		/// <summary>
		/// Handles the poll status changed event. This is useful to add a decorator that tells the
		/// user that the communications not properly working.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="status">The status of the poll status.</param>
		internal void OnStatusPollChanged(object sender, PollStatus status)
		{
			if (_scanImage == null)
				return;

			// This re-posts to the UI thread. Only one poll-status decorator is ever attached at a
			// time.
			if (_scanImage.InvokeRequired)
				_scanImage.BeginInvoke(new TypedEventHandler<PollStatus>(OnStatusPollChanged), new object[] { sender, status });
			else
			{
				_scanImage.CommDecorators -= ScanImageDecorators.DrawPollStatusConnectFail;
				_scanImage.CommDecorators -= ScanImageDecorators.DrawPollStatusOffline;
				_scanImage.CommDecorators -= ScanImageDecorators.DrawPollStatusPollFail;

				switch (status)
				{
					case PollStatus.ConnectDisabled:
						_scanImage.CommDecorators += ScanImageDecorators.DrawPollStatusConnectFail;
						break;

					case PollStatus.Offline:
						_scanImage.CommDecorators += ScanImageDecorators.DrawPollStatusOffline;
						break;

					case PollStatus.PollFail:
						_scanImage.CommDecorators += ScanImageDecorators.DrawPollStatusPollFail;
						break;

				}

				_scanImage.Invalidate();
			}
		}

		public override string ToString()
		{
			// Throws when the model is null, for example after Dispose.
			return LpaOps.RM.GetString("LPA_Wire") + " " + WireNumber + " :: " + _model.ToString();
		}
		#endregion
		#region Constructor
		internal LpaSet(int wireNumber)
		{
			_number = wireNumber;

			_logConvertedReadonly = new ReadOnlyCollection<ConvertedPackage>(_logConverted);

			_drawImageWorker = new Action<ScanData>(DrawImage);
			_handleNextWorker = new Action<ScanData, bool>(HandleNextWorker);
			_trendAppendWorker = new Action<MeasurementsSettings>(AppendTrendReading);
			_trendSetWorker = new Action<MeasurementsSettings>(SetTrendTargets);
			_callbackMeasurements = new LpaModel.CallbackWorkerHandler(CallbackMeasurements);
			_callbackLearnSettings = new LpaModel.CallbackWorkerHandler(CallbackLearnSettings);
			
			ColoredParts = new PartColors();
		}

		/// <summary>
		/// Initializes images for the LPA set.
		/// </summary>
		/// <param name="image"></param>
		/// <param name="trends"></param>
		public void InitializeImageAndTrends(ScanImage image, IList<TrendGraph> trends)
		{
			this._scanImage = image;
			_scanImage.Decorators += ScanImageDecorators.DrawGrid;
			_sync = new ImageSyncer(_scanImage, true);

			InitTrends(trends);
		}
		#endregion
		#region Destructor
		public void Dispose()
		{
			_drawImageWorker = null;
			_handleNextWorker = null;
			_trendAppendWorker = null;
			_trendSetWorker = null;

			ClearPartNumber = null;
			MeasurementsWritten = null;
			AnalysisChanged = null;
			DoneParsing = null;
			LogValueChanged = null;
			Learned = null;
			Learning = null;

			_loggedCounters = null;
			_model = null;

			_memory.Clear();
			_counters.Clear();

			CleanUpControls();
		}

		/// <summary>
		/// Clear the memory list.
		/// </summary>
		public void ClearMemory()
		{
			_memory.Clear();
		}

		private void CleanUpControls()
		{
			// Disposal is marshalled to the control's thread; the trends are disposed only when a
			// scan image exists.
			if ((_scanImage != null) && (_scanImage.InvokeRequired))
				_scanImage.BeginInvoke(new MethodInvoker(CleanUpControls));
			else
			{
				if (_scanImage != null)
				{
					_scanImage.Dispose();
					foreach (TrendGraph tg in _trends)
						tg.Dispose();
				}
			}
		}
		#endregion
		#region Methods - LPA Set - Admin
		/// <summary>
		/// Executes a pull of updated LPA measurements.
		/// </summary>
		/// <returns></returns>
		public ErrorCode ReadMeasurements()
		{
			if (!this.Connected)
				return ErrorCode.NoConnection;

            try
            {
                Instruction ins = InstructionGenerator.CreateReadMeasurements((WireNumber)_number);
                ProcessError res = _model.Connection.Process(ins);

                if (res == ProcessError.None)
                {
                    // On any exception or failure, NoResponse is returned and the peek is left
                    // unchanged.
                    _memPeek.Measurements = ins.Tag as MeasurementsResponse;
                    this.AnalysisMode = _memPeek.Measurements.Settings.AnalysisMode;

                    return ErrorCode.None;
                }
            }
            catch { }

			// If this point is reached, connection could be lost or someone else could be
			// connected to this LPA at the same time.
			return ErrorCode.NoResponse;
		}

		/// <summary>
		/// Executes a pull of updated LPA settings for learning.
		/// </summary>
		/// <returns></returns>
		public ErrorCode ReadLearnSettingsSoAD()
		{
			if (!this.Connected)
				return ErrorCode.NoConnection;

            try
            {
                Instruction ins = InstructionGenerator.CreateReadLearnSettingsData((WireNumber)_number);
                ProcessError res = _model.Connection.Process(ins);

                if (res == ProcessError.None)
                {
                    _memPeek.LearnData = ins.Tag as LearnSettingsDataResponse;

                    return ErrorCode.None;
                }
            }
            catch { }

			// If this point is reached, connection could be lost or someone else could be
			// connected to this LPA at the same time.
			return ErrorCode.NoResponse;
		}

		/// <summary>
		/// Executes a pull of updated scan image (width & start data and measurements).
		/// </summary>
		/// <returns></returns>
		public ErrorCode ReadScanImage()
		{
			if (!this.Connected)
				return ErrorCode.NoConnection;

            try
            {
                Instruction ins = InstructionGenerator.CreateReadImage((WireNumber)_number);
                ProcessError res = _model.Connection.Process(ins);

                if (res == ProcessError.None)
                {
                    Block block = (Block)ins.Tag;

                    _memPeek.Measurements = block.Measurements;
                    _memPeek.StartData = block.StartData;
                    _memPeek.WidthData = block.WidthData;

                    this.AnalysisMode = _memPeek.Measurements.Settings.AnalysisMode;

                    return ErrorCode.None;
                }
            }
            catch { }

			// If this point is reached, connection could be lost or someone else could be
			// connected to this LPA at the same time.
			return ErrorCode.NoResponse;
		}
        /// <summary>
        /// Writes commands to the LPA to attempt obtaining measurements for automatic setting of tolerances
        /// </summary>
        /// <returns></returns>
        public MeasurementsResponse GetAutoConfig(int sealLocation, int stripLocation)
        {
            if (!this.Connected)
                return null;

            Instruction ins = InstructionGenerator.CreateWriteAutoConfig(AutoConfigType.SealDetect, (WireNumber)WireNumber, sealLocation, stripLocation);

            if (_model.Connection.Process(ins) == ProcessError.None)
                return ins.Tag as MeasurementsResponse;
            else
                return null;
        }

		#endregion
		#region Methods - Tolerance Checking
		private void CallbackMeasurements(ErrorCode ec, params Instruction[] ins)
		{
			// The peek is overwritten even by a null response, which then skips the event.
			_memPeek.Measurements = ins[0].Tag as MeasurementsResponse;

			if (_memPeek.Measurements != null)
			{
				MeasurementsSettings ms = this.MemoryPeek.Measurements.Settings;
				this.AnalysisMode = ms.AnalysisMode;
				// Receiving written settings ends the sync suppression set by other dialogs.
				_ignoreSync = false;
				if (MeasurementsWritten != null)
					MeasurementsWritten(this, null);
			}
		}

		private void CallbackLearnSettings(ErrorCode ec, params Instruction[] ins)
		{
			_memPeek.LearnData = ins[0].Tag as LearnSettingsDataResponse;

			if (_memPeek.LearnData != null)
			{
				if (MeasurementsWritten != null)
					MeasurementsWritten(this, null);

			}
		}
		#endregion
		#region Methods - Queue management
		/// <summary>
		/// Executes the write of the stored settings in the queue. See ClearQueue method.
		/// </summary>
		/// <returns></returns>
		public ErrorCode ExecuteQueue(bool spawnThread = false)
		{
			// Both queues empty means there is nothing to write. Results of the two writes are
			// OR-combined into one code.
			if ((_nextQueue == null) && (_nextQueueSoAD == null))
				return ErrorCode.NoQueue;

			ErrorCode res = ErrorCode.None;

			if (_nextQueue != null)
				res |= OverrideWriteMeasurements(_nextQueue, spawnThread);

			if (_nextQueueSoAD != null)
			{
				// Queued learn data with a conductor-area target of zero or less is never written.
				if (_nextQueueSoAD.ConductorAreaTarget > 0)
					res |= OverrideWriteLearnData(_nextQueueSoAD, spawnThread);
			}

			return res;
		}

		/// <summary>
		/// For resetting queued modifications in a fresh object.
		/// </summary>
		public void ClearQueue()
		{
			_nextQueue = null;
			_nextQueueSoAD = null;
		}

		/// <summary>
		/// Overrides completely the LPA's measurement data write executed on a background thread without modifying the queued values.
		/// </summary>
		/// <param name="ms">The measurement settings to use.</param>
		/// <returns>ErrorCode.</returns>
		public ErrorCode OverrideWriteMeasurements(MeasurementsSettings ms, bool spawnThread)
		{
			// Throws when the model is null.
			return _model.OverrideWrite(_callbackMeasurements, spawnThread, new Instruction[1] { InstructionGenerator.CreateWriteMeasurements(ms) });
		}

		/// <summary>
		/// Overrides completely the LPA's measurement data write executed on a background thread without modifying the queued values.
		/// </summary>
		/// <param name="lsd">The learn settings to use.</param>
		/// <returns>ErrorCode.</returns>
		public ErrorCode OverrideWriteLearnData(LearnSettingsData lsd, bool spawnThread)
		{
			return _model.OverrideWrite(_callbackLearnSettings, spawnThread, new Instruction[1] { InstructionGenerator.CreateWriteLearnSettingsData(lsd) });
		}
		/// <summary>
		/// Sets the limit-values written to the Frame Grabber for Sealgap &amp; FG mode
		/// </summary>
        /// <param name="mode">analysis mode</param>
		/// <param name="learnTimeout">Learn collection window expiry time</param>
		/// <param name="multiLearnCount">Number of multiple samples collected during learning</param>
		/// <param name="learnCountBeforeFail">Number of learns to perform before giving up on learning</param>
		/// <param name="autoLearn">Allow automatic learning to be performed</param>
		/// <param name="straighten">Allow wire straighten algorithm to be performed during learn processing</param>
		/// <param name="sealThreshStart">Value to use as threshold for finding start positions in sealgap</param>
		/// <param name="sealThreshEnd">Value to use as threshold for finding end positions in sealgap</param>
		/// <param name="wireThreshStart">Value to use as threshold for finding wire in sealgap</param>
		/// <returns>Returns error condition if unable to set new values.</returns>
        public ErrorCode QueueWrite(AnalysisMode mode, int learnTimeout, int multiLearnCount,
			int learnCountBeforeFail, bool autoLearn, bool straighten, int sealThreshStart,
			int sealThreshEnd, int wireThreshStart )
		{
			ErrorCode res = QueueCommonCheck();

			if (res == ErrorCode.None)
			{
				_nextQueue.LearnTimeout = learnTimeout;
				_nextQueue.MaximumLearnSamples = learnCountBeforeFail;
				_nextQueue.MinimumLearnSamples = multiLearnCount;
				_nextQueue.AdvancedFlags.StraightenOn = straighten;
				_nextQueue.OtherBits.AutoLearnEnable = autoLearn;
                if( mode == AnalysisMode.BigSeal )
                {
                    _nextQueue.BigSealInsulThreshold = sealThreshStart;
                    _nextQueue.BigSealFrontCondThreshold = sealThreshEnd;
                    _nextQueue.BigSealFrontInsulThreshold = wireThreshStart;
                }
                else
                {
				    _nextQueue.SealThresholdStart = sealThreshStart;
				    _nextQueue.SealThresholdEnd = sealThreshEnd;
				    _nextQueue.WireThresholdStart = wireThreshStart;
                }
			}
			return res;
		}


			/// <summary>
		/// Sets the limit-values written to the Frame Grabber for Sealgap &amp; FG mode
		/// </summary>
		/// <param name="sealstripvariation">Determines the status of the seal strip variation analysis</param>
		/// <param name="variationLimitSeal">Variation limit value to use for seal</param>
		/// <param name="variationLimitStrip">Variation limit value to use for seal strip</param>
		/// <param name="variationFilter">Parameter defines how sensitive to change the FG will take into account</param>
		/// <param name="orientationLimitSeal">Determines the seal strip difference limitation for testing seal orientation</param>
		/// <param name="sealAnalisysBack">Determines the status of the seal analysis back</param>
		/// <param name="straighten">Allow wire straighten algorithm to be performed during learn processing</param>
		/// <returns></returns>
		public ErrorCode QueueWrite(bool sealstripvariation, int variationLimitSeal, int variationLimitStrip, int variationFilter,
			int orientationLimitSeal, bool sealAnalisysBack, bool straighten)
		{
			ErrorCode res = QueueCommonCheck();

			if (res == ErrorCode.None)
			{
				_nextQueue.OtherBits.SealStripVariation = sealstripvariation;
				_nextQueue.StripVariationLimit = variationLimitStrip;
				_nextQueue.SealOrientationLimit = orientationLimitSeal;
				_nextQueue.AdvancedFlags.SealAnalysisBack = sealAnalisysBack;
				_nextQueue.AdvancedFlags.StraightenOn = straighten;
			}
			return res;
		}


		/// <summary>
		/// Sets the analysis mode written to the Frame Grabber. Analysis mode selects between seal strip analysis type (seal-only, strip, gap, diameter scanner ...).
		/// </summary>
		/// <param name="mode">Analysis mode.</param>
		/// <returns>Error condition if unable to set new value.</returns>
		public ErrorCode QueueWrite(AnalysisMode mode)
		{
			ErrorCode res = QueueCommonCheck();

			// This is here because it needs indicator of whether the change actually happened.
			if ((this._model != null) && (this._model.State.Logging))
				res |= ErrorCode.LogMode;

			if (res == ErrorCode.None)
			{
				_nextQueue.AnalysisMode = mode;
			}

			return res;
		}

		public ErrorCode QueueWrite(ITolerances tols)
		{
			ErrorCode res = QueueCommonCheck();

			if (res == ErrorCode.None)
			{
				// Copies every ITolerances property by reflection. The property list is read once
				// into a static field.
				foreach (PropertyInfo info in _toleranceProperties)
					info.SetValue(_nextQueue, info.GetValue(tols, null), null);
			}

			return res;
		}

		public ErrorCode QueueWrite(LearnSettingsData soAD)
		{
			// A null argument still runs the common check (without reading learn data) and reports
			// its result, but queues nothing.
			bool doNotRead = soAD == null;
			ErrorCode res = QueueCommonCheck(doNotRead);
			if (!doNotRead)
			{
				if (res == ErrorCode.None)
				{
					_nextQueueSoAD = soAD;
				}
			}
			return res;
		}
		/// <summary>
		/// Sets the modi written to the Frame Grabber.
		/// </summary>
		/// <param name="mode">Modi to change to.</param>
		/// <returns>Error condition if unable to set new value.</returns>
		public ErrorCode QueueWrite(Modes mode)
		{
			ErrorCode res = QueueCommonCheck();

			if (res == ErrorCode.None)
			{
				_nextQueue.ModeFlag = mode;
			}

			return res;
		}

		/// <summary>
		/// Sets the seal orientation limit written to the Frame Grabber.
		/// </summary>
		/// <param name="sealWidthThreshold">Threshold value to use.</param>
		/// <returns>Error condition if unable to set new value.</returns>
		public ErrorCode QueueWrite(int sealWidthThreshold)
		{
			ErrorCode res = QueueCommonCheck();

			if (res == ErrorCode.None)
			{
				_nextQueue.SealOrientationLimit = sealWidthThreshold;
			}

			return res;
		}

		/// <summary>
		/// Sets the learn settings written to the Frame Grabber.
		/// </summary>
		/// <param name="learnTimeout">Timeout value to use.</param>
		/// <param name="multiLearnCount">How many learns to count.</param>
		/// <param name="multiLearnCountBeforeFail">How many fail to allow before cancelling.</param>
		/// <returns>Error condition if unable to set new value.</returns>
		public ErrorCode QueueWrite(int learnTimeout, int multiLearnCount, int multiLearnCountBeforeFail)
		{
			ErrorCode res = QueueCommonCheck();
			if (res == ErrorCode.None)
			{
				_nextQueue.OtherBits.LearnCcdOnLearn = false;
				_nextQueue.LearnTimeout = learnTimeout;
				_nextQueue.MinimumLearnSamples = multiLearnCount;
				_nextQueue.MaximumLearnSamples = multiLearnCountBeforeFail;
			}
			return res;
		}
		
		/// <summary>
		/// This is the precondition for every queue write: it needs a connection plus a
		/// measurements and width peek, reading the scan image once if the width data is missing.
		/// On first use it seeds the queue from a copy of the current device settings.
		/// </summary>
		private ErrorCode QueueCommonCheck(bool readSoAD = false)
		{
			if (!this.Connected)
				return ErrorCode.NoConnection;

			// Read to see if we have something to start w/ for values.
			if (_memPeek.WidthData == null)
				ReadScanImage();

			if ((_memPeek.Measurements == null) || (_memPeek.WidthData == null))
				return ErrorCode.NoResponse; // Something wrong w/ controller
			else
			{
				// Learn data is read only when requested. A failed read is not reported, so the
				// call can still succeed with LearnData null.
				if (_memPeek.LearnData == null && readSoAD)
					ReadLearnSettingsSoAD();

				if (_nextQueue == null)
					_nextQueue = _memPeek.Measurements.Settings.Duplicate();
			}

			return ErrorCode.None;
		}
		#endregion
		#region Methods - Clearing
		/// <summary>
		/// Clears the measurements in the LPA by writing the Modes.ForceClearAccumulators flag so the counters are reset.
		/// </summary>
		public bool ClearCounts()
		{
			// The local counters are cleared even when the device write is skipped because the
			// settings carry no counters.
			if (QueueCommonCheck() == ErrorCode.None)
			{
				_counters.Clear();

				if (LpaOps.IsCountersIncluded(_nextQueue))
				{
					// The clear flag is written on a background thread and then reset to None at
					// once, so later queue executions do not clear again. The spawned write's own
					// copy of the instruction is built before this reset.
					_nextQueue.ModeFlag = Modes.ForceClearAccumulators;
					this.OverrideWriteMeasurements(_nextQueue, true);
					_nextQueue.ModeFlag = Modes.None;
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Shows or hides the holding indicator on the scan image.
		/// </summary>
		/// <param name="isHolding">True if the channel is holding.</param>
		public void SetChannelHolding(bool isHolding)
		{
			if (isHolding)
				_scanImage.Decorators += ScanImageDecorators.DrawHolding;
			else
				_scanImage.Decorators -= ScanImageDecorators.DrawHolding;
		}
		#endregion
		#region Methods - Trends & Tolerances
		private void InitTrends(IList<TrendGraph> trends)
		{
			this._trends = trends;
			_trendReadonly = new ReadOnlyCollection<TrendGraph>(_trends);

			// The trends list is indexed by Tolerance value, so it needs an entry at each
			// Tolerance index.
			trends[(int)Tolerance.SealPosition].Decorators += LpaTrendGraphDecorators.DrawYLegendSealPosition;
			trends[(int)Tolerance.WirePosition].Decorators += LpaTrendGraphDecorators.DrawYLegendWirePosition;
			trends[(int)Tolerance.StripLength].Decorators += LpaTrendGraphDecorators.DrawYLegendStripLength;
			trends[(int)Tolerance.ConductorArea].Decorators += LpaTrendGraphDecorators.DrawYLegendWireSplay;

			// Position and length limits can be dragged from 1 to 64; conductor area from 1 to
			// 255.
			trends[(int)Tolerance.SealPosition].SetDragLimits(1, 64, 1, 64);
			trends[(int)Tolerance.WirePosition].SetDragLimits(1, 64, 1, 64);
			trends[(int)Tolerance.StripLength].SetDragLimits(1, 64, 1, 64);
			trends[(int)Tolerance.ConductorArea].SetDragLimits(1, 255, 1, 255);

			trends[(int)Tolerance.StripLength].Title = "Strip length";
			trends[(int)Tolerance.ConductorArea].Title = "Conductor Area";
			trends[(int)Tolerance.SealPosition].Title = "Seal position";
			trends[(int)Tolerance.WirePosition].Title = "Wire position";

			
			// Dragged handlers write a copy of the peeked settings, so the live peek changes only
			// after the device answers. When there is no peek the handler returns, and the drag is
			// not cancelled.
			EventHandler<DragEventArgs> evtDraggedCA = delegate(object sender, DragEventArgs e)
			{
				if (this.MemoryPeek.Measurements == null)
					return;

				MeasurementsSettings ms = this.MemoryPeek.Measurements.Settings.Duplicate();
				ms.ConductorAreaLower = e.Lower;
				ms.ConductorAreaUpper = e.Upper;
				// Cancel is set when the user declines or the write fails, so the graph returns to
				// the old limit.
				e.Cancel = !WriteToleranceAfterDrag(Tolerance.ConductorArea, ms, e);
			};
			EventHandler<DragEventArgs> evtDraggedSL = delegate(object sender, DragEventArgs e)
			{
				if (this.MemoryPeek.Measurements == null)
					return;

				MeasurementsSettings ms = this.MemoryPeek.Measurements.Settings.Duplicate();
				ms.StripLengthLower = e.Lower;
				ms.StripLengthUpper = e.Upper;
				e.Cancel = !WriteToleranceAfterDrag(Tolerance.StripLength, ms, e);
			};
			EventHandler<DragEventArgs> evtDraggedWP = delegate(object sender, DragEventArgs e)
			{
				if (this.MemoryPeek.Measurements == null)
					return;

				MeasurementsSettings ms = this.MemoryPeek.Measurements.Settings.Duplicate();
				ms.WirePositionLower = e.Lower;
				ms.WirePositionUpper = e.Upper;
				e.Cancel = !WriteToleranceAfterDrag(Tolerance.WirePosition, ms, e);
			};
			EventHandler<DragEventArgs> evtDraggedSP = delegate(object sender, DragEventArgs e)
			{
				if (this.MemoryPeek.Measurements == null)
					return;

				MeasurementsSettings ms = this.MemoryPeek.Measurements.Settings.Duplicate();
				ms.SealPositionLower = e.Lower;
				ms.SealPositionUpper = e.Upper;
				e.Cancel = !WriteToleranceAfterDrag(Tolerance.SealPosition, ms, e);
			};

			// Dragging and DragCanceled change the displayed scan data's limits in place, only for
			// the preview. A cancel fires with the restored limits.
			EventHandler<DragEventArgs> evtDraggingSP = delegate(object sender, DragEventArgs e)
			{
				if ((this.ScanImage.State as ScanImageState).ScanData == null)
					return;

				MeasurementsSettings ms = (this.ScanImage.State as ScanImageState).ScanData.Measurements;
				ms.SealPositionLower = e.Lower;
				ms.SealPositionUpper = e.Upper;

				this.ScanImage.Invalidate();
			};

			EventHandler<DragEventArgs> evtDraggingWP = delegate(object sender, DragEventArgs e)
			{
				if ((this.ScanImage.State as ScanImageState).ScanData == null)
					return;

				MeasurementsSettings ms = (this.ScanImage.State as ScanImageState).ScanData.Measurements;
				ms.WirePositionLower = e.Lower;
				ms.WirePositionUpper = e.Upper;

				this.ScanImage.Invalidate();
			};

			EventHandler<DragEventArgs> evtDraggingSL = delegate(object sender, DragEventArgs e)
			{
				if ((this.ScanImage.State as ScanImageState).ScanData == null)
					return;

				MeasurementsSettings ms = (this.ScanImage.State as ScanImageState).ScanData.Measurements;
				ms.StripLengthLower = e.Lower;
				ms.StripLengthUpper = e.Upper;
				this.ScanImage.Invalidate();
			};

			EventHandler<DragEventArgs> evtDraggingWS = delegate(object sender, DragEventArgs e)
			{
				if ((this.ScanImage.State as ScanImageState).ScanData == null)
					return;

				MeasurementsSettings ms = (this.ScanImage.State as ScanImageState).ScanData.Measurements;
				ms.ConductorAreaLower = e.Lower;
				ms.ConductorAreaUpper = e.Upper;

				this.ScanImage.Invalidate();
			};

			trends[(int)Tolerance.SealPosition].Dragged += evtDraggedSP;
			trends[(int)Tolerance.SealPosition].Dragging += evtDraggingSP;
			trends[(int)Tolerance.SealPosition].DragCanceled += evtDraggingSP;

			trends[(int)Tolerance.WirePosition].Dragged += evtDraggedWP;
			trends[(int)Tolerance.WirePosition].Dragging += evtDraggingWP;
			trends[(int)Tolerance.WirePosition].DragCanceled += evtDraggingWP;

			trends[(int)Tolerance.StripLength].Dragged += evtDraggedSL;
			trends[(int)Tolerance.StripLength].Dragging += evtDraggingSL;
			trends[(int)Tolerance.StripLength].DragCanceled += evtDraggingSL;

			trends[(int)Tolerance.ConductorArea].Dragged += evtDraggedCA;
			trends[(int)Tolerance.ConductorArea].Dragging += evtDraggingWS;
			trends[(int)Tolerance.ConductorArea].DragCanceled += evtDraggingWS;

			foreach (TrendGraph tg in trends)
			{
				TrendGraphState tgState = tg.State as TrendGraphState;
				tgState.Colors.ToleranceLine = Color.LightBlue;
				tgState.Parameters.BarRatio = 0.3f;
				tgState.DrawFailLines = true;
				tg.Decorators += TrendGraphDecorators.DrawLowerToleranceLine;
				tg.Decorators += TrendGraphDecorators.DrawUpperToleranceLine;
				tg.Decorators += TrendGraphDecorators.DrawLowerTicks;
				tg.Decorators += TrendGraphDecorators.DrawUpperTicks;
				tg.TrendGraphType = TrendGraphType.BarGraph;
				tg.DragInterval = 1;
			}
		}

		bool WriteToleranceAfterDrag(Tolerance t, MeasurementsSettings ms, DragEventArgs e)
		{
			Talrenix.Utilities.ResourceManager res = LpaOps.RM;
			string ls, us;
			string msgtitle = "";
			LpaTrendGraphDecorators.GetNumbers(out ls, out us, e.Lower, e.Upper, (int)t, this.Scaler);

			if (ms.AnalysisMode != AnalysisMode.StripSlug)
			{
				switch (t)
				{
					case Tolerance.SealPosition:
						msgtitle = "dragSP";
						break;

					case Tolerance.WirePosition:
						msgtitle = "dragWP";
						break;

					case Tolerance.StripLength:
						msgtitle = "dragSL";
						break;

					case Tolerance.ConductorArea:

						// Conductor area is shown without the minus sign on the lower limit.
						if (ls.StartsWith("-"))
							ls = ls.Replace("-", "");

						msgtitle = "dragCA";

						break;

				}
			}
			else
			{
				switch (t)
				{
					case Tolerance.SealPosition:
						msgtitle = "dragPSP";
						break;

					case Tolerance.WirePosition:
						msgtitle = "dragPEP";
						break;

					case Tolerance.StripLength:
						msgtitle = "dragPSL";
						break;

					case Tolerance.ConductorArea:

						if (ls.StartsWith("-"))
							ls = ls.Replace("-", "");

						msgtitle = "dragCA";

						break;
				}
			}

			// The resource key is a base name plus "U" or "L", for example "dragSPU".
			msgtitle += e.IsUpper ? "U" : "L";

			if (MessageBox.Show(res.GetString(msgtitle) + (e.IsUpper ? " +" + us : " -" + ls) + "?",
				 "WireScan.NET", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				 MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				SettingChangesPending = true;
				AnalysisSettingApplied = true;
				ErrorCode ec = this.OverrideWriteMeasurements(ms, true);

				// SpawnedThread counts as success because the write is then still running in the
				// background.
				if ((ec == ErrorCode.None) || (ec == ErrorCode.SpawnedThread))
				{
					if (ClearPartNumber != null)
						ClearPartNumber(this, null);

					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Adds a row of trend history.
		/// </summary>
		/// <param name="m"></param>
		public void AppendTrendReading(MeasurementsSettings m)
		{
			if (LpaOps.Invoker.InvokeRequired)
			{
				LpaOps.Invoker.Invoke(_trendAppendWorker, m);
			}
			else
			{
				bool fail = (m.MeasurementFail != MeasurementFail.None) || (m.OtherFail != OtherFail.None) || (m.DeviceStatus != DeviceStatus.None);

				for (int i = 0; i < _trends.Count; i++)
					LpaOps.AddTrendReading(_trends[i], (Tolerance)i, m, fail);
			}
		}

		/// <summary>
		/// Sets the trend target values.
		/// </summary>
		/// <param name="s">Specifies new target values.</param>
		public void SetTrendTargets(MeasurementsSettings s)
		{
			if (LpaOps.Invoker.InvokeRequired)
			{
				LpaOps.Invoker.Invoke(_trendSetWorker, s);
			}
			else
			{
				_trends[(int)Tolerance.SealPosition].SetTarget
					(s.SealPositionTarget * LpaOps.ScaleUpFactor, s.SealPositionLower, s.SealPositionUpper);

				_trends[(int)Tolerance.WirePosition].SetTarget
					(s.WirePositionTarget * LpaOps.ScaleUpFactor, s.WirePositionLower, s.WirePositionUpper);

				_trends[(int)Tolerance.StripLength].SetTarget
					(s.StripLengthTarget * LpaOps.ScaleUpFactor, s.StripLengthLower, s.StripLengthUpper);

				// Conductor area is centred on 100 and not scaled; the other targets are
				// multiplied by ScaleUpFactor.
				_trends[(int)Tolerance.ConductorArea].SetTarget
					(100, s.ConductorAreaLower, s.ConductorAreaUpper);

				foreach (TrendGraph tg in _trends)
				{
					tg.Scaler = Scaler;
					tg.Invalidate();
				}
			}
		}

		/// <summary>
		/// Sets whether or not a tolerance is considered enabled or disabled.
		/// </summary>
		/// <param name="tolerance">The tolerance to target for enable/disable operations.</param>
		/// <param name="enabled">True to enabled or false to disable.</param>
		public void SetTolerancesEnabled(Tolerance tolerance, bool enabled)
		{
			TrendGraph tg = GetTrendGraph(tolerance);
			((TrendGraphState)tg.State).TrendDisabled = !enabled;

			tg.Decorators -= LpaTrendGraphDecorators.DrawDisabledText;

			if (!enabled)
				tg.Decorators += LpaTrendGraphDecorators.DrawDisabledText;

			tg.Invalidate();
		}



		/// <summary>
		/// Sets all the tolerances to the same state.
		/// </summary>
		/// <param name="enabled"></param>
		public void SetTolerancesEnabled(bool enabled)
		{
			// This sets only four entries. The array overload loops over _trends.Count, so it
			// needs the trend count to be at most four.
			SetTolerancesEnabled(new bool[] { enabled, enabled, enabled, enabled });
		}

		/// <summary>
		/// Sets the enabled state of each trend graph.
		/// </summary>
		/// <param name="enabled">One entry per trend graph; true to enable or false to disable.</param>
		public void SetTolerancesEnabled(bool[] enabled)
		{
			for (int i = 0; i < _trends.Count; i++)
			{
				_trends[i].Decorators -= LpaTrendGraphDecorators.DrawDisabledText;

				if (!enabled[i])
					_trends[i].Decorators += LpaTrendGraphDecorators.DrawDisabledText;

				((TrendGraphState)_trends[i].State).TrendDisabled = !enabled[i];
				_trends[i].Invalidate();
			}
		}

		/// <summary>
		/// Sets whether or not the trend graphs can be dragged or not.
		/// </summary>
		/// <param name="authorized">True to allow dragging or false to prevent it.</param>
		public void SetTolerancesDraggable(bool authorized)
		{
			// GetEnabledTolerances may read from the device before the trends are checked.
			bool[] tols = GetEnabledTolerances();
			if ((_trends != null) && (_trends.Count > 0))
			{
				_trends[(int)Tolerance.StripLength].CanDrag = authorized && tols[(int)Tolerance.StripLength];
				_trends[(int)Tolerance.SealPosition].CanDrag = authorized && tols[(int)Tolerance.SealPosition];
				_trends[(int)Tolerance.WirePosition].CanDrag = authorized && tols[(int)Tolerance.WirePosition];
				_trends[(int)Tolerance.ConductorArea].CanDrag = authorized && tols[(int)Tolerance.ConductorArea];
			}
		}
		#endregion
		#region Methods - Drawing Images
		/// <summary>
		/// Gets the TrendGraph object for the requested tolerance.
		/// </summary>
		/// <param name="tolerance">Specifies the tolerance object to retrieve. <see cref="Tolerance"/> for more info.</param>
		/// <returns>A <see cref="TrendGraph"/> object.</returns>
		public TrendGraph GetTrendGraph(Tolerance tolerance)
		{
			return _trends[(int)tolerance];
		}

		private void DrawTrend(Tolerance tolerance, List<TrendGraphReading> range, int maxNumber)
		{
			TrendGraph tg = GetTrendGraph(tolerance);
			tg.SetRange(range, maxNumber);
			tg.Invalidate();
		}

		/// <summary>
		/// Draws an image onto the scan image using the passed scan data.
		/// </summary>
		/// <param name="data">A <see cref="ScanData"/> object.</param>
		public void DrawImage(ScanData data)
		{
			if (_model == null)
				return;

			if (LpaOps.Invoker.InvokeRequired)
			{
				LpaOps.Invoker.Invoke(_drawImageWorker, data);
			}
			else
			{
				_scanImage.Message = (data.Measurements != null) ? UpdateImageMessage(data.Measurements) : "";

				// DrawMissing is removed from every set of the model, not just this one, because
				// any set can add it to all of them.
				foreach (LpaSet set in _model.Sets)
					set.ScanImage.Decorators -= ScanImageDecorators.DrawMissing;

				_scanImage.Decorators -= ScanImageDecorators.DrawLearnText;
				_scanImage.Decorators -= ScanImageDecorators.DrawDisableText;
				_scanImage.Decorators -= ScanImageDecorators.DrawNoLearnText;
				_scanImage.Decorators -= ScanImageDecorators.DrawBadPixels;
				bool drawMissing = false;

				if (data.Measurements != null)
					drawMissing = LpaOps.Contains(OtherFail.Error, data.Measurements.OtherFail);

				ScanImage.Blank = false;

				// Only wire 2 blanks its image on an analysis error. Every set still receives the
				// missing-wire decorator further below.
				if (_number == 2) // Wire 2
				{
					if (drawMissing)
					{
						ScanImage.Blank = true;
					}
				}
				if (ScanImage.Blank)
				{
					ScanImage.Message = "";
					ScanImage.ClearImage();
					ClearImageDecorators();
				}

				if (!DrawTextIfDisabled(data.Measurements))
					DrawTextIfLearn(data.Measurements);

				if (!ScanImage.Blank)
				{
					ScanImage.Draw(data);
				}
				if (ShowBadPixels && (data.Measurements != null))
				{
					// 65535 means the bad pixel slot is unused; any other value in the four slots
					// shows the decorator.
					if ((data.Measurements.BadPixel1 != 65535) ||
						 (data.Measurements.BadPixel2 != 65535) ||
						 (data.Measurements.BadPixel3 != 65535) ||
						 (data.Measurements.BadPixel4 != 65535))
					{
						_scanImage.Decorators += ScanImageDecorators.DrawBadPixels;
					}
				}
				if ((data.Measurements != null) && (data.Measurements.MeasurementFail == MeasurementFail.NoLearn))
				{
					_scanImage.Decorators += ScanImageDecorators.DrawNoLearnText;
				}

				// if the other set has an error, display a missing wires
				if (drawMissing && (data.Measurements.ModeFlag != Modes.Learning))
				{
					foreach (LpaSet set in _model.Sets)
					{
						set.ScanImage.Decorators += ScanImageDecorators.DrawMissing;
						set.ScanImage.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Draws the image w/ the passed measurements, start data, and width data.
		/// </summary>
		/// <param name="pkg"></param>
		public void DrawImage(IMemoryPackage pkg)
		{
			this.DrawImage(LpaOps.GetScanData(pkg, this.WidthAvgLearned, this.LineScansLearned));
		}

		/// <summary>
		/// Clears SealPosition, StripLength, WirePosition, ConductorArea, &amp; text decorator from the ScanImage.
		/// </summary>
		public void ClearImageDecorators()
		{
			_scanImage.Decorators -= ScanImageDecorators.DrawStripLength;
			_scanImage.Decorators -= ScanImageDecorators.DrawStripLengthText;
			_scanImage.Decorators -= ScanImageDecorators.DrawWirePosition;
			_scanImage.Decorators -= ScanImageDecorators.DrawWirePositionText;
			_scanImage.Decorators -= ScanImageDecorators.DrawConductorArea;
			_scanImage.Decorators -= ScanImageDecorators.DrawConductorAreaText;
			_scanImage.Decorators -= ScanImageDecorators.DrawSealPosition;
			_scanImage.Decorators -= ScanImageDecorators.DrawSealPositionText;
			_scanImage.Decorators -= ScanImageDecorators.DrawStripStartPosition;
			_scanImage.Decorators -= ScanImageDecorators.DrawStripEndPosition;
			_scanImage.Decorators -= ScanImageDecorators.DrawWireAngleText;
		}

		/// <summary>
		/// Enables or disables the flash of the tolerance indicator. The parameter used to influence the flash is
		/// ms.EnabledBits or the settings to configure how the tolerances are enabled or disabled.
		/// </summary>
		/// <param name="ms">A <see cref="MeasurementsResponse"/> or <see cref="MeasurementsSettings"/> measurements from the LPA.</param>
		public void UpdateFlashes(MeasurementsSettings ms)
		{
			_scanImage.ClearFlashes();

			// Flashes are set only when there is no device status and no other failure. Otherwise
			// they stay cleared, so the specific failure message takes precedence.
			bool clear = LpaOps.Contains(DeviceStatus.None, ms.DeviceStatus);

			if (clear)
				clear = LpaOps.Contains(OtherFail.None, ms.OtherFail);

			if (clear)
			{
				EnabledBits bits = ms.EnabledBits;

				this._scanImage.SetFlash(Tolerance.SealPosition, bits.SealPosition && LpaOps.Contains(MeasurementFail.SealPosition, ms.MeasurementFail));
				this._scanImage.SetFlash(Tolerance.StripLength, bits.StripLength && LpaOps.Contains(MeasurementFail.StripLength, ms.MeasurementFail));
				this._scanImage.SetFlash(Tolerance.WirePosition, bits.WirePosition && LpaOps.Contains(MeasurementFail.WirePosition, ms.MeasurementFail));
				this._scanImage.SetFlash(Tolerance.ConductorArea, bits.ConductorArea && LpaOps.Contains(MeasurementFail.ConductorArea, ms.MeasurementFail));
			}
		}

		/// <summary>
		/// Updates the scan image status messages depending on the parameters given.
		/// </summary>
		/// <param name="measurements">A <see cref="MeasurementsResponse"/> or <see cref="MeasurementsSettings"/> measurements from the LPA.</param>
		public string UpdateImageMessage(MeasurementsSettings measurements)
		{
			
			string scanMessage = null;
			string start = "";
			string appendString = "";
			MeasurementFail failMeasure = measurements.MeasurementFail;
			DeviceStatus statusMeasure = measurements.DeviceStatus;
			OtherFail failOther = measurements.OtherFail;

			if ((failOther != OtherFail.None) || (failMeasure != MeasurementFail.None) || (statusMeasure != DeviceStatus.None))
			{
				start = LpaOps.RM.GetString("fail_Failure") + ": ";
			}

			// A device status replaces every other message. Only the optics failure has text, so
			// any other status yields an empty message even though it is a failure.
			if (statusMeasure != DeviceStatus.None)
			{
				if ((statusMeasure & DeviceStatus.OpticsFailed) == DeviceStatus.OpticsFailed)
				{
					scanMessage = LpaOps.RM.GetString("fail_DeviceOptics");

				}
			}
			else
			{
				// Only the first matching OtherFail flag is reported, in the order listed.
				// Measurement failures are reported only when no OtherFail is set.
				if (failOther != OtherFail.None)
				{
					if (LpaOps.Contains(OtherFail.Error, failOther))
					{
						scanMessage = LpaOps.RM.GetString("fail_AnalysisError");
					}
					else if (LpaOps.Contains(OtherFail.NoStrip, failOther))
					{
						scanMessage = LpaOps.RM.GetString("fail_NoStrip");
					}
					else if (LpaOps.Contains(OtherFail.OverLength, failOther))
					{
						scanMessage = LpaOps.RM.GetString("fail_OverLength");
					}
					else if (LpaOps.Contains(OtherFail.PulledStrand, failOther))
					{
						scanMessage = LpaOps.RM.GetString("fail_PulledStrand");
					}
					else if (LpaOps.Contains(OtherFail.SealFound, failOther))
					{
						scanMessage = LpaOps.RM.GetString("fail_SealFound");
					}
					else if (LpaOps.Contains(OtherFail.SealOrientation, failOther))
					{
						scanMessage = LpaOps.RM.GetString("fail_SealOrientation");
					}
					else if (LpaOps.Contains(OtherFail.SealPresence, failOther))
					{
						scanMessage = LpaOps.RM.GetString("fail_SealNotFound");
					}
					else if (LpaOps.Contains(OtherFail.SealSkew, failOther))
					{
						scanMessage = LpaOps.RM.GetString("fail_SealSkew");
					}
				}
				else if (failMeasure != MeasurementFail.None)
				{
					if (LpaOps.Contains(MeasurementFail.SealLength, failMeasure) ||
					LpaOps.Contains(MeasurementFail.SealWidthBack, failMeasure) ||
					LpaOps.Contains(MeasurementFail.SealWidthFront, failMeasure))
					{
						scanMessage = LpaOps.RM.GetString("i_SealMismatch");
					}
				}
			}
			// An empty string is returned when no specific message applies. The "Failure:" prefix
			// is never returned on its own.
			if (!string.IsNullOrEmpty(scanMessage))
				appendString = start + scanMessage;

			return appendString;
		}


		/// <summary>
		/// Translates all the image with the specified language and culture settings.
		/// </summary>
		/// <param name="resources">Language to use.</param>
		/// <param name="culture">Culture for unit spacing.</param>
		public void Translate(Talrenix.Utilities.ResourceManager resources, CultureInfo culture)
		{
			((ScanImageState)ScanImage.State).Translate(resources, culture);

			if (_memPeek.Measurements != null)
			{
				_scanImage.Message = this.UpdateImageMessage(_memPeek.Measurements.Settings);
			}

			GetTrendGraph(Tolerance.SealPosition).Title = resources.GetString("i_SP");
			GetTrendGraph(Tolerance.WirePosition).Title = resources.GetString("i_WP");
			GetTrendGraph(Tolerance.StripLength).Title = resources.GetString("i_SL");
			GetTrendGraph(Tolerance.ConductorArea).Title = resources.GetString("i_WS");

			// This is special...
			if ((_memPeek.Measurements != null) && (_memPeek.Measurements.Settings.AnalysisMode == AnalysisMode.StripSlug))
			{
				GetTrendGraph(Tolerance.SealPosition).Title = resources.GetString("i_PSP");
				GetTrendGraph(Tolerance.WirePosition).Title = resources.GetString("i_SLG");
				GetTrendGraph(Tolerance.StripLength).Title = resources.GetString("i_PSL");
			}

			ScanImageState state = _scanImage.State as ScanImageState;
			GetTrendGraph(Tolerance.SealPosition).SetTitleBackgroundColour(state.Colors.SealPositionIndicator);
			GetTrendGraph(Tolerance.WirePosition).SetTitleBackgroundColour(state.Colors.WirePositionIndicator);
			GetTrendGraph(Tolerance.StripLength).SetTitleBackgroundColour(state.Colors.StripLengthIndicator);
			GetTrendGraph(Tolerance.ConductorArea).SetTitleBackgroundColour(state.Colors.ConductorAreaIndicator);

			_scanImage.Invalidate();

			foreach (TrendGraph tg in _trends)
				tg.Invalidate();
		}
		#endregion
		#region Methods - Event Handling
		internal void HandleNext(Block b)
		{
			if (_scanImage == null)
				return;

			// Save the memory last received
			LpaSetMemory lpaMemory = new LpaSetMemory(b);

			if (lpaMemory.Measurements.Settings.WireNumber != _number)
				return;
			_memPeek = lpaMemory;

			// Call as a scan instead of logging
			LpaOps.IsLogViewer = false;

			// Add learn data to the scan image since it is not received with it as a response.
			_memPeek.LearnData = LearnDataResponse;

			ScanData scanData = LpaOps.GetScanData(_memPeek, this.WidthAvgLearned, this.LineScansLearned);
			WidthDataResponse width = scanData.WidthData;
			MeasurementsSettings setting = scanData.Measurements;

			if ((width != null) && (setting != null))
			{
				int total = setting.Counters.TotalFail + setting.Counters.TotalPass;
				// Data counts as new only when the pass+fail total differs from the previous
				// call's total and is above zero. The first call (_lastTotal == -1) never counts,
				// so the first block after start only primes the baseline. Example: totals 10, 10,
				// 11 give false, false, true.
				_isNewData = (_lastTotal != -1) && (total != (_lastTotal)) && (total > 0);
				_lastTotal = total;
				
				ByteBuilder bb = new ByteBuilder(5000);

				// A learning block with blank start and width data is stored with freshly built
				// blank width data at the current image resolution, so the logged row still
				// carries both width sections.
				if ((lpaMemory.Measurements.Settings.ModeFlag == Modes.Learning) && (lpaMemory.StartData != null) && (lpaMemory.WidthData != null) &&
					 lpaMemory.StartData.IsBlank && lpaMemory.WidthData.IsBlank)
				{
					// Ignore storing learn packets
					lpaMemory.StartData = new WidthDataResponse(this.ImageResolution, true);
					lpaMemory.WidthData = new WidthDataResponse(this.ImageResolution, true);

					bb.Append(lpaMemory.StartData.ToBytes());
					// ToBytes output ends in two bytes that are cut off and replaced by CRC_ETX.
					// The same three steps are repeated for every width section appended.
					bb.Remove(bb.Length - 2, 2);
					bb.Append(lpaMemory.StartData.CRC_ETX);

					bb.Append(lpaMemory.WidthData.ToBytes());
					bb.Remove(bb.Length - 2, 2);
					bb.Append(lpaMemory.WidthData.CRC_ETX);
				}
				else
				{
					// Outside learning, the width sections are logged only when both are present
					// and non-blank; otherwise the row holds measurements alone.
					if ((lpaMemory.StartData != null) && (!lpaMemory.StartData.IsBlank) && (lpaMemory.WidthData != null) && (!lpaMemory.WidthData.IsBlank))
					{
						bb.Append(lpaMemory.StartData.ToBytes());
						bb.Remove(bb.Length - 2, 2);
						bb.Append(lpaMemory.StartData.CRC_ETX);

						bb.Append(lpaMemory.WidthData.ToBytes());
						bb.Remove(bb.Length - 2, 2);
						bb.Append(lpaMemory.WidthData.CRC_ETX);
					}
				}

				if (lpaMemory.Measurements != null)
				{
					bb.Append(lpaMemory.Measurements.ToBytes());
				}

				// The background logger gets every non-empty row, whether or not the user has
				// logging switched on.
				if (_model.IsBackgroundLoggingEnabled() && (bb.Length > 0))
				{
					// This is for automatic configuration and will open by passing as a block to acquire the measurement settings
					_model._backGroundLogger.AddNewRow("", _number, bb.ToBytes(0, bb.Length), -1, -1, -1);
				}

				if (_model.State.Logging && (_model._logger != null) && (bb.Length > 0))
				{
					_previousLogRow = _model._logger.AddNewRow("", _number, bb.ToBytes(0, bb.Length), -1, -1, -1);
				}

				// Only new data goes into the in-memory history. It is tagged with the row id of
				// the last logged row, which may be from an earlier call when logging is off.
				if (_isNewData)
				{
					if (_previousLogRow != null)
						lpaMemory.RecId = _previousLogRow.RowID;

					_memory.Add(lpaMemory);
					// Keeps at most 20 entries, dropping the oldest first. GetMemoryCollection
					// relies on this same count.
					if (_memory.Count > 20)
						_memory.RemoveAt(0);
				}

				// Drawing and events are queued to the UI thread without waiting, so this method
				// returns before the image is updated.
				if (_handleNextWorker != null)
					LpaOps.Invoker.BeginInvoke(_handleNextWorker, scanData, _isNewData);
			}
		}
		int _prevTotal;
		Modes _lastMode;
		private void HandleNextWorker(ScanData sd, bool isNewData)
		{
			if (sd == null || sd.Measurements == null || sd.Measurements.WireNumber != _number || sd.StartData == null || sd.WidthData == null)
				return;
			AnalysisMode = sd.Measurements.AnalysisMode;

			ParsedEventArgs pea = new ParsedEventArgs(sd);
			// The image resolution follows the length of the received start data, so later blank
			// packets are built at that size.
			this.ImageResolution = pea.ScanData.StartData.Widths.Length;
			((ScanImageState)this.ScanImage.State).ScanUnits.ProfilePoints = pea.ScanData.StartData.Widths.Length;

            if (isNewData && !sd.StartData.IsBlank && !sd.WidthData.IsBlank)
			{
                // Wire 2 skips the counters and trends when its analysis reports an error, because
                // that case is drawn as a missing wire instead.
                if (sd.Measurements.WireNumber == 1 || (sd.Measurements.WireNumber == 2 && (sd.Measurements.OtherFail & OtherFail.Error) == 0))
					HandleLearnCountersAndTrends(sd.Measurements);
			}

			_sync.SetFrom(this.GetEnabledTolerances());
			_sync.Mode = this.AnalysisMode;
			
			if (!_state.IgnoreDrawImage)
			{
				DrawImage(sd);
			}

			// A change from None to Learning raises Learning, resets the learned width and
			// line-scan values, clears the image, raises DoneParsing and returns early. That early
			// return skips the fail message box for this packet.
			if (_previousFlag == Modes.None && sd.Measurements.ModeFlag == Modes.Learning)
			{
				_previousFlag = sd.Measurements.ModeFlag;

				if (Learning != null)
					Learning(this, null);

				WidthAvgLearned = 0;
				LineScansLearned = 0;
				_scanImage.ClearImage();

				if (DoneParsing != null)
					DoneParsing(this, pea);

				return;
			}
			else if (_previousFlag == Modes.Learning && sd.Measurements.ModeFlag == Modes.None)
			{
				_previousFlag = sd.Measurements.ModeFlag;
				if (sd.Measurements.MeasurementFail == MeasurementFail.None &&
					 sd.Measurements.OtherFail == OtherFail.None &&
					 sd.Measurements.DeviceStatus == DeviceStatus.None &&
					 Learned != null)
				{
					Learned(this, null);

					WidthAvgLearned = LpaOps.GetAvgWidth(sd);
					LineScansLearned = sd.Measurements.LineScans;
				}

			}
			else if (sd.Measurements.ModeFlag == Modes.None && WidthAvgLearned == 0
				&& sd.Measurements.MeasurementFail == MeasurementFail.None
				&& sd.Measurements.OtherFail == OtherFail.None)
			{
				WidthAvgLearned = LpaOps.GetAvgWidth(sd);
				LineScansLearned = sd.Measurements.LineScans;
			}

			if (DoneParsing != null)
			{
				DoneParsing(this, pea);

				if (ShowFailMessage)
				{
					// The fail box is shown only when the total-fail counter changes, so repeating
					// the same packet does not reopen it. _totalFail starts at 0, so the first
					// nonzero count triggers it.
					if (_totalFail != sd.Measurements.Counters.TotalFail)
					{
						_totalFail = sd.Measurements.Counters.TotalFail;
						if (!string.IsNullOrEmpty(pea.FailMessage))
							ShowFailMessageBox(pea.FailMessage);
					}
				}
			}
		}

		private void ShowFailMessageBox(string message)
		{
			// A single fail box is shared by all sets because the field is static. Its title comes
			// from the set that created it, and it is released when its handle is destroyed.
			if (_failMsgBox == null)
			{
				_failMsgBox = new FormFailMsgbox();
				_failMsgBox.HandleDestroyed += _failMsgBox_HandleDestroyed;
				_failMsgBox.Text = this.ToString();
			}
			_failMsgBox.SetMessageText(message, this.WireNumber);

			_failMsgBox.Show();
			_failMsgBox.ShoveToForeground();
		}

		private void _failMsgBox_HandleDestroyed(object sender, EventArgs e)
		{
			_failMsgBox = null;
		}
		public static bool ShowFailMessage
		{
			get;
			set;
		}

		internal void TriggerObjectParsed(object obj)
		{
			if (ObjectParsed != null)
				ObjectParsed(this, obj);
		}

		private void HandleLearnCountersAndTrends(MeasurementsSettings ms)
		{
			bool[] tols = GetEnabledTolerances(ms);

			SetTolerancesEnabled(tols);

			if (!_ignoreSync)
				_sync.SetFrom(tols);

			// This is the transition out of learning. A clean result marks the trends as just
			// learned; a non-measurement failure keeps the learning colours.
			if ((_previousFlag == Modes.Learning) && (ms.ModeFlag == Modes.None))
			{
				// The logic around PostColor is to prevent the flickering that happens after a learn.
				if ((ms.MeasurementFail == MeasurementFail.None) && (ms.OtherFail == OtherFail.None) && (ms.DeviceStatus == DeviceStatus.None))
				{
					foreach (TrendGraph tg in _trends)
					{
						((TrendGraphState)tg.State).IsLearning = false;
						((TrendGraphState)tg.State).IsJustLearned = true;
					}
				}
				else if (ms.MeasurementFail == MeasurementFail.None)
				{
					if ((ms.OtherFail != OtherFail.None) ||
						(ms.DeviceStatus != DeviceStatus.None))
					{

						foreach (TrendGraph tg in _trends)
						{
							((TrendGraphState)tg.State).IsLearning = true; // so front color doesn't tint red
							((TrendGraphState)tg.State).IsJustLearned = false;
						}
					}
				}

				AppendTrendReading(ms);
				SetTrendTargets(ms);
			}
			else if (ms.ModeFlag == Modes.Learning)
			{
				// This condition is always true inside this branch because ModeFlag is Learning.
				// _previousFlag is updated only in HandleNextWorker, after this call.
				if ((_previousFlag != Modes.None) || (ms.ModeFlag != Modes.Learning))
				{
					foreach (TrendGraph tg in _trends)
					{
						((TrendGraphState)tg.State).IsLearning = true; // Set for learn mode colors
						((TrendGraphState)tg.State).IsJustLearned = false;
					}

					AppendTrendReading(ms);
					SetTrendTargets(ms);
				}
			}
			else if (ms.ModeFlag == Modes.None)
			{
				foreach (TrendGraph tg in _trends)
				{
					((TrendGraphState)tg.State).IsLearning = false;
					((TrendGraphState)tg.State).IsJustLearned = false;
				}

				AppendTrendReading(ms);
				SetTrendTargets(ms);
			}
		}

		private void DrawTextIfLearn(MeasurementsSettings ms)
		{
			if (ms == null)
				return;

			int totalcount = ms.Counters.TotalFail + ms.Counters.TotalPass;
			_scanImage.WirePositionUpper = ms.WirePositionUpper;
			if (ms.ModeFlag == Modes.Learning)
			{
				_scanImage.Decorators -= ScanImageDecorators.DrawMissing;
				_scanImage.Decorators += ScanImageDecorators.DrawLearnText;
			}
			else
			{
				// The yellow learn count is cleared only when the counters did not move across the
				// change from Learning to None.
				if ((_prevTotal == totalcount) && (_lastMode == Modes.Learning) && (ms.ModeFlag == Modes.None))
					(_scanImage.State as ScanImageState).LearnYellowCnt = null;
			}
			_prevTotal = ms.Counters.TotalFail + ms.Counters.TotalPass;
			_lastMode = ms.ModeFlag;
		}
		private bool DrawTextIfDisabled(MeasurementsSettings ms)
		{
			_scanImage.Decorators -= ScanImageDecorators.DrawDisableText;

			if (ms == null)
				return false;

			// "Disabled" is shown when seal position is not checked (either disabled, or
			// auto-learn expecting no seal) and every other check is off as well.
			if ((!ms.EnabledBits.SealPosition) || ((ms.OtherBits.AutoLearnEnable) && (ms.SealExpected == SealExpected.NoSeal)))
			{
				if ((!ms.EnabledBits.StripLength) && (!ms.EnabledBits.WirePosition) && (!ms.EnabledBits.ConductorArea) && (!ms.OtherBits.CheckSealMismatch))
				{
					_scanImage.Decorators += ScanImageDecorators.DrawDisableText;
					return true;
				}
			}

			return false;
		}
		#endregion
		#region Methods - Refreshing Image
		/// <summary>
		/// Refreshes the entire LPA set based on journaled memory up to a specificified
		/// number and length.
		/// </summary>
		/// <param name="number">How many memory locations to count to.</param>
		public void RefreshToLog(int number)
		{
			if ((_logConverted == null) || (_logConverted.Count == 0))
				return;

			if (number > _logConverted.Count)
				number = _logConverted.Count;

			if (number < 1)
				number = 1;

			// Reset trends and such
			int logNumber = ((TrendGraphState)_trends[0].State).Parameters.ReadingCount;
			// This shows a window of up to ReadingCount entries ending at the requested entry.
			// Example: number 50 with ReadingCount 30 gives entries 20..49. Number 10 gives index
			// 0 and 10 entries.
			int index = number - logNumber;
			if (index < 0)
			{
				index = 0;
				logNumber = number;
			}

			ConvertedPackage converted = null;
			try
			{
				// Any failure while refreshing is swallowed. LogValueChanged still fires
				// afterwards, with null when the entry could not be read.
				converted = _logConverted[number - 1];
				this._memPeek.SetFrom(converted);

				MeasurementsSettings ms = this._memPeek.Measurements.Settings;
				AnalysisMode = ms.AnalysisMode;
				ColoredParts = converted.ColoredParts;

				int i = 0;
				foreach (TrendGraph tg in _trends)
				{
					((TrendGraphState)tg.State).Positions.LogLineReading = -1;
					List<TrendGraphReading> range = LpaOps.GetTrendRange(_logConverted.GetRange(index, logNumber), (Tolerance)i);
					tg.SetRange(range, number);
					tg.Invalidate();
					i++;
				}


				_previousFlag = ms.ModeFlag;
				SetTrendTargets(ms);

				bool[] tols = GetEnabledTolerances(ms);
				SetTolerancesEnabled(tols);
				_sync.SetFrom(tols);

				// A colour whose ARGB value is -1 (opaque white) is treated as unset, and the
				// default brushes are kept.
				if ((converted.ColoredParts != null) && (converted.ColoredParts.Seal.ToArgb() != -1) && (converted.ColoredParts.Wire.ToArgb() != -1))
				{
					((ScanImageState)this.ScanImage.State).Brushes.Seal = new SolidBrush(converted.ColoredParts.Seal);
					((ScanImageState)this.ScanImage.State).Brushes.Conductor = new SolidBrush(converted.ColoredParts.Wire);
					((ScanImageState)this.ScanImage.State).Brushes.Stripe = new SolidBrush(converted.ColoredParts.Stripe);
				}

				// This must be set before drawing so the scan data is built as a log entry;
				// HandleNext resets it to false for live scans.
				LpaOps.IsLogViewer = true;
				DrawImage(converted);
			}
			catch
			{ }

			if (LogValueChanged != null)
				LogValueChanged(this, new LogValueChangedEventArgs(converted));
		}

		/// <summary>
		/// Refreshes everything based on the memory of the LPA set.
		/// </summary>
		/// <param name="number">How many memory locations to count to.</param>
		public void RefreshToMemory(int number, List<LpaSetMemory> memory)
		{
			if (memory.Count == 0)
				return;

			if (number > memory.Count)
				number = memory.Count;

			if (number < 1)
				number = 1;

			this.RefreshToMemory(memory[number - 1]);
		}

		/// <summary>
		/// Refreshes graph to specified packages.
		/// </summary>
		/// <param name="current"></param>
		public void RefreshToMemory(LpaSetMemory current)
		{
			if (current.Measurements != null)
			{
				_sync.Reset();
				
				this._scanImage.Message = UpdateImageMessage(current.Measurements.Settings);
				DrawImage(current);
			}
		}
		#endregion
		#region Methods - Getting Current statuses
		/// <summary>
		/// Uses ReadMeasurements to attempt to get the enabled tolerences. In the event this
		/// attempt fails a default is returned.
		/// </summary>
		/// <returns>All false if in log manner.</returns>
		public bool[] GetEnabledTolerances()
		{
			// Without a cached peek this makes a synchronous read on the connection. When that
			// fails, every tolerance reports as disabled.
			if (_memPeek.Measurements == null)
				ReadMeasurements();

			if (_memPeek.Measurements != null)
				return GetEnabledTolerances(_memPeek.Measurements.Settings);
			else
				return new bool[TrendCountSlug];
		}

		/// <summary>
		/// Calculates which analysis properties will be enabled based on the LPA settings passed.
		/// </summary>
		/// <param name="s">A LPA settings object.</param>
		/// <returns>A list of booleans. The enumeration starting from 0 will indicate which of the
		/// tolerances are enabled or disabled in the following order: StripLength, ConductorArea,
		/// WirePosition, SealPosition. The last entry is always false.</returns>
		public bool[] GetEnabledTolerances(MeasurementsSettings s)
		{
			bool[] tols = new bool[TrendCountSlug];
			EnabledBits bits = s.EnabledBits;
			bool isSealFound;
			// In seal-strip auto-learn mode, seal position follows whether a seal was found rather
			// than the enable bit.
			tols[(int)Tolerance.SealPosition] = IsAutoLearnOn(s, out isSealFound) ? isSealFound : bits.SealPosition;
			tols[(int)Tolerance.WirePosition] = bits.WirePosition;
			tols[(int)Tolerance.StripLength] = bits.StripLength;
			tols[(int)Tolerance.ConductorArea] = bits.ConductorArea;

			return tols;
		}

		/// <summary>
		/// Indicates if auto learn is on or not
		/// </summary>
		/// <param name="ms">measurement subject</param>
		/// <returns></returns>
		public bool IsAutoLearnOn(MeasurementsSettings ms, out bool isSealFound)
		{
			isSealFound = false;
			// This uses a non-short-circuit &, so AutoLearnEnable is always read. The result
			// matches &&.
			bool isAutoLearn = (ms.AnalysisMode == AnalysisMode.SealStrip) & ms.OtherBits.AutoLearnEnable;

			if (isAutoLearn)
			{
				isSealFound = (ms.SealExpected == SealExpected.SealFound);
			}

			return isAutoLearn;
		}

		#endregion
		#region Methods - Misc
		/// <summary>
		/// Gets the last twenty LPA set memory entries.
		/// </summary>
		/// <param name="memory">The resultant last twenty LPA set memory objects.</param>
		public void GetMemoryCollection(out List<LpaSetMemory> memory)
		{
			int i = 20; // Number of objects to retrieve from memory below
			if (i > _memory.Count) i = _memory.Count;

			// Returns a copy of up to the last 20 entries. An empty memory gives an empty list.
			memory = _memory.GetRange(_memory.Count - i, i);
		}


		/// <summary>
		/// Sets the wire set's log.
		/// </summary>
		/// <param name="entries">A collection of <see cref="ConvertedPackage"/> entries.</param>
		internal void SetLog(List<ConvertedPackage> entries)
		{
			_logConverted.Clear();

			foreach (ConvertedPackage cp in entries)
				_logConverted.Add(cp);
		}

		/// <summary>
		/// This method verifies the responses in the LPA wire set.
		/// This impacts <see cref="MemoryPeek"/> and <see cref="State"/> properties. If responses
		/// are missing, the peek instance may need to be resynchronized with the logging instance.
		/// <p>Ideally this isn't needed, but there is lack of certainty about the nature of 
		/// the intended backend such as database, network service, etc.</p>
		/// </summary>
		/// <returns>True if all were successfully initialized or false if not.</returns>
		public bool VerifyResponses()
		{
			return this.QueueCommonCheck() == ErrorCode.None;
		}

		/// <summary>
		/// Load colors for set incase of external modification of LpaSettings after the wire set has been 
		/// initialized.
		/// </summary>
		public void LoadColors()
		{
			((ScanImageState)_scanImage.State).Colors = LpaSettings.Colors.ImageColors;
			_scanImage.Invalidate();

			for (int i = 0; i < _trends.Count; i++)
			{
				((TrendGraphState)_trends[i].State).Colors = LpaSettings.Colors.TrendColors;
				_trends[i].Invalidate();
			}
		}


		#endregion
		#region Fields - Statics
		private static PropertyInfo[] _toleranceProperties = typeof(ITolerances).GetProperties();
		#endregion
	}
}
