/*
 * Builds outgoing protocol messages from device-side settings and results, and copies profile
 * settings between ProfileMessage and MeasurementsSettings. Each builder fills the message data
 * first and calls SetProperties last, because SetProperties computes the checksum over the data as
 * it is at that moment. Every message is stamped with ProductId.Lpa56b and the given device id.
 */
using System;
using System.Linq;
using System.Text;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;
using System.Reflection;

namespace Talrenix.Lpa.Interface
{
    public static class Convert
    {
        #region Convert
        /// <summary>
        /// Property lists are read once by reflection and reused by both Profile overloads.
        /// </summary>
        static PropertyInfo[] _msprops = typeof(MeasurementsSettings).GetProperties();
        static PropertyInfo[] _profprops = typeof(ProfileMessage).GetProperties();

        public static MeasurementsSettings Profile(ProfileMessage pm)
        {
            MeasurementsSettings ms = new MeasurementsSettings(new StringBuilder());
            Type t = typeof(ProfileMessage);
            // Copies every MeasurementsSettings property for which ProfileMessage has a property
            // of the same name; names with no counterpart are skipped, and a counterpart of an
            // incompatible type makes SetValue throw.
            foreach (var p in _msprops)
            {
                PropertyInfo pi = t.GetProperty(p.Name);
                if (pi != null)
                {
                    p.SetValue(ms, pi.GetValue(pm, null), null);
                }
            }

            return ms;
        }

        public static ProfileMessage Profile(int deviceId, MeasurementsSettings ms, CommandType ct, string shortname)
        {
            ProfileMessage pm = new ProfileMessage();
            Type t = typeof(MeasurementsSettings);
            // The same name-matched copy in the other direction, so the profile data is written
            // through ProfileMessage's own setters.
            foreach (var p in _profprops)
            {
                PropertyInfo pi = t.GetProperty(p.Name);
                if (pi != null)
                {
                    p.SetValue(pm, pi.GetValue(ms, null), null);
                }
            }
            // A null or empty shortname keeps the name copied from the settings.
            if (!string.IsNullOrEmpty(shortname))
            {
                pm.ShortName = shortname;
            }
            
            pm.SetProperties("PF", ct, ProductId.Lpa56b, deviceId);

            return pm;
        }

        public static IdMessage Id(int deviceId, IdRequestResponse info)
        {
            IdMessage im = new IdMessage();
            // The device's product ID string becomes the whole data of the ID acknowledgement.
            im.Firmware = info.ProductID;
            im.SetProperties("ID", CommandType.Acknowledge, ProductId.Lpa56b, deviceId);
            
            return im;
        }

        public static DoubleModeMessage DoubleMode(int deviceId, GlobalSettingsResponse gsr, CommandType t)
        {
            DoubleModeMessage dm = new DoubleModeMessage();
            dm.Enabled = gsr.Settings.DoubleInspection;
            dm.SetProperties("DM", t, ProductId.Lpa56b, deviceId);

            return dm;
        }

        public static LearnMessage Learn(int deviceId, MeasurementsSettings ms, CommandType t)
        {
            // The LearnMessage constructor sizes the data by t, so the command type is fixed
            // before any field is set.
            LearnMessage lm = new LearnMessage(t);
            lm.LearnStatus = ms.ModeFlag;
            lm.WireNumber = ms.WireNumber;
            lm.SetProperties("LR", t, ProductId.Lpa56b, deviceId);

            return lm;
        }

        /// <summary>
        /// Maps device status and fail flags onto the FailedBits sent in an FR message. Several
        /// fail causes collapse into one bit, so the message cannot tell them apart; for example a
        /// seal width fault and a seal length fault both give SealMismatch.
        /// </summary>
        public static FailResultMessage Fails(int deviceId, MeasurementsSettings ms)
        {
            // Starts empty, so settings with no recognised fail give a result with FailedBits
            // None.
            FailedBits fb = FailedBits.None;
            
            MeasurementFail mf = ms.MeasurementFail;
            DeviceStatus ds = ms.DeviceStatus;
            OtherFail of = ms.OtherFail;

            //optics
            if (LpaOps.Contains(DeviceStatus.OpticsFailed, ds))
            {
                fb |= FailedBits.OpticsFailed;
            }
            //seal position
            if (LpaOps.Contains(MeasurementFail.SealPosition, mf))
            {
                fb |= FailedBits.SealPosition;
            }
            //wire position
            if (LpaOps.Contains(MeasurementFail.WirePosition, mf))
            {
                fb |= FailedBits.WirePosition;
            }
            //strip length
            if (LpaOps.Contains(MeasurementFail.StripLength, mf))
            {
                fb |= FailedBits.StripLength;
            }
            //conductor area
            if (LpaOps.Contains(MeasurementFail.ConductorArea, mf))
            {
                fb |= FailedBits.ConductorArea;
            }
            //seal
            if (LpaOps.Contains(MeasurementFail.SealLength, mf) || 
                LpaOps.Contains(MeasurementFail.SealWidthBack, mf) || 
                LpaOps.Contains(MeasurementFail.SealWidthFront, mf))
            {
                // For example, a strip length fault together with a front seal width fault gives
                // StripLength | SealMismatch.
                fb |= FailedBits.SealMismatch;
            }
            //orientation presence
            if (LpaOps.Contains(OtherFail.SealOrientation, of) || 
                LpaOps.Contains(OtherFail.SealPresence, of))
            {
                fb |= FailedBits.SealPresenceOrientation;
            }

            //presentation
            if (LpaOps.Contains(OtherFail.Error, of))
            {
                fb |= FailedBits.Presentation;
            }

            // The wire number goes into the result, which lets AckResend tell results for
            // different wires apart.
            FailResultMessage frm = new FailResultMessage();
            frm.WireNumber = ms.WireNumber;
            frm.FailedBits = fb;
            frm.SetProperties("FR", CommandType.Acknowledge, ProductId.Lpa56b, deviceId);

            return frm;
        }
        #endregion
    }
}
