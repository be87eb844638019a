namespace WireScan
{
  partial class ImageForm
  {
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageForm));
      System.Windows.Forms.ToolStrip toolStrip2;
      this._tsStatus = new System.Windows.Forms.ToolStripLabel();
      this._tsChecksumCount = new System.Windows.Forms.ToolStripLabel();
      this._tsCountMismatch = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
      this._toolStripBottom = new System.Windows.Forms.ToolStrip();
      this._tsTransmit = new System.Windows.Forms.ToolStripLabel();
      this._tsReceive = new System.Windows.Forms.ToolStripLabel();
      System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
      this._tsComm = new System.Windows.Forms.ToolStripDropDownButton();
      System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
      this._tsLogStatus = new System.Windows.Forms.ToolStripLabel();
      System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
      this._tsCurrentProfile = new System.Windows.Forms.ToolStripLabel();
      this._tsFirmVersion = new System.Windows.Forms.ToolStripLabel();
      this._toolCommand = new System.Windows.Forms.ToolStrip();
      this._tsLearn = new System.Windows.Forms.ToolStripSplitButton();
      this._tsLearnBoth = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this._tsSetAllLearn = new System.Windows.Forms.ToolStripMenuItem();
      this._tsProfile = new System.Windows.Forms.ToolStripButton();
      this._tsAnalysisSetup = new System.Windows.Forms.ToolStripButton();
      this._tsLogging = new System.Windows.Forms.ToolStripDropDownButton();
      this._tsLogStartNew = new System.Windows.Forms.ToolStripMenuItem();
      this._tsLogStartAppend = new System.Windows.Forms.ToolStripMenuItem();
      this._tsStopLog = new System.Windows.Forms.ToolStripMenuItem();
      this._tsLPA = new System.Windows.Forms.ToolStripDropDownButton();
      this._tsName = new System.Windows.Forms.ToolStripMenuItem();
      this._tsFlipHorz = new System.Windows.Forms.ToolStripMenuItem();
      this._tsDisableLPA = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
      this._tsMachineSetup = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this._tsConnectDevice = new System.Windows.Forms.ToolStripMenuItem();
      this._tsRemoveDevice = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this._tsFirmware = new System.Windows.Forms.ToolStripMenuItem();
      this._tsClear = new System.Windows.Forms.ToolStripDropDownButton();
      this._tsClearCounter1 = new System.Windows.Forms.ToolStripMenuItem();
      this._tsClearCounter2 = new System.Windows.Forms.ToolStripMenuItem();
      this._tsClearCounterBoth = new System.Windows.Forms.ToolStripMenuItem();
      this._tsClearTrend1 = new System.Windows.Forms.ToolStripMenuItem();
      this._tsClearTrend2 = new System.Windows.Forms.ToolStripMenuItem();
      this._tsClearTrendBoth = new System.Windows.Forms.ToolStripMenuItem();
      this._tsClearAll = new System.Windows.Forms.ToolStripMenuItem();
      this._tsMaintenance = new System.Windows.Forms.ToolStripDropDownButton();
      this._tsCalibrateCCD = new System.Windows.Forms.ToolStripMenuItem();
      this._tsHardwareStatus = new System.Windows.Forms.ToolStripMenuItem();
      this._tsRealTime = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this._tsGlobalDefaults = new System.Windows.Forms.ToolStripMenuItem();
      this._tsPopup = new System.Windows.Forms.ToolStripButton();
      this._tsMore = new System.Windows.Forms.ToolStripDropDownButton();
      this._toolContainer = new System.Windows.Forms.ToolStripContainer();
      this._tableTiled = new System.Windows.Forms.FlowLayoutPanel();
      this._panContainer = new System.Windows.Forms.Panel();
      this._tsCommClose = new System.Windows.Forms.ToolStripMenuItem();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      toolStrip2 = new System.Windows.Forms.ToolStrip();
      toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      toolStrip2.SuspendLayout();
      this._toolStripBottom.SuspendLayout();
      this._toolCommand.SuspendLayout();
      this._toolContainer.BottomToolStripPanel.SuspendLayout();
      this._toolContainer.ContentPanel.SuspendLayout();
      this._toolContainer.LeftToolStripPanel.SuspendLayout();
      this._toolContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip2
      // 
      toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
      toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsStatus,
            this._tsChecksumCount,
            this._tsCountMismatch});
      toolStrip2.Location = new System.Drawing.Point(0, 0);
      toolStrip2.Name = "toolStrip2";
      toolStrip2.Size = new System.Drawing.Size(658, 25);
      toolStrip2.Stretch = true;
      toolStrip2.TabIndex = 1;
      toolStrip2.DoubleClick += new System.EventHandler(this.OnSecretOptions);
      // 
      // _tsStatus
      // 
      this._tsStatus.Name = "_tsStatus";
      this._tsStatus.Size = new System.Drawing.Size(0, 22);
      // 
      // _tsChecksumCount
      // 
      this._tsChecksumCount.Name = "_tsChecksumCount";
      this._tsChecksumCount.Size = new System.Drawing.Size(117, 22);
      this._tsChecksumCount.Text = "Checksum count = 0";
      // 
      // _tsCountMismatch
      // 
      this._tsCountMismatch.Name = "_tsCountMismatch";
      this._tsCountMismatch.Size = new System.Drawing.Size(148, 22);
      this._tsCountMismatch.Text = "Swipe count mismatch = 0";
      // 
      // toolStripSeparator4
      // 
      toolStripSeparator4.Name = "toolStripSeparator4";
      toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator2
      // 
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      toolStripSeparator2.Visible = false;
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = "toolStripSeparator1";
      toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator10
      // 
      this.toolStripSeparator10.Name = "toolStripSeparator10";
      this.toolStripSeparator10.Size = new System.Drawing.Size(177, 6);
      // 
      // toolStripSeparator11
      // 
      this.toolStripSeparator11.Name = "toolStripSeparator11";
      this.toolStripSeparator11.Size = new System.Drawing.Size(177, 6);
      // 
      // _toolStripBottom
      // 
      this._toolStripBottom.Dock = System.Windows.Forms.DockStyle.None;
      this._toolStripBottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this._toolStripBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsTransmit,
            this._tsReceive,
            toolStripSeparator4,
            this._tsComm,
            toolStripSeparator2,
            this._tsLogStatus,
            toolStripSeparator1,
            this._tsCurrentProfile,
            this._tsFirmVersion});
      this._toolStripBottom.Location = new System.Drawing.Point(0, 25);
      this._toolStripBottom.Name = "_toolStripBottom";
      this._toolStripBottom.Size = new System.Drawing.Size(658, 25);
      this._toolStripBottom.Stretch = true;
      this._toolStripBottom.TabIndex = 2;
      // 
      // _tsTransmit
      // 
      this._tsTransmit.Name = "_tsTransmit";
      this._tsTransmit.Size = new System.Drawing.Size(53, 22);
      this._tsTransmit.Text = "Transmit";
      // 
      // _tsReceive
      // 
      this._tsReceive.Name = "_tsReceive";
      this._tsReceive.Size = new System.Drawing.Size(47, 22);
      this._tsReceive.Text = "Receive";
      // 
      // _tsComm
      // 
      this._tsComm.AutoToolTip = false;
      this._tsComm.Image = global::WireScan.Properties.Resources.disconnect;
      this._tsComm.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsComm.Name = "_tsComm";
      this._tsComm.Size = new System.Drawing.Size(98, 22);
      this._tsComm.Text = "Connection";
      this._tsComm.ToolTipText = "Click to select communication options";
      this._tsComm.Visible = false;
      // 
      // _tsLogStatus
      // 
      this._tsLogStatus.Image = global::WireScan.Properties.Resources.book_go;
      this._tsLogStatus.Name = "_tsLogStatus";
      this._tsLogStatus.Size = new System.Drawing.Size(90, 22);
      this._tsLogStatus.Text = "Logging: Off";
      // 
      // _tsCurrentProfile
      // 
      this._tsCurrentProfile.Image = global::WireScan.Properties.Resources.folder;
      this._tsCurrentProfile.Name = "_tsCurrentProfile";
      this._tsCurrentProfile.Size = new System.Drawing.Size(16, 22);
      this._tsCurrentProfile.Text = "";
      // 
      // _tsFirmVersion
      // 
      this._tsFirmVersion.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this._tsFirmVersion.Name = "_tsFirmVersion";
      this._tsFirmVersion.Size = new System.Drawing.Size(56, 22);
      this._tsFirmVersion.Text = "Firmware";
      // 
      // _toolCommand
      // 
      this._toolCommand.BackColor = System.Drawing.Color.LightSteelBlue;
      this._toolCommand.Dock = System.Windows.Forms.DockStyle.None;
      this._toolCommand.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      this._toolCommand.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this._toolCommand.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLearn,
            this._tsProfile,
            this._tsAnalysisSetup,
            this._tsLogging,
            this._tsLPA,
            this._tsClear,
            this._tsMaintenance,
            this._tsPopup,
            this._tsMore});
      this._toolCommand.Location = new System.Drawing.Point(0, 0);
      this._toolCommand.Name = "_toolCommand";
      this._toolCommand.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
      this._toolCommand.Size = new System.Drawing.Size(77, 646);
      this._toolCommand.Stretch = true;
      this._toolCommand.TabIndex = 0;
      this._toolCommand.TabStop = true;
      this._toolCommand.Text = "toolStrip1";
      // 
      // _tsLearn
      // 
      this._tsLearn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLearnBoth,
            this.toolStripSeparator6,
            this._tsSetAllLearn});
      this._tsLearn.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._tsLearn.Image = global::WireScan.Properties.Resources.Chalkboard;
      this._tsLearn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._tsLearn.ImageTransparentColor = System.Drawing.Color.Black;
      this._tsLearn.Name = "_tsLearn";
      this._tsLearn.Size = new System.Drawing.Size(75, 64);
      this._tsLearn.Tag = "LearnBtn";
      this._tsLearn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this._tsLearn.ButtonClick += new System.EventHandler(this.OnLearnSet);
      // 
      // _tsLearnBoth
      // 
      this._tsLearnBoth.Image = global::WireScan.Properties.Resources.Chalkboardx16;
      this._tsLearnBoth.Name = "_tsLearnBoth";
      this._tsLearnBoth.ShortcutKeys = System.Windows.Forms.Keys.F3;
      this._tsLearnBoth.Size = new System.Drawing.Size(243, 26);
      this._tsLearnBoth.Text = "Both";
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new System.Drawing.Size(240, 6);
      // 
      // _tsSetAllLearn
      // 
      this._tsSetAllLearn.Image = global::WireScan.Properties.Resources.Chalkboardx16;
      this._tsSetAllLearn.Name = "_tsSetAllLearn";
      this._tsSetAllLearn.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Shift)));
      this._tsSetAllLearn.Size = new System.Drawing.Size(243, 26);
      this._tsSetAllLearn.Text = "Learn All LPAs";
      // 
      // _tsProfile
      // 
      this._tsProfile.Image = global::WireScan.Properties.Resources.PartsFolder;
      this._tsProfile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._tsProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsProfile.Name = "_tsProfile";
      this._tsProfile.Size = new System.Drawing.Size(75, 52);
      this._tsProfile.Tag = "ProfileBtn";
      this._tsProfile.Click += new System.EventHandler(this.OnProfile);
      // 
      // _tsAnalysisSetup
      // 
      this._tsAnalysisSetup.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._tsAnalysisSetup.Image = global::WireScan.Properties.Resources.analysis3;
      this._tsAnalysisSetup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._tsAnalysisSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsAnalysisSetup.Name = "_tsAnalysisSetup";
      this._tsAnalysisSetup.Size = new System.Drawing.Size(75, 64);
      this._tsAnalysisSetup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this._tsAnalysisSetup.Click += new System.EventHandler(this.OnAnalysis);
      // 
      // _tsLogging
      // 
      this._tsLogging.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsLogStartNew,
            this._tsLogStartAppend,
            this._tsStopLog});
      this._tsLogging.Image = global::WireScan.Properties.Resources.DataLog;
      this._tsLogging.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._tsLogging.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsLogging.Name = "_tsLogging";
      this._tsLogging.Size = new System.Drawing.Size(75, 64);
      // 
      // _tsLogStartNew
      // 
      this._tsLogStartNew.Image = global::WireScan.Properties.Resources.book_add;
      this._tsLogStartNew.Name = "_tsLogStartNew";
      this._tsLogStartNew.Size = new System.Drawing.Size(151, 26);
      this._tsLogStartNew.Text = "New...";
      this._tsLogStartNew.Click += new System.EventHandler(this.OnLogNew);
      // 
      // _tsLogStartAppend
      // 
      this._tsLogStartAppend.Image = global::WireScan.Properties.Resources.book_link;
      this._tsLogStartAppend.Name = "_tsLogStartAppend";
      this._tsLogStartAppend.Size = new System.Drawing.Size(151, 26);
      this._tsLogStartAppend.Text = "Append...";
      this._tsLogStartAppend.Click += new System.EventHandler(this.OnLogAppend);
      // 
      // _tsStopLog
      // 
      this._tsStopLog.Image = global::WireScan.Properties.Resources.stop;
      this._tsStopLog.Name = "_tsStopLog";
      this._tsStopLog.Size = new System.Drawing.Size(151, 26);
      this._tsStopLog.Text = "Stop";
      this._tsStopLog.Click += new System.EventHandler(this.OnLogStop);
      // 
      // _tsLPA
      // 
      this._tsLPA.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsName,
            this._tsFlipHorz,
            this._tsDisableLPA,
            this.toolStripSeparator9,
            this._tsMachineSetup,
            this.toolStripSeparator5,
            this._tsConnectDevice,
            this._tsRemoveDevice,
            this.toolStripSeparator3,
            this._tsFirmware});
      this._tsLPA.Image = global::WireScan.Properties.Resources.LPA58_x64;
      this._tsLPA.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._tsLPA.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsLPA.Name = "_tsLPA";
      this._tsLPA.Size = new System.Drawing.Size(75, 68);
      // 
      // _tsName
      // 
      this._tsName.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      this._tsName.Image = global::WireScan.Properties.Resources.font;
      this._tsName.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsName.Name = "_tsName";
      this._tsName.Size = new System.Drawing.Size(257, 26);
      this._tsName.Text = "Name";
      // 
      // _tsFlipHorz
      // 
      this._tsFlipHorz.Image = global::WireScan.Properties.Resources.arrow_redo;
      this._tsFlipHorz.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsFlipHorz.Name = "_tsFlipHorz";
      this._tsFlipHorz.Size = new System.Drawing.Size(257, 26);
      this._tsFlipHorz.Text = "Flip Horizontally";
      this._tsFlipHorz.Click += new System.EventHandler(this.OnFlipHorizontal);
      // 
      // _tsDisableLPA
      // 
      this._tsDisableLPA.Image = global::WireScan.Properties.Resources.stop;
      this._tsDisableLPA.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsDisableLPA.Name = "_tsDisableLPA";
      this._tsDisableLPA.Size = new System.Drawing.Size(257, 26);
      this._tsDisableLPA.Text = "Disable";
      this._tsDisableLPA.Click += new System.EventHandler(this.OnDisableLPA);
      // 
      // toolStripSeparator9
      // 
      this.toolStripSeparator9.Name = "toolStripSeparator9";
      this.toolStripSeparator9.Size = new System.Drawing.Size(254, 6);
      // 
      // _tsMachineSetup
      // 
      this._tsMachineSetup.Image = global::WireScan.Properties.Resources.wrench_orange;
      this._tsMachineSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsMachineSetup.Name = "_tsMachineSetup";
      this._tsMachineSetup.Size = new System.Drawing.Size(257, 26);
      this._tsMachineSetup.Text = "Machine Configuration...";
      this._tsMachineSetup.Click += new System.EventHandler(this.OnMachSetup);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(254, 6);
      // 
      // _tsConnectDevice
      // 
      this._tsConnectDevice.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      this._tsConnectDevice.Image = global::WireScan.Properties.Resources.connect;
      this._tsConnectDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsConnectDevice.Name = "_tsConnectDevice";
      this._tsConnectDevice.Size = new System.Drawing.Size(257, 26);
      this._tsConnectDevice.Text = "Connect Device";
      this._tsConnectDevice.Click += new System.EventHandler(this.OnDeviceConnect);
      // 
      // _tsRemoveDevice
      // 
      this._tsRemoveDevice.Font = new System.Drawing.Font("Trebuchet MS", 12F);
      this._tsRemoveDevice.Image = global::WireScan.Properties.Resources.delete;
      this._tsRemoveDevice.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsRemoveDevice.Name = "_tsRemoveDevice";
      this._tsRemoveDevice.Size = new System.Drawing.Size(257, 26);
      this._tsRemoveDevice.Text = "Remove Device";
      this._tsRemoveDevice.Click += new System.EventHandler(this.OnPurgeDevice);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(254, 6);
      // 
      // _tsFirmware
      // 
      this._tsFirmware.Image = global::WireScan.Properties.Resources.information;
      this._tsFirmware.Name = "_tsFirmware";
      this._tsFirmware.Size = new System.Drawing.Size(257, 26);
      this._tsFirmware.Text = "Firmware";
      this._tsFirmware.Click += new System.EventHandler(this.OnRevisionClick);
      // 
      // _tsClear
      // 
      this._tsClear.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsClearCounter1,
            this._tsClearCounter2,
            this._tsClearCounterBoth,
            this.toolStripSeparator10,
            this._tsClearTrend1,
            this._tsClearTrend2,
            this._tsClearTrendBoth,
            this.toolStripSeparator11,
            this._tsClearAll});
      this._tsClear.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._tsClear.Image = global::WireScan.Properties.Resources.clean;
      this._tsClear.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._tsClear.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsClear.Name = "_tsClear";
      this._tsClear.Size = new System.Drawing.Size(75, 64);
      this._tsClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // _tsClearCounter1
      // 
      this._tsClearCounter1.Image = global::WireScan.Properties.Resources.chart_bar_delete;
      this._tsClearCounter1.Name = "_tsClearCounter1";
      this._tsClearCounter1.Size = new System.Drawing.Size(180, 26);
      this._tsClearCounter1.Text = "Counters 1";
      // 
      // _tsClearCounter2
      // 
      this._tsClearCounter2.Image = global::WireScan.Properties.Resources.chart_bar_delete;
      this._tsClearCounter2.Name = "_tsClearCounter2";
      this._tsClearCounter2.Size = new System.Drawing.Size(180, 26);
      this._tsClearCounter2.Text = "Counters 2";
      // 
      // _tsClearCounterBoth
      // 
      this._tsClearCounterBoth.Image = global::WireScan.Properties.Resources.chart_bar_delete;
      this._tsClearCounterBoth.Name = "_tsClearCounterBoth";
      this._tsClearCounterBoth.Size = new System.Drawing.Size(180, 26);
      this._tsClearCounterBoth.Text = "Both Counters";
      // 
      // _tsClearTrend1
      // 
      this._tsClearTrend1.Image = global::WireScan.Properties.Resources.chart_curve;
      this._tsClearTrend1.Name = "_tsClearTrend1";
      this._tsClearTrend1.Size = new System.Drawing.Size(180, 26);
      this._tsClearTrend1.Text = "Trends 1";
      // 
      // _tsClearTrend2
      // 
      this._tsClearTrend2.Image = global::WireScan.Properties.Resources.chart_curve;
      this._tsClearTrend2.Name = "_tsClearTrend2";
      this._tsClearTrend2.Size = new System.Drawing.Size(180, 26);
      this._tsClearTrend2.Text = "Trends 2";
      // 
      // _tsClearTrendBoth
      // 
      this._tsClearTrendBoth.Image = global::WireScan.Properties.Resources.chart_curve;
      this._tsClearTrendBoth.Name = "_tsClearTrendBoth";
      this._tsClearTrendBoth.Size = new System.Drawing.Size(180, 26);
      this._tsClearTrendBoth.Text = "Both Trends";
      // 
      // _tsClearAll
      // 
      this._tsClearAll.Image = global::WireScan.Properties.Resources.cross;
      this._tsClearAll.Name = "_tsClearAll";
      this._tsClearAll.Size = new System.Drawing.Size(180, 26);
      this._tsClearAll.Text = "All";
      // 
      // _tsMaintenance
      // 
      this._tsMaintenance.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsCalibrateCCD,
            this._tsHardwareStatus,
            this._tsRealTime,
            this.toolStripSeparator7,
            this._tsGlobalDefaults});
      this._tsMaintenance.Image = global::WireScan.Properties.Resources.tools;
      this._tsMaintenance.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._tsMaintenance.ImageTransparentColor = System.Drawing.Color.Black;
      this._tsMaintenance.Name = "_tsMaintenance";
      this._tsMaintenance.Size = new System.Drawing.Size(75, 64);
      // 
      // _tsCalibrateCCD
      // 
      this._tsCalibrateCCD.Image = global::WireScan.Properties.Resources.contrast;
      this._tsCalibrateCCD.Name = "_tsCalibrateCCD";
      this._tsCalibrateCCD.Size = new System.Drawing.Size(214, 26);
      this._tsCalibrateCCD.Text = "Calibrate CCD...";
      this._tsCalibrateCCD.Click += new System.EventHandler(this.OnCalibrateCCD);
      // 
      // _tsHardwareStatus
      // 
      this._tsHardwareStatus.Enabled = false;
      this._tsHardwareStatus.Image = global::WireScan.Properties.Resources.chart_organisation;
      this._tsHardwareStatus.Name = "_tsHardwareStatus";
      this._tsHardwareStatus.Size = new System.Drawing.Size(214, 26);
      this._tsHardwareStatus.Text = "Hardware Status...";
      this._tsHardwareStatus.Click += new System.EventHandler(this.OnHardwareStatus);
      // 
      // _tsRealTime
      // 
      this._tsRealTime.Image = global::WireScan.Properties.Resources.camera;
      this._tsRealTime.Name = "_tsRealTime";
      this._tsRealTime.Size = new System.Drawing.Size(214, 26);
      this._tsRealTime.Text = "Realtime...";
      this._tsRealTime.Click += new System.EventHandler(this.OnRealtimeTool);
      // 
      // toolStripSeparator7
      // 
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      this.toolStripSeparator7.Size = new System.Drawing.Size(211, 6);
      // 
      // _tsGlobalDefaults
      // 
      this._tsGlobalDefaults.Image = global::WireScan.Properties.Resources.table_refresh;
      this._tsGlobalDefaults.Name = "_tsGlobalDefaults";
      this._tsGlobalDefaults.Size = new System.Drawing.Size(214, 26);
      this._tsGlobalDefaults.Text = "Global Defaults...";
      this._tsGlobalDefaults.Click += new System.EventHandler(this.OnResetDefaults);
      // 
      // _tsPopup
      // 
      this._tsPopup.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._tsPopup.Image = global::WireScan.Properties.Resources.SwitchToPopup;
      this._tsPopup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._tsPopup.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsPopup.Name = "_tsPopup";
      this._tsPopup.Size = new System.Drawing.Size(75, 68);
      this._tsPopup.Click += new System.EventHandler(this.OnPopup);
      // 
      // _tsMore
      // 
      this._tsMore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this._tsMore.Image = global::WireScan.Properties.Resources.HandPointRight;
      this._tsMore.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this._tsMore.ImageTransparentColor = System.Drawing.Color.Magenta;
      this._tsMore.Name = "_tsMore";
      this._tsMore.Size = new System.Drawing.Size(75, 52);
      this._tsMore.Text = "toolStripDropDownButton1";
      this._tsMore.Visible = false;
      // 
      // _toolContainer
      // 
      // 
      // _toolContainer.BottomToolStripPanel
      // 
      this._toolContainer.BottomToolStripPanel.Controls.Add(toolStrip2);
      this._toolContainer.BottomToolStripPanel.Controls.Add(this._toolStripBottom);
      this._toolContainer.BottomToolStripPanel.MinimumSize = new System.Drawing.Size(0, 50);
      // 
      // _toolContainer.ContentPanel
      // 
      this._toolContainer.ContentPanel.Controls.Add(this._tableTiled);
      this._toolContainer.ContentPanel.Controls.Add(this._panContainer);
      this._toolContainer.ContentPanel.Size = new System.Drawing.Size(581, 646);
      this._toolContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      // 
      // _toolContainer.LeftToolStripPanel
      // 
      this._toolContainer.LeftToolStripPanel.Controls.Add(this._toolCommand);
      this._toolContainer.Location = new System.Drawing.Point(0, 0);
      this._toolContainer.Name = "_toolContainer";
      this._toolContainer.Size = new System.Drawing.Size(658, 721);
      this._toolContainer.TabIndex = 0;
      this._toolContainer.Text = "toolStripContainer2";
      // 
      // _tableTiled
      // 
      this._tableTiled.BackColor = System.Drawing.Color.Transparent;
      this._tableTiled.Location = new System.Drawing.Point(0, 0);
      this._tableTiled.Margin = new System.Windows.Forms.Padding(0);
      this._tableTiled.Name = "_tableTiled";
      this._tableTiled.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
      this._tableTiled.Size = new System.Drawing.Size(529, 608);
      this._tableTiled.TabIndex = 1;
      this._tableTiled.Visible = false;
      // 
      // _panContainer
      // 
      this._panContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this._panContainer.Location = new System.Drawing.Point(0, 0);
      this._panContainer.Name = "_panContainer";
      this._panContainer.Size = new System.Drawing.Size(581, 646);
      this._panContainer.TabIndex = 1;
      // 
      // _tsCommClose
      // 
      this._tsCommClose.Image = global::WireScan.Properties.Resources.disconnect;
      this._tsCommClose.Name = "_tsCommClose";
      this._tsCommClose.Size = new System.Drawing.Size(111, 22);
      this._tsCommClose.Text = "Disconnect";
      // 
      // ImageForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(658, 721);
      this.Controls.Add(this._toolContainer);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(320, 240);
      this.Name = "ImageForm";
      this.Activated += new System.EventHandler(this.OnChildActivated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnImageFormClosing);
      this.Load += new System.EventHandler(this.OnImageFormLoad);
      this.Shown += new System.EventHandler(this.OnFormShown);
      toolStrip2.ResumeLayout(false);
      toolStrip2.PerformLayout();
      this._toolStripBottom.ResumeLayout(false);
      this._toolStripBottom.PerformLayout();
      this._toolCommand.ResumeLayout(false);
      this._toolCommand.PerformLayout();
      this._toolContainer.BottomToolStripPanel.ResumeLayout(false);
      this._toolContainer.BottomToolStripPanel.PerformLayout();
      this._toolContainer.ContentPanel.ResumeLayout(false);
      this._toolContainer.LeftToolStripPanel.ResumeLayout(false);
      this._toolContainer.LeftToolStripPanel.PerformLayout();
      this._toolContainer.ResumeLayout(false);
      this._toolContainer.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
