/*
 * Hosts one wire channel's scan image and trend controls from an LpaSet, moving them into its own
 * image panel and tab pages while remembering their previous parents so callers can move them
 * back. A gradient-painted header shows the channel name, the current profile and a colorized
 * picture of the analysis mode. The control disposes itself when the LPA model it belongs to is
 * disposed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;

namespace WireScan
{
  public partial class HorizontalContainer : UserControl
  {
    private LpaSet _lpaSet;
    private Control _prevImageParent;
    private Control[] _prevTrendParents;
    /// <summary>
    /// Channel name of this container, shown in its label and by ChannelNumberDecorator.
    /// </summary>
    private string _chanName;

    public LpaSet LpaSet { get { return _lpaSet; } }
    public ScanImage ScanImage { get { return _lpaSet.ScanImage; } }
    public Control PreviousImageParent { get { return _prevImageParent;     } }
    public Control[] PreviousTrendParents { get { return _prevTrendParents; } }

    public HorizontalContainer(LpaSet lpaSet)
    {
      InitializeComponent();

      // One slot per tab page; RestoreParentControls fills slot i with the former parent of
      // Trends[i].
      _prevTrendParents = new Control[_tabControl1.TabPages.Count];

      _lblProfile.Paint += _lblProfile_Paint;

      _lpaSet = lpaSet;
      // The handler unhooks the label painter before disposing this control, tying its lifetime to
      // the model's.
      _lpaSet.LpaModel.Disposed += delegate
        {
          _lblProfile.Paint -= _lblProfile_Paint;
          Dispose();
        };
      _chanName = lpaSet.LpaModel.Registry.Name + " - " + Program.RM.GetString("image_Wire") + ": " + lpaSet.WireNumber;
      // WireNumber is 1-based here: wire 1 reads ProfileFileName[0]. An empty profile name shows
      // the header disabled with the "no profile" text.
      string profileName = lpaSet.LpaModel.Registry.ProfileFileName[lpaSet.WireNumber - 1];
      profileName = System.IO.Path.GetFileNameWithoutExtension(profileName);
      UpdatedPartNumberTitle(lpaSet.AnalysisMode, profileName, !string.IsNullOrEmpty(profileName));
      RestoreParentControls();
    }

    /// <summary>
    /// Updated the part number label at the top of the GUI.
    /// This method is thread-safe.
    /// </summary>
    public void UpdatedPartNumberTitle(AnalysisMode mode, string partNum, bool enable = true)
    {
      // Calls from other threads are queued to the UI thread with BeginInvoke and return at once,
      // so the label may change after this method has returned.
      if (InvokeRequired)
      {
        this.BeginInvoke((MethodInvoker) delegate
        {
          UpdatedPartNumberTitle(mode, partNum, enable);
        });
        return;
      }

      if (!enable)
          partNum = Program.RM.GetString("status_CurrentProfileNone");
      else
        partNum = String.Format("{0}:  {1}", Program.RM.GetString("status_CurrentProfile"), partNum);

      _lblProfile.Text = "[" + _chanName + "]  " + partNum;
      _lblProfile.Enabled = enable;
      // The mode bitmap is colorized, then cloned into a 16-bit ARGB copy; the previous picture is
      // disposed before the new one is assigned.
      Bitmap temp = (Bitmap)GetModeImage(mode);
      Talrenix.Lpa.Library.PartColors.ColorizePart(temp, _lpaSet.ColoredParts);
      if ((_picMode.Image != null))
      {
        _picMode.Image.Dispose();
      }
      _picMode.Image = (Image)temp.Clone(new Rectangle(0, 0, temp.Width, temp.Height), System.Drawing.Imaging.PixelFormat.Format16bppArgb1555);
    }

    private void _lblProfile_Paint(object sender, PaintEventArgs e)
    {
      Label lbl = sender as Label;
      if(lbl == null)
        return;
      // Paint runs after the label's own drawing, so this covers it with a horizontal gradient and
      // redraws the text; disabled uses gray for both.
      Color startColor, endColor, foreColor;
      if (lbl.Enabled)
      {
        startColor = Color.White;
        endColor = Color.LightSteelBlue;
        foreColor = Color.Black;
      }
      else
      {
        startColor = Color.White;
        endColor = Color.Gray;
        foreColor = Color.Gray;
      }
      Rectangle rect = lbl.ClientRectangle;
      using (LinearGradientBrush brush = new LinearGradientBrush(rect, startColor, endColor, LinearGradientMode.Horizontal))
      {
        e.Graphics.FillRectangle(brush, rect);
      }

      using (Brush textColor = new SolidBrush(foreColor))
      {
        e.Graphics.DrawString(lbl.Text, lbl.Font, textColor, rect, ImagingOps.MiddleLeft);
      }
    }
    private Image GetModeImage(AnalysisMode analysisMode)
    {
      switch (analysisMode)
      {
        case AnalysisMode.NoStrip:
          return Properties.Resources.DefltWireOnly;
        case AnalysisMode.OverLength:
          return Properties.Resources.DefltOvrLen;
        case AnalysisMode.Seal:
          return Properties.Resources.DefltSealOnly;
        case AnalysisMode.SealNoStrip:
          return Properties.Resources.DefltSealNoStrip;
        case AnalysisMode.SealStrip:
          return Properties.Resources.DefltSealStrip;
        case AnalysisMode.Strip:
          return Properties.Resources.DefltStripOnly;
        case AnalysisMode.StripSlug:
          return Properties.Resources.DefltPartStrip;
        case AnalysisMode.BigSeal:
          return Properties.Resources.DefltBigSealOnly;
      }
      return null;
    }

    /// <summary>
    /// Detaches ChannelNumberDecorator whenever the scan image gets a new parent; removing a
    /// handler that is not attached does nothing.
    /// </summary>
    private void OnCurveImageParentChanged(object sender, EventArgs e)
    {
      _lpaSet.ScanImage.Decorators -= ChannelNumberDecorator;
    }

    private void ChannelNumberDecorator(object sender, DecoratorEventArgs e)
    {
      ScanImageState state = e.State as ScanImageState;
      // The font size scales with the image: an 800-pixel-wide bitmap gives a size of 20.
      using (Font font = new Font(FontFamily.GenericSansSerif, e.State.Bitmap.Width / 40f,
          FontStyle.Bold))
      {
        Color c = state.Colors.Background;
        // Each channel is subtracted from 255, giving the inverse of the background; for example,
        // a navy (0,0,128) background yields (255,255,127) text.
        using (Brush brush = new SolidBrush(Color.FromArgb(Math.Abs(c.R - 255), Math.Abs(c.G - 255), Math.Abs(c.B - 255))))
        {
          string chanNum = _chanName;
          e.State.Graphics.DrawString(
            chanNum
            , font, brush
            , new RectangleF(0.0F, 0.0F, state.Bitmap.Width, state.Bitmap.Height)
            , ImagingOps.BottomRight
            );
        }
      }

    }
    public void RestoreParentControls()
    {
      // The former parent is captured before reparenting so PreviousImageParent can return it.
      _prevImageParent = _lpaSet.ScanImage.Parent;

      _lpaSet.ScanImage.Parent = _imagePanel;
      _lpaSet.ScanImage.Dock = DockStyle.Fill;
      // Removing before adding keeps exactly one subscription however often this method runs.
      _lpaSet.ScanImage.ParentChanged -= OnCurveImageParentChanged;
      _lpaSet.ScanImage.ParentChanged += OnCurveImageParentChanged;

      // Trends[i] moves into tab page i, so Trends needs at least as many entries as the four tab
      // pages; each tab takes the trend's title.
      for (int index = 0; index < _tabControl1.TabPages.Count; ++index)
      {
        _prevTrendParents[index] = _lpaSet.Trends[index].Parent;
        _tabControl1.TabPages[index].Controls.Add(_lpaSet.Trends[index]);
        _tabControl1.TabPages[index].Text = _lpaSet.Trends[index].Title;
      }
    }
  }
}
