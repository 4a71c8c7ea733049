using System;
using Ubiquis.Kernel.Meta;

namespace Eai.Shell.Model.Shared
{
	/// <summary>
	/// The connection configuration: the portal addresses that the connection test returns, and the flags that go with them.
	/// Saved as CommonFolder\Configuration\configuration.xml.
	/// </summary>
	[Serializable]
	public class EaiConfigurationInfo : UbiSerializableObject
	{
		public static readonly Factory FACTORY = new Factory();

		[Serializable]
		public new class Factory : UbiSerializableObject.Factory
		{
			internal Factory()
				: base("EaiConfigurationInfo", typeof(EaiConfigurationInfo))
			{
			}

			public override UbiSerializableObject CreateObject(object parent)
			{
				return new EaiConfigurationInfo(parent);
			}
		}

		public EaiConfigurationInfo(object parent)
			: base(FACTORY, parent, null)
		{
		}

		public string Version { get; set; }
		public bool ConnectionTest { get; set; }
		public string DeclarationSageUrl { get; set; }
		public string BankingSageUrl { get; set; }
		public string DeclarationPortalEdiSageUrl { get; set; }
		public string DeclarationEdiUrl { get; set; }
		public string DeclarationEdiNewSageUrl { get; set; }
		public string DeclarationEdiNewSageTrackingUrl { get; set; }
		public string DeclarationEdiTrackingUrl { get; set; }
		public string DeclarationEdiRescueUrl { get; set; }
		public string FormAdhesionTelereglementDUCS { get; set; }
		public string FormAdhesionTelereglementTVA { get; set; }
		public string FormSouscriptionDUCS { get; set; }
		public string FormSouscriptionTDFC { get; set; }
		public string FormSouscriptionTVA { get; set; }
		public string FormAdhesionEdiPaiement { get; set; }
		public string ArchiveServiceUrl { get; set; }
		public string ArchivePortalUrl { get; set; }
		public string ArchiveValidationCGU { get; set; }
		public bool ArchiveValidationCGUStatus { get; set; }
		public string ValidationUrl { get; set; }
		public bool ValidationStatus { get; set; }
		public string EbicsDeclarationUrl { get; set; }
		public string EbicsFluxUrl { get; set; }
		public string EbicsUpsellUrl { get; set; }
		public string EbicsValidationCGU { get; set; }
		public bool EbicsValidationCGUStatus { get; set; }
	}
}
