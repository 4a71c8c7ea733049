/*
 * Contract for an application-launch record in the archives model; the manager model exposes every
 * such record through its "applicationLaunchs" collection.
 */
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Model.Archive
{
    public interface IApplicationLaunch : IArchivesTransactable
    {
        string Identifiant { get; set; }

        string ApplicationName { get; set; }

        string ArchiveFolder { get; set; }

        string ArchiveGraveur { get; set; }

        string CodeApplication { get; set; }

        string Version { get; set; }

        bool IsVisible { get; set; }

        void UpdateApplicationLaunchVisibleState(bool state);
    }
}
