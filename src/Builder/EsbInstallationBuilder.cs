using QuabeRa.Installation;

namespace Esb.UI.Builder
{
    /// <summary>
    /// Builds a project's setup, named after the project's software title.
    /// </summary>
    public class EsbInstallationBuilder : InstallationBuilder
    {
        public EsbInstallationBuilder(EsbInstallationDetail detail) : base(detail)
        {
        }

        protected override string SetupName
        {
            get { return ((EsbInstallationDetail)Detail).Software.SoftwareTitle; }
        }
    }
}
