using System.Windows.Forms;

namespace WireScan
{
  partial class HorizontalContainer
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel _table;
    private System.Windows.Forms.Panel _imagePanel;
    private TabControl _tabControl1;
    private TabPage _tpStripLen;
    private TabPage _tpCondArea;
    private TabPage _tpSealPos;
    private TabPage _tpWirePos;
    private Panel panel1;
    private PictureBox _picMode;
    private System.Windows.Forms.Label _lblProfile;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this._table = new System.Windows.Forms.TableLayoutPanel();
      this._tabControl1 = new System.Windows.Forms.TabControl();
      this._tpStripLen = new System.Windows.Forms.TabPage();
      this._tpCondArea = new System.Windows.Forms.TabPage();
      this._tpSealPos = new System.Windows.Forms.TabPage();
      this._tpWirePos = new System.Windows.Forms.TabPage();
      this._imagePanel = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this._lblProfile = new System.Windows.Forms.Label();
      this._picMode = new System.Windows.Forms.PictureBox();
      this._table.SuspendLayout();
      this._tabControl1.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._picMode)).BeginInit();
      this.SuspendLayout();
      // 
      // _table
      // 
      this._table.ColumnCount = 2;
      this._table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.27273F));
      this._table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 72.72727F));
      this._table.Controls.Add(this._tabControl1, 0, 1);
      this._table.Controls.Add(this._imagePanel, 0, 0);
      this._table.Controls.Add(this.panel1, 1, 0);
      this._table.Dock = System.Windows.Forms.DockStyle.Fill;
      this._table.Location = new System.Drawing.Point(0, 0);
      this._table.Margin = new System.Windows.Forms.Padding(0);
      this._table.Name = "_table";
      this._table.RowCount = 2;
      this._table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this._table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this._table.Size = new System.Drawing.Size(744, 123);
      this._table.TabIndex = 0;
      // 
      // _tabControl1
      // 
      this._tabControl1.Controls.Add(this._tpStripLen);
      this._tabControl1.Controls.Add(this._tpCondArea);
      this._tabControl1.Controls.Add(this._tpSealPos);
      this._tabControl1.Controls.Add(this._tpWirePos);
      this._tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this._tabControl1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._tabControl1.Location = new System.Drawing.Point(205, 33);
      this._tabControl1.Multiline = true;
      this._tabControl1.Name = "_tabControl1";
      this._tabControl1.SelectedIndex = 0;
      this._tabControl1.Size = new System.Drawing.Size(536, 87);
      this._tabControl1.TabIndex = 7;
      // 
      // _tpStripLen
      // 
      this._tpStripLen.Location = new System.Drawing.Point(4, 27);
      this._tpStripLen.Name = "_tpStripLen";
      this._tpStripLen.Padding = new System.Windows.Forms.Padding(3);
      this._tpStripLen.Size = new System.Drawing.Size(528, 56);
      this._tpStripLen.TabIndex = 2;
      this._tpStripLen.Text = "Strip Length";
      this._tpStripLen.UseVisualStyleBackColor = true;
      // 
      // _tpCondArea
      // 
      this._tpCondArea.Location = new System.Drawing.Point(4, 27);
      this._tpCondArea.Name = "_tpCondArea";
      this._tpCondArea.Padding = new System.Windows.Forms.Padding(3);
      this._tpCondArea.Size = new System.Drawing.Size(528, 56);
      this._tpCondArea.TabIndex = 3;
      this._tpCondArea.Text = "Conductor Area";
      this._tpCondArea.UseVisualStyleBackColor = true;
      // 
      // _tpSealPos
      // 
      this._tpSealPos.Location = new System.Drawing.Point(4, 27);
      this._tpSealPos.Name = "_tpSealPos";
      this._tpSealPos.Padding = new System.Windows.Forms.Padding(3);
      this._tpSealPos.Size = new System.Drawing.Size(528, 56);
      this._tpSealPos.TabIndex = 0;
      this._tpSealPos.Text = "Seal Pos.";
      this._tpSealPos.UseVisualStyleBackColor = true;
      // 
      // _tpWirePos
      // 
      this._tpWirePos.Location = new System.Drawing.Point(4, 27);
      this._tpWirePos.Name = "_tpWirePos";
      this._tpWirePos.Padding = new System.Windows.Forms.Padding(3);
      this._tpWirePos.Size = new System.Drawing.Size(528, 56);
      this._tpWirePos.TabIndex = 1;
      this._tpWirePos.Text = "Wire Pos.";
      this._tpWirePos.UseVisualStyleBackColor = true;
      // 
      // _imagePanel
      // 
      this._imagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._imagePanel.Location = new System.Drawing.Point(0, 0);
      this._imagePanel.Margin = new System.Windows.Forms.Padding(0);
      this._imagePanel.Name = "_imagePanel";
      this._table.SetRowSpan(this._imagePanel, 2);
      this._imagePanel.Size = new System.Drawing.Size(202, 123);
      this._imagePanel.TabIndex = 0;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this._lblProfile);
      this.panel1.Controls.Add(this._picMode);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(205, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(536, 24);
      this.panel1.TabIndex = 8;
      // 
      // _lblProfile
      // 
      this._lblProfile.Dock = System.Windows.Forms.DockStyle.Fill;
      this._lblProfile.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblProfile.Location = new System.Drawing.Point(94, 0);
      this._lblProfile.Name = "_lblProfile";
      this._lblProfile.Size = new System.Drawing.Size(442, 24);
      this._lblProfile.TabIndex = 2;
      this._lblProfile.Text = "Part No:";
      this._lblProfile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this._lblProfile.UseMnemonic = false;
      // 
      // _picMode
      // 
      this._picMode.Dock = System.Windows.Forms.DockStyle.Left;
      this._picMode.Location = new System.Drawing.Point(0, 0);
      this._picMode.Name = "_picMode";
      this._picMode.Size = new System.Drawing.Size(94, 24);
      this._picMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this._picMode.TabIndex = 3;
      this._picMode.TabStop = false;
      // 
      // HorizontalContainer
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this._table);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "HorizontalContainer";
      this.Size = new System.Drawing.Size(744, 123);
      this._table.ResumeLayout(false);
      this._tabControl1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this._picMode)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
