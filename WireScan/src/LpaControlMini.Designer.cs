namespace WireScan
{
	partial class LpaControlMini
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.TableLayoutPanel _tableLayoutPanel1;
			Talrenix.Imaging.TrendGraphState trendGraphState1 = new Talrenix.Imaging.TrendGraphState();
			Talrenix.Imaging.TrendGraphColors trendGraphColors1 = new Talrenix.Imaging.TrendGraphColors();
			Talrenix.Imaging.TrendGraphState trendGraphState2 = new Talrenix.Imaging.TrendGraphState();
			Talrenix.Imaging.TrendGraphColors trendGraphColors2 = new Talrenix.Imaging.TrendGraphColors();
			Talrenix.Imaging.TrendGraphState trendGraphState3 = new Talrenix.Imaging.TrendGraphState();
			Talrenix.Imaging.TrendGraphColors trendGraphColors3 = new Talrenix.Imaging.TrendGraphColors();
			Talrenix.Imaging.TrendGraphState trendGraphState4 = new Talrenix.Imaging.TrendGraphState();
			Talrenix.Imaging.TrendGraphColors trendGraphColors4 = new Talrenix.Imaging.TrendGraphColors();
			this._splitContainer = new System.Windows.Forms.SplitContainer();
			this._panelImage = new System.Windows.Forms.Panel();
			this._txtComment = new System.Windows.Forms.TextBox();
			this._scanImage = new Talrenix.Lpa.Imaging.ScanImage();
			this._lblLogCount = new System.Windows.Forms.Label();
			this._chkHold = new System.Windows.Forms.CheckBox();
			this._btnSet = new System.Windows.Forms.Button();
			this._lblComment = new System.Windows.Forms.Label();
			this._hScrollMemory = new System.Windows.Forms.HScrollBar();
			this._panelGraphics = new System.Windows.Forms.Panel();
			this._tabControl1 = new System.Windows.Forms.TabControl();
			this._tpStripLen = new System.Windows.Forms.TabPage();
			this._trendGraph1 = new Talrenix.Imaging.TrendGraph();
			this._tpCondArea = new System.Windows.Forms.TabPage();
			this._trendGraph2 = new Talrenix.Imaging.TrendGraph();
			this._tpSealPos = new System.Windows.Forms.TabPage();
			this._trendGraph3 = new Talrenix.Imaging.TrendGraph();
			this._tpWirePos = new System.Windows.Forms.TabPage();
			this._trendGraph4 = new Talrenix.Imaging.TrendGraph();
			this._panelProd = new System.Windows.Forms.Panel();
			this._splitCounters = new System.Windows.Forms.SplitContainer();
			this._btnShowFails = new System.Windows.Forms.Button();
			this._panelCounters = new System.Windows.Forms.Panel();
			this._panelFaultCntr = new System.Windows.Forms.Panel();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._tsScrollDefault = new System.Windows.Forms.ToolStripMenuItem();
			this._tsScrollComments = new System.Windows.Forms.ToolStripMenuItem();
			this._tsScrollFaults = new System.Windows.Forms.ToolStripMenuItem();
			this._tsScrollPasses = new System.Windows.Forms.ToolStripMenuItem();
			_tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			_tableLayoutPanel1.SuspendLayout();
			this._splitContainer.Panel1.SuspendLayout();
			this._splitContainer.Panel2.SuspendLayout();
			this._splitContainer.SuspendLayout();
			this._panelImage.SuspendLayout();
			this._tabControl1.SuspendLayout();
			this._tpStripLen.SuspendLayout();
			this._tpCondArea.SuspendLayout();
			this._tpSealPos.SuspendLayout();
			this._tpWirePos.SuspendLayout();
			this._splitCounters.Panel1.SuspendLayout();
			this._splitCounters.Panel2.SuspendLayout();
			this._splitCounters.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel1
			// 
			_tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			_tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
			_tableLayoutPanel1.ColumnCount = 2;
			_tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 275F));
			_tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			_tableLayoutPanel1.Controls.Add(this._splitContainer, 0, 0);
			_tableLayoutPanel1.Controls.Add(this._tabControl1, 1, 0);
			_tableLayoutPanel1.Controls.Add(this._panelProd, 0, 2);
			_tableLayoutPanel1.Controls.Add(this._splitCounters, 1, 1);
			_tableLayoutPanel1.Location = new System.Drawing.Point(3, 0);
			_tableLayoutPanel1.Name = "_tableLayoutPanel1";
			_tableLayoutPanel1.RowCount = 3;
			_tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.75F));
			_tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 39.5F));
			_tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.75F));
			_tableLayoutPanel1.Size = new System.Drawing.Size(697, 400);
			_tableLayoutPanel1.TabIndex = 0;
			// 
			// _splitContainer
			// 
			this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitContainer.Location = new System.Drawing.Point(0, 0);
			this._splitContainer.Margin = new System.Windows.Forms.Padding(0);
			this._splitContainer.Name = "_splitContainer";
			this._splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// _splitContainer.Panel1
			// 
			this._splitContainer.Panel1.Controls.Add(this._panelImage);
			this._splitContainer.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			// 
			// _splitContainer.Panel2
			// 
			this._splitContainer.Panel2.Controls.Add(this._panelGraphics);
			this._splitContainer.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			_tableLayoutPanel1.SetRowSpan(this._splitContainer, 2);
			this._splitContainer.Size = new System.Drawing.Size(275, 353);
			this._splitContainer.SplitterDistance = 209;
			this._splitContainer.SplitterWidth = 1;
			this._splitContainer.TabIndex = 5;
			// 
			// _panelImage
			// 
			this._panelImage.Controls.Add(this._txtComment);
			this._panelImage.Controls.Add(this._scanImage);
			this._panelImage.Controls.Add(this._lblLogCount);
			this._panelImage.Controls.Add(this._chkHold);
			this._panelImage.Controls.Add(this._btnSet);
			this._panelImage.Controls.Add(this._lblComment);
			this._panelImage.Controls.Add(this._hScrollMemory);
			this._panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelImage.Location = new System.Drawing.Point(0, 0);
			this._panelImage.Name = "_panelImage";
			this._panelImage.Size = new System.Drawing.Size(275, 209);
			this._panelImage.TabIndex = 1;
			// 
			// _txtComment
			// 
			this._txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._txtComment.Enabled = false;
			this._txtComment.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._txtComment.Location = new System.Drawing.Point(78, 161);
			this._txtComment.Name = "_txtComment";
			this._txtComment.Size = new System.Drawing.Size(194, 23);
			this._txtComment.TabIndex = 6;
			this._txtComment.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClickComment);
			// 
			// _scanImage
			// 
			this._scanImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._scanImage.Blank = false;
			this._scanImage.ColorConductor = false;
			this._scanImage.Location = new System.Drawing.Point(0, 0);
			this._scanImage.Message = "";
			this._scanImage.Name = "_scanImage";
			this._scanImage.ReversePlot = false;
			this._scanImage.Size = new System.Drawing.Size(275, 161);
			this._scanImage.Stretch = false;
			this._scanImage.TabIndex = 0;
			this._scanImage.UseStartData = false;
			this._scanImage.WirePositionUpper = 0;
			// 
			// _lblLogCount
			// 
			this._lblLogCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._lblLogCount.AutoSize = true;
			this._lblLogCount.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblLogCount.Location = new System.Drawing.Point(3, 188);
			this._lblLogCount.Name = "_lblLogCount";
			this._lblLogCount.Size = new System.Drawing.Size(77, 18);
			this._lblLogCount.TabIndex = 5;
			this._lblLogCount.Text = "0000/0000";
			// 
			// _chkHold
			// 
			this._chkHold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._chkHold.AutoSize = true;
			this._chkHold.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._chkHold.Location = new System.Drawing.Point(3, 187);
			this._chkHold.Name = "_chkHold";
			this._chkHold.Size = new System.Drawing.Size(55, 22);
			this._chkHold.TabIndex = 2;
			this._chkHold.Text = "Hold";
			this._chkHold.UseVisualStyleBackColor = true;
			this._chkHold.CheckStateChanged += new System.EventHandler(this.OnHoldChanged);
			// 
			// _btnSet
			// 
			this._btnSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btnSet.Enabled = false;
			this._btnSet.Font = new System.Drawing.Font("Trebuchet MS", 9F);
			this._btnSet.Image = global::WireScan.Properties.Resources.comment_edit;
			this._btnSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btnSet.Location = new System.Drawing.Point(222, 161);
			this._btnSet.Name = "_btnSet";
			this._btnSet.Size = new System.Drawing.Size(53, 23);
			this._btnSet.TabIndex = 4;
			this._btnSet.Text = "Set";
			this._btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._btnSet.UseVisualStyleBackColor = true;
			this._btnSet.Visible = false;
			this._btnSet.Click += new System.EventHandler(this.OnSetComment);
			// 
			// _lblComment
			// 
			this._lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._lblComment.AutoSize = true;
			this._lblComment.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lblComment.Location = new System.Drawing.Point(3, 164);
			this._lblComment.Name = "_lblComment";
			this._lblComment.Size = new System.Drawing.Size(69, 18);
			this._lblComment.TabIndex = 0;
			this._lblComment.Text = "Comment:";
			// 
			// _hScrollMemory
			// 
			this._hScrollMemory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._hScrollMemory.Location = new System.Drawing.Point(83, 187);
			this._hScrollMemory.Name = "_hScrollMemory";
			this._hScrollMemory.Size = new System.Drawing.Size(192, 22);
			this._hScrollMemory.TabIndex = 3;
			this._hScrollMemory.ValueChanged += new System.EventHandler(this.OnScrollValueChanged);
			// 
			// _panelGraphics
			// 
			this._panelGraphics.BackColor = System.Drawing.Color.White;
			this._panelGraphics.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelGraphics.Location = new System.Drawing.Point(0, 0);
			this._panelGraphics.Name = "_panelGraphics";
			this._panelGraphics.Size = new System.Drawing.Size(275, 143);
			this._panelGraphics.TabIndex = 0;
			// 
			// _tabControl1
			// 
			this._tabControl1.Controls.Add(this._tpStripLen);
			this._tabControl1.Controls.Add(this._tpCondArea);
			this._tabControl1.Controls.Add(this._tpSealPos);
			this._tabControl1.Controls.Add(this._tpWirePos);
			this._tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tabControl1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._tabControl1.Location = new System.Drawing.Point(278, 3);
			this._tabControl1.Multiline = true;
			this._tabControl1.Name = "_tabControl1";
			this._tabControl1.SelectedIndex = 0;
			this._tabControl1.Size = new System.Drawing.Size(416, 189);
			this._tabControl1.TabIndex = 6;
			// 
			// _tpStripLen
			// 
			this._tpStripLen.Controls.Add(this._trendGraph1);
			this._tpStripLen.Location = new System.Drawing.Point(4, 27);
			this._tpStripLen.Name = "_tpStripLen";
			this._tpStripLen.Padding = new System.Windows.Forms.Padding(3);
			this._tpStripLen.Size = new System.Drawing.Size(408, 158);
			this._tpStripLen.TabIndex = 2;
			this._tpStripLen.Text = "Strip Length";
			this._tpStripLen.UseVisualStyleBackColor = true;
			// 
			// _trendGraph1
			// 
			this._trendGraph1.AutoFontSizeFactor = 32F;
			this._trendGraph1.CanDrag = false;
			this._trendGraph1.DisplayAdvancedView = false;
			this._trendGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
			this._trendGraph1.DragAlwaysUpper = false;
			this._trendGraph1.DragInterval = 5;
			this._trendGraph1.GrossChgLimit = 0;
			this._trendGraph1.IsDataNormalised = false;
			this._trendGraph1.IsDragging = false;
			this._trendGraph1.IsDraggingCommitted = false;
			this._trendGraph1.IsPeakTrend = false;
			this._trendGraph1.Location = new System.Drawing.Point(3, 3);
			this._trendGraph1.Name = "_trendGraph1";
			this._trendGraph1.PeakTarget = 0;
			this._trendGraph1.RangeUnits = null;
			this._trendGraph1.Scaler = 0.0625F;
			this._trendGraph1.Size = new System.Drawing.Size(402, 152);
			trendGraphState1.Colors = trendGraphColors1;
			trendGraphState1.DataClassification = null;
			trendGraphState1.DrawFailLines = false;
			trendGraphState1.EnableTolEdit = false;
			trendGraphState1.HoldThumbClicked = false;
			trendGraphState1.IsHolding = false;
			trendGraphState1.IsJustLearned = false;
			trendGraphState1.IsLearning = false;
			trendGraphState1.IsLogAnalysis = false;
			trendGraphState1.IsLogViewMode = false;
			trendGraphState1.LineMarkerIndex = 0;
			trendGraphState1.MeasureDrag = false;
			trendGraphState1.NewCurveData = false;
			trendGraphState1.ReadingOffsetMemory = 0;
			trendGraphState1.RotateTitle90 = false;
			trendGraphState1.ScrollMemoryChanged = false;
			trendGraphState1.TitleBackgroundColour = System.Drawing.Color.Empty;
			trendGraphState1.TrendDisabled = false;
			trendGraphState1.UseTouchMode = false;
			this._trendGraph1.State = trendGraphState1;
			this._trendGraph1.Stretch = false;
			this._trendGraph1.TabIndex = 2;
			this._trendGraph1.Title = "";
			this._trendGraph1.UseGrossChgLimit = false;
			// 
			// _tpCondArea
			// 
			this._tpCondArea.Controls.Add(this._trendGraph2);
			this._tpCondArea.Location = new System.Drawing.Point(4, 27);
			this._tpCondArea.Name = "_tpCondArea";
			this._tpCondArea.Padding = new System.Windows.Forms.Padding(3);
			this._tpCondArea.Size = new System.Drawing.Size(408, 158);
			this._tpCondArea.TabIndex = 3;
			this._tpCondArea.Text = "Conductor Area";
			this._tpCondArea.UseVisualStyleBackColor = true;
			// 
			// _trendGraph2
			// 
			this._trendGraph2.AutoFontSizeFactor = 32F;
			this._trendGraph2.CanDrag = false;
			this._trendGraph2.DisplayAdvancedView = false;
			this._trendGraph2.Dock = System.Windows.Forms.DockStyle.Fill;
			this._trendGraph2.DragAlwaysUpper = false;
			this._trendGraph2.DragInterval = 5;
			this._trendGraph2.GrossChgLimit = 0;
			this._trendGraph2.IsDataNormalised = false;
			this._trendGraph2.IsDragging = false;
			this._trendGraph2.IsDraggingCommitted = false;
			this._trendGraph2.IsPeakTrend = false;
			this._trendGraph2.Location = new System.Drawing.Point(3, 3);
			this._trendGraph2.Name = "_trendGraph2";
			this._trendGraph2.PeakTarget = 0;
			this._trendGraph2.RangeUnits = null;
			this._trendGraph2.Scaler = 0.0625F;
			this._trendGraph2.Size = new System.Drawing.Size(402, 152);
			trendGraphState2.Colors = trendGraphColors2;
			trendGraphState2.DataClassification = null;
			trendGraphState2.DrawFailLines = false;
			trendGraphState2.EnableTolEdit = false;
			trendGraphState2.HoldThumbClicked = false;
			trendGraphState2.IsHolding = false;
			trendGraphState2.IsJustLearned = false;
			trendGraphState2.IsLearning = false;
			trendGraphState2.IsLogAnalysis = false;
			trendGraphState2.IsLogViewMode = false;
			trendGraphState2.LineMarkerIndex = 0;
			trendGraphState2.MeasureDrag = false;
			trendGraphState2.NewCurveData = false;
			trendGraphState2.ReadingOffsetMemory = 0;
			trendGraphState2.RotateTitle90 = false;
			trendGraphState2.ScrollMemoryChanged = false;
			trendGraphState2.TitleBackgroundColour = System.Drawing.Color.Empty;
			trendGraphState2.TrendDisabled = false;
			trendGraphState2.UseTouchMode = false;
			this._trendGraph2.State = trendGraphState2;
			this._trendGraph2.Stretch = false;
			this._trendGraph2.TabIndex = 2;
			this._trendGraph2.Title = "";
			this._trendGraph2.UseGrossChgLimit = false;
			// 
			// _tpSealPos
			// 
			this._tpSealPos.Controls.Add(this._trendGraph3);
			this._tpSealPos.Location = new System.Drawing.Point(4, 27);
			this._tpSealPos.Name = "_tpSealPos";
			this._tpSealPos.Padding = new System.Windows.Forms.Padding(3);
			this._tpSealPos.Size = new System.Drawing.Size(408, 158);
			this._tpSealPos.TabIndex = 0;
			this._tpSealPos.Text = "Seal Pos.";
			this._tpSealPos.UseVisualStyleBackColor = true;
			// 
			// _trendGraph3
			// 
			this._trendGraph3.AutoFontSizeFactor = 32F;
			this._trendGraph3.CanDrag = false;
			this._trendGraph3.DisplayAdvancedView = false;
			this._trendGraph3.Dock = System.Windows.Forms.DockStyle.Fill;
			this._trendGraph3.DragAlwaysUpper = false;
			this._trendGraph3.DragInterval = 5;
			this._trendGraph3.GrossChgLimit = 0;
			this._trendGraph3.IsDataNormalised = false;
			this._trendGraph3.IsDragging = false;
			this._trendGraph3.IsDraggingCommitted = false;
			this._trendGraph3.IsPeakTrend = false;
			this._trendGraph3.Location = new System.Drawing.Point(3, 3);
			this._trendGraph3.Name = "_trendGraph3";
			this._trendGraph3.PeakTarget = 0;
			this._trendGraph3.RangeUnits = null;
			this._trendGraph3.Scaler = 0.0625F;
			this._trendGraph3.Size = new System.Drawing.Size(402, 152);
			trendGraphState3.Colors = trendGraphColors3;
			trendGraphState3.DataClassification = null;
			trendGraphState3.DrawFailLines = false;
			trendGraphState3.EnableTolEdit = false;
			trendGraphState3.HoldThumbClicked = false;
			trendGraphState3.IsHolding = false;
			trendGraphState3.IsJustLearned = false;
			trendGraphState3.IsLearning = false;
			trendGraphState3.IsLogAnalysis = false;
			trendGraphState3.IsLogViewMode = false;
			trendGraphState3.LineMarkerIndex = 0;
			trendGraphState3.MeasureDrag = false;
			trendGraphState3.NewCurveData = false;
			trendGraphState3.ReadingOffsetMemory = 0;
			trendGraphState3.RotateTitle90 = false;
			trendGraphState3.ScrollMemoryChanged = false;
			trendGraphState3.TitleBackgroundColour = System.Drawing.Color.Empty;
			trendGraphState3.TrendDisabled = false;
			trendGraphState3.UseTouchMode = false;
			this._trendGraph3.State = trendGraphState3;
			this._trendGraph3.Stretch = false;
			this._trendGraph3.TabIndex = 3;
			this._trendGraph3.Title = "";
			this._trendGraph3.UseGrossChgLimit = false;
			// 
			// _tpWirePos
			// 
			this._tpWirePos.Controls.Add(this._trendGraph4);
			this._tpWirePos.Location = new System.Drawing.Point(4, 27);
			this._tpWirePos.Name = "_tpWirePos";
			this._tpWirePos.Padding = new System.Windows.Forms.Padding(3);
			this._tpWirePos.Size = new System.Drawing.Size(408, 158);
			this._tpWirePos.TabIndex = 1;
			this._tpWirePos.Text = "Wire Pos.";
			this._tpWirePos.UseVisualStyleBackColor = true;
			// 
			// _trendGraph4
			// 
			this._trendGraph4.AutoFontSizeFactor = 32F;
			this._trendGraph4.CanDrag = false;
			this._trendGraph4.DisplayAdvancedView = false;
			this._trendGraph4.Dock = System.Windows.Forms.DockStyle.Fill;
			this._trendGraph4.DragAlwaysUpper = false;
			this._trendGraph4.DragInterval = 5;
			this._trendGraph4.GrossChgLimit = 0;
			this._trendGraph4.IsDataNormalised = false;
			this._trendGraph4.IsDragging = false;
			this._trendGraph4.IsDraggingCommitted = false;
			this._trendGraph4.IsPeakTrend = false;
			this._trendGraph4.Location = new System.Drawing.Point(3, 3);
			this._trendGraph4.Name = "_trendGraph4";
			this._trendGraph4.PeakTarget = 0;
			this._trendGraph4.RangeUnits = null;
			this._trendGraph4.Scaler = 0.0625F;
			this._trendGraph4.Size = new System.Drawing.Size(402, 152);
			trendGraphState4.Colors = trendGraphColors4;
			trendGraphState4.DataClassification = null;
			trendGraphState4.DrawFailLines = false;
			trendGraphState4.EnableTolEdit = false;
			trendGraphState4.HoldThumbClicked = false;
			trendGraphState4.IsHolding = false;
			trendGraphState4.IsJustLearned = false;
			trendGraphState4.IsLearning = false;
			trendGraphState4.IsLogAnalysis = false;
			trendGraphState4.IsLogViewMode = false;
			trendGraphState4.LineMarkerIndex = 0;
			trendGraphState4.MeasureDrag = false;
			trendGraphState4.NewCurveData = false;
			trendGraphState4.ReadingOffsetMemory = 0;
			trendGraphState4.RotateTitle90 = false;
			trendGraphState4.ScrollMemoryChanged = false;
			trendGraphState4.TitleBackgroundColour = System.Drawing.Color.Empty;
			trendGraphState4.TrendDisabled = false;
			trendGraphState4.UseTouchMode = false;
			this._trendGraph4.State = trendGraphState4;
			this._trendGraph4.Stretch = false;
			this._trendGraph4.TabIndex = 4;
			this._trendGraph4.Title = "";
			this._trendGraph4.UseGrossChgLimit = false;
			// 
			// _panelProd
			// 
			_tableLayoutPanel1.SetColumnSpan(this._panelProd, 2);
			this._panelProd.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelProd.Location = new System.Drawing.Point(3, 356);
			this._panelProd.Name = "_panelProd";
			this._panelProd.Size = new System.Drawing.Size(691, 41);
			this._panelProd.TabIndex = 7;
			// 
			// _splitCounters
			// 
			this._splitCounters.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitCounters.Location = new System.Drawing.Point(278, 198);
			this._splitCounters.Name = "_splitCounters";
			// 
			// _splitCounters.Panel1
			// 
			this._splitCounters.Panel1.AutoScroll = true;
			this._splitCounters.Panel1.Controls.Add(this._btnShowFails);
			this._splitCounters.Panel1.Controls.Add(this._panelCounters);
			// 
			// _splitCounters.Panel2
			// 
			this._splitCounters.Panel2.AutoScroll = true;
			this._splitCounters.Panel2.Controls.Add(this._panelFaultCntr);
			this._splitCounters.Panel2MinSize = 0;
			this._splitCounters.Size = new System.Drawing.Size(416, 152);
			this._splitCounters.SplitterDistance = 410;
			this._splitCounters.TabIndex = 8;
			// 
			// _btnShowFails
			// 
			this._btnShowFails.Dock = System.Windows.Forms.DockStyle.Right;
			this._btnShowFails.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._btnShowFails.Location = new System.Drawing.Point(375, 0);
			this._btnShowFails.Name = "_btnShowFails";
			this._btnShowFails.Size = new System.Drawing.Size(35, 152);
			this._btnShowFails.TabIndex = 3;
			this._btnShowFails.Text = "<<<";
			this._btnShowFails.UseVisualStyleBackColor = true;
			this._btnShowFails.Click += new System.EventHandler(this._btnShowFails_Click);
			// 
			// _panelCounters
			// 
			this._panelCounters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._panelCounters.AutoScroll = true;
			this._panelCounters.BackColor = System.Drawing.Color.WhiteSmoke;
			this._panelCounters.Location = new System.Drawing.Point(0, 0);
			this._panelCounters.Name = "_panelCounters";
			this._panelCounters.Size = new System.Drawing.Size(376, 152);
			this._panelCounters.TabIndex = 2;
			// 
			// _panelFaultCntr
			// 
			this._panelFaultCntr.AutoScroll = true;
			this._panelFaultCntr.BackColor = System.Drawing.Color.WhiteSmoke;
			this._panelFaultCntr.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelFaultCntr.Location = new System.Drawing.Point(0, 0);
			this._panelFaultCntr.Name = "_panelFaultCntr";
			this._panelFaultCntr.Size = new System.Drawing.Size(2, 152);
			this._panelFaultCntr.TabIndex = 1;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox1,
            this.toolStripSeparator1,
            this._tsScrollDefault,
            this._tsScrollComments,
            this._tsScrollFaults,
            this._tsScrollPasses});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(161, 123);
			// 
			// toolStripTextBox1
			// 
			this.toolStripTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.toolStripTextBox1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripTextBox1.Name = "toolStripTextBox1";
			this.toolStripTextBox1.ReadOnly = true;
			this.toolStripTextBox1.Size = new System.Drawing.Size(100, 23);
			this.toolStripTextBox1.Text = "Search Mode";
			this.toolStripTextBox1.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
			// 
			// _tsScrollDefault
			// 
			this._tsScrollDefault.Checked = true;
			this._tsScrollDefault.CheckState = System.Windows.Forms.CheckState.Checked;
			this._tsScrollDefault.Name = "_tsScrollDefault";
			this._tsScrollDefault.Size = new System.Drawing.Size(160, 22);
			this._tsScrollDefault.Text = "None";
			this._tsScrollDefault.Click += new System.EventHandler(this.OnScrollSearchMode);
			// 
			// _tsScrollComments
			// 
			this._tsScrollComments.Image = global::WireScan.Properties.Resources.comment_edit;
			this._tsScrollComments.Name = "_tsScrollComments";
			this._tsScrollComments.Size = new System.Drawing.Size(160, 22);
			this._tsScrollComments.Tag = "ScrollComments";
			this._tsScrollComments.Text = "By Comments";
			this._tsScrollComments.Click += new System.EventHandler(this.OnScrollSearchMode);
			// 
			// _tsScrollFaults
			// 
			this._tsScrollFaults.Image = global::WireScan.Properties.Resources.cross;
			this._tsScrollFaults.Name = "_tsScrollFaults";
			this._tsScrollFaults.Size = new System.Drawing.Size(160, 22);
			this._tsScrollFaults.Tag = "ScrollFaults";
			this._tsScrollFaults.Text = "By Faults";
			this._tsScrollFaults.Click += new System.EventHandler(this.OnScrollSearchMode);
			// 
			// _tsScrollPasses
			// 
			this._tsScrollPasses.Image = global::WireScan.Properties.Resources.tick;
			this._tsScrollPasses.Name = "_tsScrollPasses";
			this._tsScrollPasses.Size = new System.Drawing.Size(160, 22);
			this._tsScrollPasses.Tag = "ScrollPasses";
			this._tsScrollPasses.Text = "By Passes";
			this._tsScrollPasses.Click += new System.EventHandler(this.OnScrollSearchMode);
			// 
			// LpaControlMini
			// 
			this.BackColor = System.Drawing.Color.Silver;
			this.Controls.Add(_tableLayoutPanel1);
			this.Name = "LpaControlMini";
			this.Size = new System.Drawing.Size(700, 400);
			_tableLayoutPanel1.ResumeLayout(false);
			this._splitContainer.Panel1.ResumeLayout(false);
			this._splitContainer.Panel2.ResumeLayout(false);
			this._splitContainer.ResumeLayout(false);
			this._panelImage.ResumeLayout(false);
			this._panelImage.PerformLayout();
			this._tabControl1.ResumeLayout(false);
			this._tpStripLen.ResumeLayout(false);
			this._tpCondArea.ResumeLayout(false);
			this._tpSealPos.ResumeLayout(false);
			this._tpWirePos.ResumeLayout(false);
			this._splitCounters.Panel1.ResumeLayout(false);
			this._splitCounters.Panel2.ResumeLayout(false);
			this._splitCounters.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.contextMenuStrip1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.SplitContainer _splitContainer;
		private System.Windows.Forms.Panel _panelImage;
		private System.Windows.Forms.TextBox _txtComment;
		private Talrenix.Lpa.Imaging.ScanImage _scanImage;
		private System.Windows.Forms.Label _lblLogCount;
		private System.Windows.Forms.CheckBox _chkHold;
		private System.Windows.Forms.Button _btnSet;
		private System.Windows.Forms.Label _lblComment;
		private System.Windows.Forms.HScrollBar _hScrollMemory;
		private System.Windows.Forms.Panel _panelGraphics;
		private System.Windows.Forms.TabControl _tabControl1;
		private System.Windows.Forms.TabPage _tpSealPos;
		private Talrenix.Imaging.TrendGraph _trendGraph1;
		private System.Windows.Forms.TabPage _tpWirePos;
		private Talrenix.Imaging.TrendGraph _trendGraph2;
		private System.Windows.Forms.TabPage _tpStripLen;
		private Talrenix.Imaging.TrendGraph _trendGraph3;
		private System.Windows.Forms.TabPage _tpCondArea;
		private Talrenix.Imaging.TrendGraph _trendGraph4;
		private System.Windows.Forms.Panel _panelProd;
		private System.Windows.Forms.SplitContainer _splitCounters;
		private System.Windows.Forms.Button _btnShowFails;
		private System.Windows.Forms.Panel _panelCounters;
		private System.Windows.Forms.Panel _panelFaultCntr;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem _tsScrollDefault;
		private System.Windows.Forms.ToolStripMenuItem _tsScrollComments;
		private System.Windows.Forms.ToolStripMenuItem _tsScrollFaults;
		private System.Windows.Forms.ToolStripMenuItem _tsScrollPasses;
	}
}
