/*
 * An add-on on a project's list is recorded as a SoftwareComponent value together with an on/off
 * flag. Both values are change-tracked.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Base;
using QuabeRa.Core.Enums;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>An add-on module switched on for a project.</summary>
    public class SoftwareAddonObject : BusinessObjectBase
    {
        public SoftwareAddonObject(Session session) : base(session) { }

        private SoftwareComponent addon;
        public SoftwareComponent Addon { get { return addon; } set { SetPropertyValue(nameof(Addon), ref addon, value); } }

        /// <summary>
        /// IsEnabled starts false, so a newly added entry is off until it is set.
        /// </summary>
        private bool isEnabled;
        public bool IsEnabled { get { return isEnabled; } set { SetPropertyValue(nameof(IsEnabled), ref isEnabled, value); } }
    }
}
