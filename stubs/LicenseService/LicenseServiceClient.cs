// Stand-in for the licence web service's client proxy (see README.md): it makes no network call,
// stores nothing and refuses every registration.
namespace QuabeRa.Proxies
{
    public class LicenseServiceClient
    {
        /// <summary>Asks the service to register the copy for this email; the stand-in always refuses.</summary>
        public bool Register(string email)
        {
            return false;
        }
    }
}
