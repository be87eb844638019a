/*
 * Event data that carries an LpaSet together with the name it was received under. Both values are
 * fixed by the constructor and exposed only through getters.
 */
using System;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Interface
{
    public class ProfileReceivedEventArgs : EventArgs
    {
        #region Member Variables

        //##############################################################################################################

        private string _name;
        /// <summary>
        /// Holds the reference that was passed in, and it stays the same object for the life of
        /// these args.
        /// </summary>
        private LpaSet _set;

        #endregion

        #region Public Properties

        //##############################################################################################################

        public string Name
        {
            get { return _name; }
        }

        //##############################################################################################################

        public LpaSet Set
        {
            get { return _set; }
        }

        #endregion

        #region Public Constructor

        //##############################################################################################################

        public ProfileReceivedEventArgs(LpaSet set, string name)
        {
            _set = set;
            _name = name;
        }

        #endregion
    }
}
