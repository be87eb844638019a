/*
 * Holds application-wide state: the signed-in user, whether logging is on, and path flags.
 * SecurityChanged or LogStateChanged is raised only when the user or logging state actually
 * changes. LpaSetState holds per-set drawing and user state.
 */
using System;

namespace Talrenix.Lpa.Library
{
    public class LpaModelState : IDisposable
    {
        /// <summary>
        /// Starts as the default operator, which holds no permissions.
        /// </summary>
        private LpaUser _currentUser = LpaUser.GeneratorDefaultUser();
        private bool _logging = false;

        public event EventHandler LogStateChanged;
        public event EventHandler SecurityChanged;
        public delegate void PathMissing(string filePath);
        public event PathMissing RaiseEvent_PathMissing;

        public void PathError(string filePath)
        {
            // Does nothing when no handler is subscribed.
            PathMissing handler = RaiseEvent_PathMissing;
            if (handler != null)
                handler(filePath);
        }

        public bool PathMissingAck { get; set; }

        public bool IsPathValid { get; set; }

        public bool Logging
        {
            get { return _logging; }

            // Only code in this assembly can change logging, and the event fires with null event
            // data.
            internal set
            {
                if (value != _logging)
                {
                    _logging = value;
                    if (LogStateChanged != null)
                        LogStateChanged(this, null);
                }
            }
        }

        public LpaUser CurrentUser
        {
            get { return _currentUser; }

            set
            {
                // LpaUser has no == or != overload, so this compares references rather than
                // calling Equals; assigning a clone of the current user still raises
                // SecurityChanged.
                if (_currentUser != value)
                {
                    _currentUser = value;

                    if (SecurityChanged != null)
                        SecurityChanged(this, null);
                }
            }
        }

        public void Dispose()
        {
            // Dropping all subscribers lets them be collected even while this object stays alive.
            SecurityChanged = null;
            LogStateChanged = null;
            RaiseEvent_PathMissing = null;

            GC.SuppressFinalize(this);
        }
    }

    public class LpaSetState
    {
        public bool IgnoreDrawImage = false;
        private LpaUser _currentUser;

        public LpaUser CurrentUser
        {
            get { return _currentUser; }
            internal set { _currentUser = value; }
        }
    }
}
