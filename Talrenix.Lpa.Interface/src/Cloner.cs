/*
 * Both overloads take a protocol response, read its Settings and return whatever Duplicate
 * produces. A null response, or null Settings, throws NullReferenceException before Duplicate
 * runs.
 */
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
    internal static class Cloner
    {
        #region Public Methods

        //##############################################################################################################

        public static MeasurementsSettings GetClone(MeasurementsResponse mr)
        {
            // The result is Duplicate's return value, not mr.Settings itself.
            return mr.Settings.Duplicate();
        }

        //##############################################################################################################

        public static GlobalSettings GetClone(GlobalSettingsResponse gr)
        {
            return gr.Settings.Duplicate();
        }

        #endregion
    }
}
