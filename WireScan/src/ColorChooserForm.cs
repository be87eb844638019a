/*
 * Shows a color editor in a fixed tool window that holds one TheControl and takes its client size
 * from it. TheControl, built on BaseColorChooser, lets the user pick a color for the field named
 * in each combo box. It paints the matching panel with that color and writes it into the image or
 * trend color object by reflection. Save hands both objects to LpaModel.SaveColors and then
 * reports success.
 */
namespace WireScan
{
    using Talrenix.Lpa.Controls;
    using Talrenix.Lpa.Library;
    using Talrenix.Utilities;
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class ColorChooserForm : Form, ITranslatable
    {
        private TheControl _theControl;

        public ColorChooserForm()
        {
            this.SuspendLayout();
            this._theControl = new TheControl();
            base.Controls.Add(this._theControl);
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.ClientSize = this._theControl.Size;
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // This button is never added to Controls and serves only as CancelButton; its click
            // sets DialogResult to Cancel, which closes the form when it is shown modally.
            Button button = new Button();
            button.Click += delegate(object sender, EventArgs e)
            {
                base.DialogResult = DialogResult.Cancel;
            };
            base.CancelButton = button;
            this.ResumeLayout();
        }

        public void Translate(Talrenix.Utilities.ResourceManager resources, System.Globalization.CultureInfo culture)
        {
            this._theControl.Translate(resources, culture);
        }

        private class TheControl : BaseColorChooser
        {
            private ColorDialog _colorDialog;

            protected override void InitializeComponent()
            {
                this._cbImageProperty = new ComboBox();
                this._pnlImageColor = new Panel();
                this._btnChoose1 = new Button();
                this._lblImageProperty = new Label();
                this._lblTrendProperty = new Label();
                this._cbTrendProperty = new ComboBox();
                this._pnlTrendColor = new Panel();
                this._btnChoose2 = new Button();
                this._btnDefaults = new Button();
                this._btnSave = new Button();
                this._btnCancel = new Button();
                this._colorDialog = new ColorDialog();
                this._pnlImageColor.SuspendLayout();
                this._pnlTrendColor.SuspendLayout();
                base.SuspendLayout();
                this._cbImageProperty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this._cbImageProperty.Font = new System.Drawing.Font("Trebuchet MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
                this._cbImageProperty.Location = new Point(12, 0x20);
                this._cbImageProperty.Name = "_cbImageProperty";
                this._cbImageProperty.DropDownStyle = ComboBoxStyle.DropDownList;
                this._cbImageProperty.Size = new System.Drawing.Size(0x155, 30);
                this._cbImageProperty.TabIndex = 7;
                this._pnlImageColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this._pnlImageColor.Controls.Add(this._btnChoose1);
                this._pnlImageColor.Location = new Point(12, 0x44);
                this._pnlImageColor.Name = "_pnlImageColor";
                this._pnlImageColor.Size = new System.Drawing.Size(0x155, 50);
                this._pnlImageColor.TabIndex = 8;
                this._btnChoose1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this._btnChoose1.Font = new System.Drawing.Font("Tahoma", 10f);
                this._btnChoose1.Location = new Point(0x133, 0x16);
                this._btnChoose1.Name = "_btnChoose1";
                this._btnChoose1.Size = new System.Drawing.Size(0x22, 0x1c);
                this._btnChoose1.TabIndex = 0;
                this._btnChoose1.Text = "...";
                this._btnChoose1.Click += new EventHandler(this.OnChoose1Click);
                this._lblImageProperty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this._lblImageProperty.Font = new System.Drawing.Font("Trebuchet MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
                this._lblImageProperty.Location = new Point(12, 9);
                this._lblImageProperty.Name = "_lblImageProperty";
                this._lblImageProperty.Size = new System.Drawing.Size(0x155, 20);
                this._lblImageProperty.TabIndex = 11;
                this._lblImageProperty.Text = "Image property";
                this._lblTrendProperty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this._lblTrendProperty.Font = new System.Drawing.Font("Trebuchet MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
                this._lblTrendProperty.Location = new Point(12, 0x8f);
                this._lblTrendProperty.Name = "_lblTrendProperty";
                this._lblTrendProperty.Size = new System.Drawing.Size(0x12f, 20);
                this._lblTrendProperty.TabIndex = 10;
                this._lblTrendProperty.Text = "Trend property";
                this._cbTrendProperty.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this._cbTrendProperty.Font = new System.Drawing.Font("Trebuchet MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
                this._cbTrendProperty.Location = new Point(12, 0xa6);
                this._cbTrendProperty.Name = "_cbTrendProperty";
                this._cbTrendProperty.DropDownStyle = ComboBoxStyle.DropDownList;
                this._cbTrendProperty.Size = new System.Drawing.Size(0x155, 30);
                this._cbTrendProperty.TabIndex = 6;
                this._pnlTrendColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this._pnlTrendColor.Controls.Add(this._btnChoose2);
                this._pnlTrendColor.Location = new Point(12, 0xca);
                this._pnlTrendColor.Name = "_pnlTrendColor";
                this._pnlTrendColor.Size = new System.Drawing.Size(0x155, 50);
                this._pnlTrendColor.TabIndex = 9;
                this._btnChoose2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this._btnChoose2.Font = new System.Drawing.Font("Tahoma", 10f);
                this._btnChoose2.Location = new Point(0x133, 0x16);
                this._btnChoose2.Name = "_btnChoose2";
                this._btnChoose2.Size = new System.Drawing.Size(0x22, 0x1c);
                this._btnChoose2.TabIndex = 1;
                this._btnChoose2.Text = "...";
                this._btnChoose2.Click += new EventHandler(this.OnChoose2Click);
                this._btnDefaults.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                this._btnDefaults.Font = new System.Drawing.Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
                this._btnDefaults.Image = Properties.Resources.table_refresh;
                this._btnDefaults.ImageAlign = ContentAlignment.MiddleLeft;
                this._btnDefaults.TextAlign = ContentAlignment.MiddleRight;
                this._btnDefaults.Location = new Point(12, 0x11d);
                this._btnDefaults.Name = "_btnDefaults";
                this._btnDefaults.Size = new System.Drawing.Size(0x7d, 30);
                this._btnDefaults.TabIndex = 15;
                this._btnDefaults.Text = "Defaults";
                this._btnDefaults.Click += new EventHandler(this.OnDefaults);
                this._btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                this._btnSave.DialogResult = DialogResult.OK;
                this._btnSave.Font = new System.Drawing.Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
                this._btnSave.Image = Properties.Resources.tick;
                this._btnSave.ImageAlign = ContentAlignment.MiddleLeft;
                this._btnSave.TextAlign = ContentAlignment.MiddleRight;
                this._btnSave.Location = new Point(0x8f, 0x11d);
                this._btnSave.Name = "_btnSave";
                this._btnSave.Size = new System.Drawing.Size(0x66, 30);
                this._btnSave.TabIndex = 13;
                this._btnSave.Text = "Save";
                this._btnSave.Click += new EventHandler(this.OnSave);
                this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                this._btnCancel.DialogResult = DialogResult.Cancel;
                this._btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
                this._btnCancel.Image = Properties.Resources.cross;
                this._btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
                this._btnCancel.TextAlign = ContentAlignment.MiddleRight;
                this._btnCancel.Location = new Point(0xfb, 0x11d);
                this._btnCancel.Name = "_btnCancel";
                this._btnCancel.Size = new System.Drawing.Size(0x66, 30);
                this._btnCancel.TabIndex = 14;
                this._btnCancel.Text = "Cancel";
                base.AutoScaleMode = AutoScaleMode.Inherit;
                base.ClientSize = new System.Drawing.Size(0x16d, 0x147);
                base.Controls.Add(this._btnDefaults);
                base.Controls.Add(this._btnSave);
                base.Controls.Add(this._btnCancel);
                base.Controls.Add(this._cbTrendProperty);
                base.Controls.Add(this._cbImageProperty);
                base.Controls.Add(this._pnlImageColor);
                base.Controls.Add(this._pnlTrendColor);
                base.Controls.Add(this._lblTrendProperty);
                base.Controls.Add(this._lblImageProperty);
                base.Name = "ColorChooser";
                this._pnlImageColor.ResumeLayout(false);
                this._pnlTrendColor.ResumeLayout(false);
                base.ResumeLayout(false);
            }

            public TheControl()
            {
            }

            protected override void InheritedInitializeComponent()
            {
                base.Translate(Program.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
            }

            private void OnSave(object sender, EventArgs e)
            {
                // Saves both color objects as they stand, then shows the CC_Saved text; the
                // button's DialogResult of OK then ends a modal form.
                LpaModel.SaveColors(base._imageColors, base._trendColors);
                MessageBox.Show(Program.RM.GetString("CC_Saved"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }

            private void OnChoose2Click(object sender, EventArgs e)
            {
                if (this._colorDialog.ShowDialog() == DialogResult.OK)
                {
                    this._pnlTrendColor.BackColor = this._colorDialog.Color;
                    // The selected item must name a field of the trend type: GetField throws on a
                    // null name and returns null for an unknown one, which makes SetValue fail.
                    BaseColorChooser._trendType.GetField((string)base._cbTrendProperty.SelectedItem).SetValue(base._trendColors, this._colorDialog.Color);
                }
            }

            private void OnChoose1Click(object sender, EventArgs e)
            {
                if (this._colorDialog.ShowDialog() == DialogResult.OK)
                {
                    this._pnlImageColor.BackColor = this._colorDialog.Color;
                    BaseColorChooser._imageType.GetField((string)base._cbImageProperty.SelectedItem).SetValue(base._imageColors, this._colorDialog.Color);
                }
            }
        }
    }
}
