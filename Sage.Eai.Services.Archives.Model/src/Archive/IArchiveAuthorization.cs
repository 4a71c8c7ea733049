/*
 * Contract for an archive authorization record. The backing model gives all nine properties a
 * 64-length string domain and declares Seed as the secondary key.
 */
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Model.Archive
{
    public interface IArchiveAuthorization : IArchivesTransactable
    {
        string AuthorizationInfo { get; set; }
        string PortalLogin { get; set; }
        string OperationKey { get; set; }
        string Seed { get; set; }
        string AuthorizationStamp { get; set; }
        string ArchiveId { get; set; }
        string PortalName { get; set; }
        string ArchiveKey { get; set; }
        string Status { get; set; }
    }
}
