using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WireScan
{
  /// <summary>
  /// A color picker that can be drawn within a combobox.
  /// </summary>
  public class ColorPicker : ComboBox
  {
    #region Attributes

    /// <summary>
    /// Only disposed if something assigns it; InitializeComponent here never creates it, so it
    /// stays null unless the designer adds components.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    #endregion

    /// <summary>
    /// Gets or sets the flag that specifies to include the color text in the combobox
    /// </summary>
    public bool IncludeText { get; set; }

    /// <summary>
    /// These two instance fields feed the "Gray" and "Silver" entries, so they must be set before
    /// AddStandardColors is called to take effect in the list.
    /// </summary>
    public Color DefaultSealColor = Color.Gray;
    public Color DefaultWireColor = Color.Silver;

    /// <summary>
    /// Constructor
    /// </summary>
    public ColorPicker()
    {
      InitializeComponent();
      IncludeText = true;

      // DropDownList plus OwnerDrawFixed makes every visible entry go through OnDrawItem, which
      // casts each item to ColorInfo; adding any other item type throws InvalidCastException when
      // drawn.
      DropDownStyle = ComboBoxStyle.DropDownList;
      DrawMode = DrawMode.OwnerDrawFixed;
      DrawItem += new DrawItemEventHandler(OnDrawItem);
    }

    /// <summary>
    /// Add all the standard  .NET colors to the combobox. There is an option whether to include a None selection (i.e no color).
    /// </summary>
    public void AddStandardColors(bool addItemNone = false)
    {
      // The list is rebuilt from scratch on every call, so any current selection is lost and must
      // be set again afterwards.
      Items.Clear();

      // "None" uses Color.Transparent, whose ARGB differs from every other entry, so SelectedValue
      // can find it again by colour.
      if (addItemNone)
        Items.Add(new ColorInfo("None", Color.Transparent));

      Items.Add(new ColorInfo("Black", Color.Black));
      // Matching by colour in SelectedValue uses these defaults, so changing DefaultSealColor
      // after the list is built leaves the old colour in the "Gray" entry.
      Items.Add(new ColorInfo("Gray", DefaultSealColor));
      Items.Add(new ColorInfo("Silver", DefaultWireColor));
      Items.Add(new ColorInfo("White", Color.WhiteSmoke));
      Items.Add(new ColorInfo("Pink", Color.HotPink));
      Items.Add(new ColorInfo("Light Pink", Color.LightPink));
      Items.Add(new ColorInfo("Red", Color.Red));
      Items.Add(new ColorInfo("Maroon", Color.Maroon));
      Items.Add(new ColorInfo("Orange", Color.DarkOrange));
      Items.Add(new ColorInfo("Yellow", Color.Yellow));
      Items.Add(new ColorInfo("Light Yellow", Color.LemonChiffon));
      Items.Add(new ColorInfo("Green", Color.Green));
      Items.Add(new ColorInfo("Light Green", Color.LightGreen));
      Items.Add(new ColorInfo("Teal", Color.Teal));
      Items.Add(new ColorInfo("Dark Turquoise", Color.DarkTurquoise));
      Items.Add(new ColorInfo("Navy", Color.Navy));
      Items.Add(new ColorInfo("Blue", Color.Blue));
      Items.Add(new ColorInfo("Light Blue", Color.LightSkyBlue));
      Items.Add(new ColorInfo("Purple", Color.Purple));
      Items.Add(new ColorInfo("Light Purple", Color.Orchid));
      Items.Add(new ColorInfo("Brown", Color.SaddleBrown));
      Items.Add(new ColorInfo("Light Brown", Color.Peru));
    }

    #region Drawing Code

    /// <summary>
    /// A method that draws the individual items within a combobox.
    /// </summary>
    /// <param name="sender">Item sender</param>
    /// <param name="e">Item to draw</param>
    protected void OnDrawItem(object sender, DrawItemEventArgs e)
    {
      //check whether the index is valid
      if (e.Index >= 0)
      {
        // Index -1 is raised for the empty edit area of the combo, which is why drawing is skipped
        // for negative indices.
        ColorInfo item = (ColorInfo)Items[e.Index];

        //draw the background of the item.
        e.DrawBackground();

        // draw a rectangle of the selected color within the focus region of the combo box item
        Rectangle r = new Rectangle();
        r.X = e.Bounds.X + 2;
        r.Y = e.Bounds.Y + 2;
        r.Width = 18;
        // Inset by 2 at the top and 3 at the bottom keeps the swatch inside the row; with a 15 px
        // row the swatch is 10 px high.
        r.Height = e.Bounds.Height - 5;
        e.Graphics.FillRectangle(new SolidBrush(((ColorInfo)(Items[e.Index])).Color), r);
        e.Graphics.DrawRectangle(SystemPens.WindowText, r);

        //the brush for the ink used to write the text
        Brush foreColor;

        //checks for whether the item is to be drawn selected (highlighted), thus changes the text color
        if ((e.State & DrawItemState.Selected) != 0)
          foreColor = SystemBrushes.HighlightText;
        else
          foreColor = SystemBrushes.WindowText;

        string colorText = "";
        if (IncludeText)
          colorText = item.Text;

        //write the items text next to the color panel indicator
        e.Graphics.DrawString(colorText,
          Font,
          foreColor,
          e.Bounds.X + r.X + r.Width + 2,
          e.Bounds.Y + (e.Bounds.Height - Font.Height) / 2);

        //if the item is in focus, its rectangle is drawn
        if ((e.State & DrawItemState.NoFocusRect) == 0)
        {
          e.DrawFocusRectangle();
        }
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// The property that represents the selected item in the color picker.
    /// </summary>
    public new ColorInfo SelectedItem
    {
      get { return (ColorInfo)base.SelectedItem; }
      set { base.SelectedItem = value; }
    }

    /// <summary>
    /// The property that sets or gets the selected color picker's text.
    /// </summary>
    public string SelectedText
    {
      get
      {
        // With no selection this returns an empty string rather than throwing on a null
        // SelectedItem.
        if (SelectedIndex >= 0)
          return SelectedItem.Text;
        else
          return string.Empty;
      }

      set
      {
        // Only the first entry with equal text is selected; an unknown text leaves the current
        // selection unchanged.
        for (int i = 0; i < Items.Count; i++)
        {
          ColorInfo text = (ColorInfo)Items[i];

          if (text.Text == value)
          {
            SelectedIndex = i;
            break;
          }
        }
      }
    }

    /// <summary>
    /// The property that sets or gets the selected color picker's value.
    /// </summary>
    public Color SelectedValue
    {
      get
      {
        // With no selection this reports White, which is indistinguishable from a caller's real
        // White choice.
        if (SelectedIndex >= 0)
        {

          return SelectedItem.Color;
        }
        else
          return Color.White;
      }

      set
      {
        for (int i = 0; i < Items.Count; i++)
        {
          ColorInfo colorValue = (ColorInfo)Items[i];

          // Compares ARGB values so a named colour and an equal unnamed one match, since Color
          // equality also compares names; the first match wins, and no match leaves the selection
          // unchanged.
          if (colorValue.Color.ToArgb() == value.ToArgb())
          {
            SelectedIndex = i;
            break;
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// Color picker combobox item class
    /// </summary>
    public class ColorInfo
    {
      public string Text { get; set; }
      public Color Color { get; set; }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="text"></param>
      /// <param name="color"></param>
      public ColorInfo(string text, Color color)
      {
        Text = text;
        Color = color;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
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
      this.SuspendLayout();
      // 
      // ColorPicker
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Name = "ColorPicker";
      this.Size = new System.Drawing.Size(216, 123);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
