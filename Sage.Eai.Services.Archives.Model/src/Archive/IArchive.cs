/*
 * Contract for an archive record: its source and target, period, company details, status, and
 * links to its summary items and model table-of-contents header. The manager model lists these
 * records in its "archives" collection.
 */
using Ubiquis.Kernel.DateTime;
using System.ComponentModel;
using Ubiquis.Kernel.Collections;
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Model.Archive
{
    public interface IArchive : IArchivesTransactable
    {
        string SourceData { get; set; }

        string StatusLabel { get; set; }

        string PeriodBegin { get; set; }

        string PeriodeEnd { get; set; }

        string Identifiant { get; set; }

        string Commentaire { get; set; }

        string SourceArchive { get; set; }

        string TargetArchive { get; set; }

        /// <summary>
        /// ArchiveState members are stored as French text labels, and alias names such as Recorded
        /// equal WriteEndOk, so either name compares equal.
        /// </summary>
        ArchiveState Status { get; set; }

        string IdFromOther { get; set; }

        string SerialNumber { get; set; }

        string CodeApp { get; set; }

        string FileTableOfContents { get; set; }

        /// <summary>
        /// The model header's Identifiant property lists this property among its references, which
        /// ties an archive to its ModelSummaryHeader.
        /// </summary>
        string IdentifiantModelToc { get; set; }

        string Societe { get; set; }

        TypePeriode TypePeriod { get; set; }

        string FileSave { get; set; }

        bool IsArchive { get; set; }

        string Version { get; set; }

        UbiTimestamp CreationStamp { get; set; }

        UbiTimestamp ModificationStamp { get; set; }

        /// <summary>
        /// Hidden from property grids; to fetch one item by identifier, use
        /// GetFromArchiveSummuryItem.
        /// </summary>
        [Browsable(false)]
        UbiList<IArchiveSummaryItem> ArchiveSummuryItem { get; }

        string Siret { get; set; }

        IArchiveSummaryItem GetFromArchiveSummuryItem(string identifiantArchive);

        [Browsable(false)]
        IModelSummaryHeader ModelSummuryHeader { get; set; }

        bool Transferer(string strName);

        void ChangeStateArchive(ArchiveState state, string label, string dest, bool gravure);

        IArchive Duplicate();

        IArchive UpdateArchiveFolderTag(string tag);
    }
}
