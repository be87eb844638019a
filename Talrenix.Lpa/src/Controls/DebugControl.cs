/*
 * Shows the raw protocol responses of an LpaModel and its sets in a debug panel, with one ListView
 * on each tab. Reflection reads the fields of LpaMemory and LpaSetMemory. Each response found
 * there goes to a fixed tab chosen by its command and its wire, output or input number, and
 * Reflector.Extract turns it into name/value rows. The view refreshes on construction, when the
 * Hex or Sort boxes change, and whenever a set raises DoneParsing or LogValueChanged while the
 * Update box is checked. The constructor subscribes to every set's events and Dispose
 * unsubscribes, so the sets keep a reference to the control until it is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Controls
{
	public class DebugControl : UserControl
	{
		/// <summary>
		/// Public fields of LpaMemory, each holding a response or an array of responses. They are
		/// read once per type and reused on every refresh.
		/// </summary>
		static readonly FieldInfo[] LpaMemoryProperties = typeof(LpaMemory).GetFields();
		/// <summary>
		/// For LpaSetMemory the non-public instance fields are read instead, so a field's
		/// visibility decides whether it is shown.
		/// </summary>
		static readonly FieldInfo[] LpaSetMemoryProperties = typeof(LpaSetMemory).GetFields(
			BindingFlags.NonPublic | BindingFlags.Instance);
		LpaModel _model;

		public bool AutoUpdate { get { return _check.Checked; } }
		/// <summary>
		/// Built in the constructor in the same order as the tab pages, so each list view's index
		/// equals its tab page's index.
		/// </summary>
		private List<ListView> _listviews = new List<ListView>();

		/// <summary>
		/// Positions shared by _tabControl.TabPages and _listviews; the CI pages start at IndexCi
		/// and are offset by input number.
		/// </summary>
		const int IndexId = 0;
		const int IndexGn = 1;
		const int IndexCo1 = 2;
		const int IndexCo2 = 3;
		const int IndexRd1 = 4;
		const int IndexCv1 = 5;
		const int IndexCs1 = 6;
		const int IndexRd2 = 7;
		const int IndexCv2 = 8;
		const int IndexCs2 = 9;
		const int IndexCi = 10;

		public DebugControl(LpaModel model)
		{
			_model = model;
			foreach (LpaSet i in model.Sets)
			{
				i.DoneParsing += OnDoneParsing;
				i.LogValueChanged += OnLogValueChanged;
			}

			InitializeComponent();
			_txtUnlock.Visible = false;
			_btnUnlock.Visible = false;
			_tabControl.Multiline = true;

			// Fourteen pages: ten fixed ones (indices 0–9) plus four for CI, which fits input
			// numbers 0 to 3.
			for (int i = 0; i < 14; ++i)
			{
				ListView lv = new ListView();
				lv.Font = new System.Drawing.Font("Tahoma", 7F, FontStyle.Regular);
				lv.View = View.Details;
				lv.Columns.Add("Parameter", 100);
				lv.Columns.Add("Value", 600);
				_listviews.Add(lv);
				_listviews[i].Dock = DockStyle.Fill;
				TabPage tabPage = new TabPage();
				tabPage.Controls.Add(_listviews[i]);
				_tabControl.TabPages.Add(tabPage);
			}

			// Fills the pages once now; a tab has no title until a response routed to it sets one.
			ReflectProtocol();
			// Close disposes the control itself, which also unhooks it from the sets through
			// Dispose(bool).
			_btnClose.Click += (o, e) => Dispose();
			_check.Text = "Update";
		}

		private void OnHexCheckChanged(object sender, EventArgs e)
		{
			ReflectProtocol();
		}

		private void OnSortChanged(object sender, EventArgs e)
		{
			if (_chkSort.Checked)
			{
				foreach (ListView lv in _listviews)
				{
					// Lists of 100 or more items keep their current order; setting Sorting sorts
					// the items at once.
					if (lv.Items.Count < 100)
						lv.Sorting = SortOrder.Ascending;
				}
			}
			else
			{
				foreach (ListView lv in _listviews)
					lv.Sorting = SortOrder.None;
				// Rows are rewritten by position, so refreshing after sorting is turned off puts
				// names and values back in the order Reflector.Extract returns them.
				ReflectProtocol();
			}
		}

		/// <summary>
		/// Elements of OutputsResponse and InputsResponse arrays are shown one by one, other arrays
		/// are skipped, and any other field value is shown if it is an IResponse. Set fields are
		/// shown for every set in turn, so where two sets route to the same page the later set's
		/// values remain.
		/// </summary>
		public void ReflectProtocol(LpaMemory lpaMemory, LpaSetMemory[] setMemory)
		{
			foreach (FieldInfo i in LpaMemoryProperties)
			{
				object o = i.GetValue(lpaMemory);
				OutputsResponse[] outputs = o as OutputsResponse[];

				if (outputs != null)
				{
					foreach (OutputsResponse outputsResponse in outputs)
						ReflectResponse(outputsResponse);
				}

				InputsResponse[] inputs = o as InputsResponse[];

				if (inputs != null)
				{
					foreach (InputsResponse inputsResponse in inputs)
						ReflectResponse(inputsResponse);
				}

				// Keeps array values, handled above or of other element types, away from the
				// IResponse cast below.
				if (o is Array)
					continue;

				ReflectResponse(i.GetValue(lpaMemory) as IResponse);
			}

			foreach (FieldInfo j in LpaSetMemoryProperties)
			{
				foreach (LpaSetMemory k in setMemory)
					ReflectResponse(j.GetValue(k) as IResponse);
			}
			// Hex is applied after each refresh to the freshly written decimal text, and rows
			// whose value does not parse as an int keep their text. Example: "10" becomes "A",
			// padded to "0A", while "300" becomes "12C", since PadLeft only pads up to two digits.
			if (_chkHex.Checked)
			{
				foreach (ListView lv in _listviews)
				{
					foreach (ListViewItem lvi in lv.Items)
					{
						try
						{
							//force values to be 2 digit
							int value = int.Parse(lvi.SubItems[1].Text);
							lvi.SubItems[1].Text = value.ToString("X").PadLeft(2, '0');
						}
						catch (FormatException) { }
					}
				}
			}

		}

		/// <summary>
		/// Takes the current MemoryPeek snapshot of the model and of each set, in the order of
		/// _model.Sets.
		/// </summary>
		private void ReflectProtocol()
		{
			LpaSetMemory[] setMemory = new LpaSetMemory[_model.Sets.Count];
			for (int i = 0; i < setMemory.Length; ++i)
				setMemory[i] = _model.Sets[i].MemoryPeek;

			ReflectProtocol(_model.MemoryPeek, setMemory);
		}

		private void ReflectResponse(IResponse r)
		{
			if (r != null)
			{
				TabPage tp = GetTabPage(r);
				ListView lv = GetListView(r);
				// The page title is the command code of the last response written to it.
				tp.Text = r.Command;
				ReflectProtocol(lv, r);
				if (_chkSort.Checked)
					lv.Sort();
			}
		}

		private void OnDoneParsing(object sender, ParsedEventArgs e)
		{
			OnDoneParsingOrLogValueChanged();
		}

		private void OnLogValueChanged(object sender, LogValueChangedEventArgs e)
		{
			OnDoneParsingOrLogValueChanged();
		}

		private void OnDoneParsingOrLogValueChanged()
		{
			// While the Update box is unchecked the shown values stay frozen until it is checked
			// again or Hex or Sort is toggled.
			if (!_check.Checked)
				return;
			ReflectProtocol();			
		}

		/// <summary>
		/// RD, CV and CS pick the second-wire page only for Wire2, and CO picks the second page
		/// only for OutputTwo. Any other command gets a new page that is not in the tab control, so
		/// its title change is never seen. This routing must match GetListView, because the index
		/// is shared.
		/// </summary>
		private TabPage GetTabPage(IResponse r)
		{
			switch (r.Command)
			{
				case "ID":
					return _tabControl.TabPages[IndexId];
				case "GN":
					return _tabControl.TabPages[IndexGn];
				case "RD":
					MeasurementsResponse md = r as MeasurementsResponse;
					// Any wire other than Wire2 goes to the first-wire tab. The same rule
					// applies to CO, CV and CS.
					return _tabControl.TabPages[md.Settings.WireNumber == (int)WireNumber.Wire2 ? IndexRd2 : IndexRd1];
				case "CO":
					OutputsResponse o = r as OutputsResponse;
					return _tabControl.TabPages[o.Settings.OutputNumber == OutputNumber.OutputTwo ? IndexCo2 : IndexCo1];
				case "CV":
					WidthDataResponse wdr1 = r as WidthDataResponse;
					return _tabControl.TabPages[wdr1.WireNumber == (int)WireNumber.Wire2 ? IndexCv2 : IndexCv1];
				case "CS":
					WidthDataResponse wdr2 = r as WidthDataResponse;
					return _tabControl.TabPages[wdr2.WireNumber == (int)WireNumber.Wire2 ? IndexCs2 : IndexCs1];
				case "CI":
					InputsResponse i = r as InputsResponse;
					return _tabControl.TabPages[IndexCi + (int)i.Settings.InputNumber];
				default:
					return new TabPage();
			}
		}

		/// <summary>
		/// Mirrors GetTabPage; an unknown command gets a detached ListView, so its rows are built
		/// but never displayed.
		/// </summary>
		private ListView GetListView(IResponse r)
		{
			switch (r.Command)
			{
				case "GN":
					return _listviews[IndexGn];
				case "ID":
					return _listviews[IndexId];
				case "RD":
					MeasurementsResponse md = r as MeasurementsResponse;
					return _listviews[md.Settings.WireNumber == (int)WireNumber.Wire2 ? IndexRd2 : IndexRd1];
				case "CO":
					OutputsResponse o = r as OutputsResponse;
					return _listviews[o.Settings.OutputNumber == OutputNumber.OutputTwo ? IndexCo2 : IndexCo1];
				case "CV":
					WidthDataResponse wdr1 = r as WidthDataResponse;
					return _listviews[wdr1.WireNumber == (int)WireNumber.Wire2 ? IndexCv2 : IndexCv1];
				case "CS":
					WidthDataResponse wdr2 = r as WidthDataResponse;
					return _listviews[wdr2.WireNumber == (int)WireNumber.Wire2 ? IndexCs2 : IndexCs1];
				case "CI":
					InputsResponse i = r as InputsResponse;
					return _listviews[IndexCi + (int)i.Settings.InputNumber];
				default:
					return new ListView();
			}
		}

		/// <summary>
		/// The first call on an empty list adds one row per name/value pair. Later calls overwrite
		/// rows in place by position, which relies on Extract returning the same pairs in the same
		/// order. BeginUpdate and EndUpdate stop the list redrawing for each row.
		/// </summary>
		static void ReflectProtocol(ListView lv, IResponse response)
		{
			if (response == null)
				return;

			List<KeyValuePair<string, string>> list = Reflector.Extract(response, true);
			lv.BeginUpdate();
			bool firstTime = lv.Items.Count == 0;
			int i = 0;
			foreach (KeyValuePair<string, string> kvp in list)
				SetListItem(firstTime, ref i, lv, kvp.Key, kvp.Value);
			lv.EndUpdate();
		}

		/// <summary>
		/// index advances only when a row is overwritten; in the adding branch the row's position
		/// comes from Items.Add.
		/// </summary>
		static void SetListItem(bool firsttime, ref int index, ListView lv, string name, string value)
		{
			if (firsttime)
			{
				lv.Items.Add(new ListViewItem(new string[]{name, value}));
				return;
			}
			lv.Items[index].SubItems[0].Text = name;
			lv.Items[index++].SubItems[1].Text = value;
		}

		/// <summary>
		/// The unlock text box and button sit on the same bottom strip as the other controls, and
		/// the constructor hides them.
		/// </summary>
		private void InitializeComponent()
		{
			this._btnClose = new System.Windows.Forms.Button();
			this._tabControl = new System.Windows.Forms.TabControl();
			this._check = new System.Windows.Forms.CheckBox();
			this._btnExport = new System.Windows.Forms.Button();
			this._chkSort = new System.Windows.Forms.CheckBox();
			this._chkHex = new System.Windows.Forms.CheckBox();
			this._txtUnlock = new System.Windows.Forms.TextBox();
			this._btnUnlock = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _btnClose
			// 
			this._btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this._btnClose.Font = new System.Drawing.Font("Tahoma", 8F);
			this._btnClose.Location = new System.Drawing.Point(255, 243);
			this._btnClose.Name = "_btnClose";
			this._btnClose.Size = new System.Drawing.Size(49, 20);
			this._btnClose.TabIndex = 4;
			this._btnClose.Text = "Close";
			// 
			// _tabControl
			// 
			this._tabControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this._tabControl.Location = new System.Drawing.Point(0, 3);
			this._tabControl.Name = "_tabControl";
			this._tabControl.SelectedIndex = 0;
			this._tabControl.Size = new System.Drawing.Size(304, 239);
			this._tabControl.TabIndex = 3;
			// 
			// _check
			// 
			this._check.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this._check.Font = new System.Drawing.Font("Tahoma", 8F);
			this._check.Location = new System.Drawing.Point(-4, 243);
			this._check.Name = "_check";
			this._check.Size = new System.Drawing.Size(100, 20);
			this._check.TabIndex = 5;
			this._check.Text = "Update";
			// 
			// _btnExport
			// 
			this._btnExport.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this._btnExport.Font = new System.Drawing.Font("Tahoma", 8F);
			this._btnExport.Location = new System.Drawing.Point(196, 243);
			this._btnExport.Name = "_btnExport";
			this._btnExport.Size = new System.Drawing.Size(53, 20);
			this._btnExport.TabIndex = 6;
			this._btnExport.Text = "Export";
            this._btnExport.Click += new System.EventHandler(OnExport);
			// 
			// _chkSort
			// 
			this._chkSort.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this._chkSort.Font = new System.Drawing.Font("Tahoma", 8F);
			this._chkSort.Location = new System.Drawing.Point(61, 243);
			this._chkSort.Name = "_chkSort";
			this._chkSort.Size = new System.Drawing.Size(100, 20);
			this._chkSort.TabIndex = 7;
			this._chkSort.Text = "Sort";
			this._chkSort.CheckStateChanged += new EventHandler(OnSortChanged);
			// 
			// _chkHex
			// 
			this._chkHex.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this._chkHex.Font = new System.Drawing.Font("Tahoma", 8F);
			this._chkHex.Location = new System.Drawing.Point(113, 243);
			this._chkHex.Name = "_chkHex";
			this._chkHex.Size = new System.Drawing.Size(100, 20);
			this._chkHex.TabIndex = 8;
			this._chkHex.Text = "Hex";
			this._chkHex.CheckStateChanged += new System.EventHandler(OnHexCheckChanged);
			// 
			// _txtUnlock
			// 
			this._txtUnlock.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)
			| AnchorStyles.Right));
			this._txtUnlock.Location = new System.Drawing.Point(0, 245);
			this._txtUnlock.Name = "_txtUnlock";
			this._txtUnlock.PasswordChar = '*';
			this._txtUnlock.Size = new System.Drawing.Size(190, 20);
			this._txtUnlock.TabIndex = 9;
			this._txtUnlock.Text = "textBox1";
			// 
			// _btnUnlock
			// 
			this._btnUnlock.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this._btnUnlock.Font = new System.Drawing.Font("Tahoma", 8F);
			this._btnUnlock.Location = new System.Drawing.Point(196, 243);
			this._btnUnlock.Name = "_btnUnlock";
			this._btnUnlock.Size = new System.Drawing.Size(53, 20);
			this._btnUnlock.TabIndex = 10;
			this._btnUnlock.Text = "Unlock";
			this._btnUnlock.Click += new System.EventHandler(OnUnlock);
			// 
			// DebugControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this._btnUnlock);
			this.Controls.Add(this._txtUnlock);
			this.Controls.Add(this._btnClose);
			this.Controls.Add(this._btnExport);
			this.Controls.Add(this._chkHex);
			this.Controls.Add(this._chkSort);
			this.Controls.Add(this._check);
			this.Controls.Add(this._tabControl);
			this.Name = "DebugControl";
			this.Size = new System.Drawing.Size(304, 266);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        private SaveFileDialog _sfd;

        private void OnExport(object sender, EventArgs e)
        {
            // The dialog is created once and reused, so it keeps the previous file name.
            if (_sfd == null)
            {
                _sfd = new SaveFileDialog();
                _sfd.Filter = "Comma Seperated Value|*.csv";
            }

            if (_sfd.ShowDialog() == DialogResult.OK)
            {
                // Exports the list view on the selected tab, taken as that page's first control.
                ListView lv = _tabControl.TabPages[_tabControl.SelectedIndex].Controls[0] as ListView;
                // Writes one "name,value" line per row, with values as currently shown, so hex
                // mode exports hex text.
                using (StreamWriter sw = new StreamWriter(_sfd.FileName))
                {
                    foreach (ListViewItem lvi in lv.Items)
                    {
                        sw.Write(lvi.SubItems[0].Text);
                        sw.Write(',');
                        sw.WriteLine(lvi.SubItems[1].Text);
                    }
                }
            }
        }

        private void OnUnlock(object sender, EventArgs e)
        {
            // Compares the lower-cased text with a fixed word. On a match every child control is
            // shown and the unlock controls are hidden again.
            if (_txtUnlock.Text.ToLower().Equals("cows"))
            {
                foreach (Control c in this.Controls)
                    c.Visible = true;

                _txtUnlock.Visible = false;
                _btnUnlock.Visible = false;
            }
        }
		/// <summary>
		/// Unsubscribes from every set before disposing, because otherwise the sets' events keep
		/// this control reachable and keep calling ReflectProtocol on it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			foreach (LpaSet i in _model.Sets)
			{
				i.DoneParsing -= OnDoneParsing;
				i.LogValueChanged -= OnLogValueChanged;
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components;
		private Button _btnClose;
		private TabControl _tabControl;
		private CheckBox _check;
		private Button _btnExport;
		private CheckBox _chkSort;
		private CheckBox _chkHex;
		private TextBox _txtUnlock;
		private Button _btnUnlock;
    }
}
