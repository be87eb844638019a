using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Security.Principal;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Windows.Forms;
using Talrenix.Lpa;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Interop;
using Talrenix.Lpa.Interface;
using Talrenix.Utilities;

using Transitions;


namespace WireScan
{
    using WireScan.Properties;

    #region ImageForm

    /// <summary>
    /// Displays the image of LPA1 and/or LPA2
    /// </summary>
    internal partial class ImageForm: Form, ITranslatable
    {
        /// <summary>
        /// Shared handler for controller error codes raised while settings are applied. It passes
        /// each code to Program.AnalyzeErrorCode and does nothing else.
        /// </summary>
        internal static EventHandler<ErrorCodeEventArgs> _onControllerErrorCodeOnApply = delegate(Object o, ErrorCodeEventArgs e)
        {
            Program.AnalyzeErrorCode(e.ErrorCode);
        };

        /// <summary>
        /// The indicator bitmaps are static, so every form shares the same three instances; callers
        /// assign them and must never dispose them.
        /// </summary>
        private static Bitmap _bulletRed = Resources.bullet_red;
        private static Bitmap _bulletGreen = Resources.bullet_green;
        private static Bitmap _bulletWhite = Resources.bullet_white;

        private static Boolean _resetProfileName = false;

        /// <summary>
        /// Read once, when the type is first used, so units registered after that are not in this
        /// array until the application restarts.
        /// </summary>
        private static LpaSettings[] _registrylist = LpaSettings.GetDeviceIds();

        #region Download
        /// <summary>
        /// Every field is a string, so counts and stamps must already be formatted before a report
        /// is built.
        /// </summary>
        public class EmailData
        {
            public string User;
            public string TimeStamp;
            public string DateStamp;
            public string ProfileName;
            public string MachineName;
            public string MachineSideID;
            public string ProdTotal;
            public string ProdPass;
            public string ProdFail;
            public string ProdScrap;
        }
        #endregion Download

        #region Events
        public delegate void CreateProfileAlert(Boolean disabled, string userName);
        public delegate void PromptToConnect(string lpaName, List<CommConnection> connStrings);
        public delegate void DiskSpaceLow(int spaceFree);
        public delegate void DiskSpaceCritical(int spaceFree);
        #endregion

        #region Events Helpers
        private delegate void StartNewLogFile(string autoLogPath);
        private delegate void NotifyStatusBarHandler(string message, int period);
        #endregion

        /// <summary>
        /// The values are fixed at 0, 1 and 2, so a stored or indexed selection keeps its meaning
        /// only while this order stays the same.
        /// </summary>
        private enum ImageSel
        {
            LPA1 = 0,
            LPA2 = 1,
            DUALVIEW = 2,
        }

        #region Private Methods

        #region Windows Events
        /// <summary>
        /// Reset the exception indicator image to "white" so that if there
        /// is another serious exception on this towerport then the indicator
        /// will change from "white" to red on this occurrance.
        /// </summary>
        private void OnResetReceiveExceptionIndicator(Object c, System.EventArgs e)
        {
            // White is the cleared state. A later serious receive exception sets it back to red,
            // so a reset only hides faults that came before it.
            this._tsReceive.Image = _bulletWhite;
        }

        /// <summary>
        /// Reset the exception indicator image to "white" so that if there
        /// is another serious exception on this towerport then the indicator
        /// will change from "white" to red on this occurrance.
        /// </summary>
        private void OnResetTransmitExceptionIndicator(Object c, System.EventArgs e)
        {
            // Same as the receive reset, but for the transmit indicator. The two indicators are
            // cleared independently.
            this._tsTransmit.Image = _bulletWhite;
        }

        #endregion

        /// <summary>
        /// The fields are readonly, so each value is set once in the constructor and never changed
        /// afterwards.
        /// </summary>
        private struct ViewIndicatorInfo
        {
            public readonly LpaSet LpaSet;
            public readonly int Index;
            public readonly Boolean Enabled;

            public ViewIndicatorInfo(LpaSet set, int index, Boolean enabled)
            {
                LpaSet = set;
                Index = index;
                Enabled = enabled;
            }
        }

        private void RequestMoreDeviceInfo()
        {
            GetMoreDeviceInfo();
        }
        #endregion Private Methods
    }
    #endregion
}
