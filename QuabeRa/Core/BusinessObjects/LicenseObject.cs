/*
 * The trial settings are kept here as change-tracked values: a serial string, an HTML text and a
 * day count. No value is checked in this class.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Base;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>The trial settings of the program's data file (see LicenseSingleton).</summary>
    public class LicenseObject : BusinessObjectBase
    {
        public LicenseObject(Session session) : base(session) { }

        private string activationSerial;
        public string ActivationSerial { get { return activationSerial; } set { SetPropertyValue(nameof(ActivationSerial), ref activationSerial, value); } }

        private string trialHTML;
        public string TrialHTML { get { return trialHTML; } set { SetPropertyValue(nameof(TrialHTML), ref trialHTML, value); } }

        /// <summary>
        /// The day count is a plain int, and no range is enforced here, so zero or a negative value
        /// is stored as it is.
        /// </summary>
        private int trialPeriodDays;
        public int TrialPeriodDays { get { return trialPeriodDays; } set { SetPropertyValue(nameof(TrialPeriodDays), ref trialPeriodDays, value); } }
    }
}
