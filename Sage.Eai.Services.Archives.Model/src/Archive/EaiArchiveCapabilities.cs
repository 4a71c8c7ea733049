using Eai.Shell.Model.Services;

namespace Eai.Services.Archives.Model.Archive
{
    /// <summary>
    /// The capabilities of the product with its archives service: the shell's own, and the archive portal's addresses
    /// used when the connection configuration names none.
    /// </summary>
    public class EaiArchiveCapabilities : EaiShellCapabilities, EdiArchiveCapabilities
    {
        public virtual string AuthorizationArchivePortalUrl { get { return "https://portal.example/archivage/connexion.asp"; } }
        public virtual string DefaultAuthorizationPortalUrl { get { return "https://portal.example/archivage/"; } }
        public virtual string ConnectionTestProductFailed { get { return "Le test de connexion au portail d'archivage a échoué."; } }
        public virtual string AuthorizationPortalArchiveName { get { return "Portail d'archivage"; } }

        public virtual string GetAuthorizationPostData(string login, string password)
        {
            return "CustomerId=" + login + "&Password=" + password;
        }

        public virtual bool HasInformationUrl() { return true; }
        public virtual bool IsUsabledArchive() { return true; }
    }
}
