/*
 * Event data that carries only the identifier of the device that was created or deleted.
 */
using System;

namespace Talrenix.Lpa.Interface
{
    /// <summary>
    /// The identifier is set once by the constructor and cannot change afterwards.
    /// </summary>
    public class CreateOrDeleteDeviceEventArgs : EventArgs
    {
        #region Member Variables

        //##############################################################################################################

        private int _id;

        #endregion

        #region Public Properties

        //##############################################################################################################

        public int DeviceId
        {
            get { return _id; }
        }

        #endregion

        #region Internal Constructor

        //##############################################################################################################

        internal CreateOrDeleteDeviceEventArgs(int deviceId)
        {
            _id = deviceId;
        }

        #endregion
    }
}
