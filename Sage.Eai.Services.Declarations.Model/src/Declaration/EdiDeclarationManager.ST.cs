namespace Eai.Services.Declarations.Model.Declaration
{
	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.Meta;

	[System.Serializable]
	public abstract class EdiDeclarationManagerModel :
		Eai.Services.Declarations.Model.Main.EdiDeclTransactableModel
	{
		public readonly UbiProperty ColDeclarationProperty;
		public readonly UbiProperty ColStatusDetailProperty;
		public readonly UbiProperty ColAuthorizationProperty;
		public readonly UbiProperty ColDeclarationVisuelProperty;
		public readonly UbiProperty ColTvaOgaUsedProperty;

		public EdiDeclarationModel DeclarationModel { get; protected set; }
		public EdiStatusDetailModel StatusDetailModel { get; protected set; }
		public EdiAuthorizationModel AuthorizationModel { get; protected set; }
		public EdiDeclarationVisuelModel DeclarationVisuelModel { get; protected set; }
		public EdiTvaOgaUsedModel TvaOgaUsedModel { get; protected set; }

		public new Eai.Services.Declarations.Model.Main.EdiModel WorldObject { get { return (Eai.Services.Declarations.Model.Main.EdiModel)base.WorldObject; } }

		protected abstract void InitSubFactories();

		protected EdiDeclarationManagerModel(
			Ubiquis.Kernel.Meta.UbiBaseWorld world,
			System.Type    type,
			string           name,
			string           externalName) :
		base (world, type, name, externalName)
		{
			SetIsManager();
			ColDeclarationProperty = new UbiProperty(this, "declarations", UbiCollection.DefaultDomain, "EdiDeclaration.IdxSecondaryKey(*)");
			ColStatusDetailProperty = new UbiProperty(this, "statusDetails", UbiCollection.DefaultDomain, "EdiStatusDetail.IdxSecondaryKey(*)");
			ColAuthorizationProperty = new UbiProperty(this, "authorizations", UbiCollection.DefaultDomain, "EdiAuthorization.IdxSecondaryKey(*)");
			ColDeclarationVisuelProperty = new UbiProperty(this, "declarationVisuels", UbiCollection.DefaultDomain, "EdiDeclarationVisuel.IdxSecondaryKey(*)");
			ColTvaOgaUsedProperty = new UbiProperty(this, "tvaOgaUseds", UbiCollection.DefaultDomain, "EdiTvaOgaUsed.IdxSecondaryKey(*)");
			InitSubFactories();
		}

	} // Class EdiDeclarationManagerModel
} // Namespace
