using Eai.Shell.Model.Services;
using Eai.Services.Archives.Protocol;

namespace Eai.Services.Archives.Model.Archive
{
    /// <summary>
    /// Capacités du service Archive
    /// </summary>
    public interface EdiArchiveCapabilities : EaiServiceCapabilities
    {
        /// <summary>
        /// Url du portail d'authentification du service archive
        /// </summary>
        string AuthorizationArchivePortalUrl { get; }
        /// <summary>
        /// Portal address used when no other authorization portal address is configured; kept apart
        /// from AuthorizationArchivePortalUrl.
        /// </summary>
        string DefaultAuthorizationPortalUrl { get; }

        /// <summary>
        /// Permet de récupérer les data pour l'autorisation Charge utile
        /// </summary>
        string GetAuthorizationPostData(string login, string password);

        /// <summary>
        /// Message shown when the product connection test fails.
        /// </summary>
        string ConnectionTestProductFailed { get; }

        /// <summary>
        /// Flag qui indique si l'on doit afficher l'adresse du site dans le menu d'aide
        /// </summary>
        bool HasInformationUrl();

        /// <summary>
        /// Whether the archives service is offered (its pages and options).
        /// </summary>
        bool IsUsabledArchive();

        /// <summary>
        /// Name of the archive portal page in the navigation bar.
        /// </summary>
        string AuthorizationPortalArchiveName { get; }
    }
}
