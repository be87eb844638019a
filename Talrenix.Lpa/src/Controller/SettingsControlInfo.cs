using System;
using System.Drawing;

using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Controller
{
    /// <summary>
    /// Encapsulates model and controls required to build up a context menu
    /// for switching between controls on the main setup form.
    /// </summary>
    public class SettingsControlInfo
    {
        /// <summary>
        /// Model for current set.
        /// </summary>
        public readonly LpaModel Model;

        /// <summary>
        /// Size of the control.
        /// </summary>
        public readonly Size Size;

        /// <summary>
        /// Indicates whether this info corresponds to a wire setting; false if 
        /// it corresponds to a non-wire setting.
        /// </summary>
        public readonly bool IsWireSetting;

        /// <summary>
        /// Key for this control.
        /// </summary>
        public readonly string Title;

        /// <summary>
        /// Controllers shown together when this entry is selected in the setup form.
        /// </summary>
        public readonly ILpaController[] Controls;

        #region Constructors

        /// <summary>
        /// The size stays Size.Empty when the short constructor is used.
        /// </summary>
        public SettingsControlInfo(LpaModel m, bool isWireSetting, string title, Size s, params ILpaController[] controls)
        {
            Model = m;
            IsWireSetting = isWireSetting;
            Title = title;
            Size = s;
            Controls = controls;
        }

        /// <summary>
        /// Constructor leaving the size empty.
        /// </summary>
        public SettingsControlInfo(LpaModel m, bool isWireSetting, string title, params ILpaController[] controls)
            : this(m, isWireSetting, title, System.Drawing.Size.Empty, controls)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Titles take the form key|text; the text after the first '|' is shown. Without a '|' the
        /// type name is returned.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.Title))
            {
                int split = Title.IndexOf('|');

                if (-1 != split)
                {
                    return Title.Substring(split + 1);
                }
            }
            return base.ToString();
        }

        #endregion
    }
}
