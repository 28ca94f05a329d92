using QuabeRa.Core.Enums;
using QuabeRa.Core.Interfaces;
using QuabeRa.Proxies;
using QuabeRa.Utils.Attributes;

namespace QuabeRa.Core
{
    /// <summary>
    /// The registration state of this copy. It is Trial until the licence service confirms a
    /// registration in this run; nothing is stored, so every start is Trial again.
    /// </summary>
    [Singleton]
    public class SoftwareLicense : ISystem, IVersion
    {
        public bool IsRegistered { get; private set; }

        public SoftwareVersion SoftwareVersion
        {
            get { return IsRegistered ? SoftwareVersion.Professional : SoftwareVersion.Trial; }
        }

        /// <summary>Trial grants the standard form types only; Professional grants every type.</summary>
        public bool HasAccess(FormObjectType formType)
        {
            if (IsRegistered)
                return true;

            switch (formType)
            {
                case FormObjectType.Detail:
                case FormObjectType.Grid:
                case FormObjectType.ListDetail:
                case FormObjectType.Modal:
                case FormObjectType.Report:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Sends the email to the licence service; returns whether it accepted the registration.</summary>
        public bool Register(string email)
        {
            var accepted = new LicenseServiceClient().Register(email);
            if (accepted)
                IsRegistered = true;
            return accepted;
        }
    }
}
