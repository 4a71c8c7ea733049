/*--------------------------------------------------------------------------*\

             File automatically generated - DO NOT EDIT MANUALLY !

\*--------------------------------------------------------------------------*/
namespace Eai.Services.Archives.Model.Archive
{
	using System.Resources;

	using Ubiquis.Kernel.Core;
	using Ubiquis.Kernel.Domains;
	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.Meta;

	[System.Serializable]
	public abstract class ArchiveManagerModel :
		Eai.Services.Archives.Model.Main.ArchivesTransactableModel
	{
		public readonly UbiProperty ColArchiveProperty;
		public readonly UbiProperty ColModelSummaryItemProperty;
		public readonly UbiProperty ColArchiveSummaryItemProperty;
		public readonly UbiProperty ColModelSummaryHeaderProperty;
		public readonly UbiProperty ColApplicationLaunchProperty;
		public readonly UbiProperty ColEMailResultatProperty;
		public readonly UbiProperty ColSignatureOfArchiveProperty;
		public readonly UbiProperty ColArchiveAuthorizationProperty;

		public ArchiveModel ArchiveModel { get; protected set; }
		public ModelSummaryItemModel ModelSummaryItemModel { get; protected set; }
		public ArchiveSummaryItemModel ArchiveSummaryItemModel { get; protected set; }
		public ModelSummaryHeaderModel ModelSummaryHeaderModel { get; protected set; }
		public ApplicationLaunchModel ApplicationLaunchModel { get; protected set; }
		public EMailResultatModel EMailResultatModel { get; protected set; }
		public SignatureOfArchiveModel SignatureOfArchiveModel { get; protected set; }
		public ArchiveAuthorizationModel ArchiveAuthorizationModel { get; protected set; }

		protected abstract void InitSubFactories();

		protected ArchiveManagerModel(
			Ubiquis.Kernel.Meta.UbiBaseWorld world,
			System.Type    type,
			string           name,
			string           externalName) :
		base (world, type, name, externalName)
		{
			SetIsManager();
			ColArchiveProperty = new UbiProperty(this, "archives", UbiCollection.DefaultDomain, "IArchive.IdxSecondaryKey(*)");
			ColModelSummaryItemProperty = new UbiProperty(this, "modelSummaryItems", UbiCollection.DefaultDomain, "IModelSummaryItem.IdxSecondaryKey(*)");
			ColArchiveSummaryItemProperty = new UbiProperty(this, "archiveSummaryItems", UbiCollection.DefaultDomain, "IArchiveSummaryItem.IdxSecondaryKey(*)");
			ColModelSummaryHeaderProperty = new UbiProperty(this, "modelSummaryHeaders", UbiCollection.DefaultDomain, "IModelSummaryHeader.IdxSecondaryKey(*)");
			ColApplicationLaunchProperty = new UbiProperty(this, "applicationLaunchs", UbiCollection.DefaultDomain, "IApplicationLaunch.IdxSecondaryKey(*)");
			ColEMailResultatProperty = new UbiProperty(this, "eMailResultats", UbiCollection.DefaultDomain, "IEMailResultat.IdxSecondaryKey(*)");
			ColSignatureOfArchiveProperty = new UbiProperty(this, "signatureOfArchives", UbiCollection.DefaultDomain, "ISignatureOfArchive.IdxSecondaryKey(*)");
			ColArchiveAuthorizationProperty = new UbiProperty(this, "archiveAuthorizations", UbiCollection.DefaultDomain, "IArchiveAuthorization.IdxSecondaryKey(*)");
			InitSubFactories();
		}

	} // Class ArchiveManagerModel
} // Namespace
