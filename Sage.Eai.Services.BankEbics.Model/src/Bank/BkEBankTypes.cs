using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Services;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.BankEbics.Model.Bank
{
	/// <summary>
	/// A certificate read from a certificate store, as the bank jobs hand it around.
	/// </summary>
	public interface IBkCertificatValue
	{
		byte[] Certificat { get; }
		string Store { get; set; }
		bool HasPrivateKey { get; set; }
		string Issuer { get; set; }
		DateTime NotBefore { get; set; }
		DateTime NotAfter { get; set; }
		string SerialNumber { get; set; }
		string Subject { get; set; }
		string SignatureAlgorithm { get; set; }
		int Version { get; set; }
		string Handle { get; }
	}

	/// <summary>
	/// A list of certificate values.
	/// </summary>
	[Serializable]
	public class BkCertificatValueValueCollection : List<IBkCertificatValue>
	{
	}

	/// <summary>
	/// The standard file types of the banks (TypeServiceGenerique.xml), read to fill the file types.
	/// </summary>
	[Serializable]
	public class BkETypeServiceStandards
	{
		public List<BkETypeServiceStandard> ListType { get; set; } = new List<BkETypeServiceStandard>();
	}

	/// <summary>
	/// A standard file type: its EBICS order type for a bank (BIC), its naming, direction ("Aller") and norm.
	/// </summary>
	[Serializable]
	public class BkETypeServiceStandard
	{
		public string TypeEbics { get; set; }
		public string CodeBic { get; set; }
		public string TypeMDP { get; set; }
		public string NommageMDP { get; set; }
		public string TypeFichier { get; set; }
		public string TypeLibelle { get; set; }
		public string Sens { get; set; }
		public string TypeNorme { get; set; }
	}

	/// <summary>
	/// What the banking service of the installed product offers.
	/// </summary>
	public interface EdiBankEbicsCapabilities : EaiServiceCapabilities
	{
		/// <summary>Certificates come from the system's cryptographic store (Sage.X509.X509V3Certificate).</summary>
		bool IsCryptoApi { get; set; }
		/// <summary>A reconciliation marker file is written after each transfer.</summary>
		bool FichierTemoin { get; set; }
		/// <summary>The last banking rights the portal gave.</summary>
		EbicsRights DroitAbonnement { get; set; }
		/// <summary>The portal service that grants and counts the banking transfers.</summary>
		string DefaultEbicsServiceUrl { get; }
		string AuthorizationBankEbicsPortalUrl { get; }
		string DefaultAuthorizationPortalUrl { get; }
		string GetAuthorizationPostData(string login, string password);
		bool CanUseTelbacData { get; }
		string RdlcImageEntete { get; }
		string RdlcImageFiller { get; }
		string RdlcImageLogo { get; }
		string RdlcCouleurTitre { get; }
		string RdlcCouleurSousTitre { get; }
		string RdlcCouleurBkBandeau { get; }
	}

	/// <summary>
	/// Access to the banking capabilities of the installed product.
	/// </summary>
	public sealed class BankEbicsCapabilities
	{
		private static EdiBankEbicsCapabilities _capabilities;

		private BankEbicsCapabilities() {}

		public static EdiBankEbicsCapabilities Instance
		{
			get
			{
				if (_capabilities == null)
				{
					_capabilities = (EdiBankEbicsCapabilities)UbiCapabilitiesManager.GetCapabilities(typeof(EdiBankEbicsCapabilities));
				}
				return _capabilities;
			}
		}
	}

	/// <summary>
	/// The banking capabilities of the shell product.
	/// </summary>
	public class EaiBankEbicsCapabilities : EaiShellCapabilities, EdiBankEbicsCapabilities
	{
		// The two choices of the banking options, kept in the banking folder's settings.
		private static UbiApplicationSettings BankSettings
		{
			get { return new UbiApplicationSettings(System.IO.Path.Combine(UbiApplicationData.CommonFolder, "Banques")); }
		}
		public virtual bool IsCryptoApi { get { return BankSettings.GetBooleanValue("IsCryptoApi", true); } set { BankSettings.SetBooleanValue("IsCryptoApi", value); } }
		public virtual bool FichierTemoin { get { return BankSettings.GetBooleanValue("FichierTemoin", false); } set { BankSettings.SetBooleanValue("FichierTemoin", value); } }
		public virtual EbicsRights DroitAbonnement { get; set; }
		public virtual string DefaultEbicsServiceUrl { get { return "https://portal.example/services/getportalservices3.asp"; } }
		public virtual string AuthorizationBankEbicsPortalUrl { get { return "https://portal.example/ebics/default.aspx"; } }
		public virtual string DefaultAuthorizationPortalUrl { get { return "https://portal.example/default.aspx"; } }
		public virtual string GetAuthorizationPostData(string login, string password) { return "login=" + Uri.EscapeDataString(login) + "&password=" + Uri.EscapeDataString(password); }
		public virtual bool CanUseTelbacData { get { return true; } }
		public virtual string RdlcImageEntete { get { return "/Images/Entete.png"; } }
		public virtual string RdlcImageFiller { get { return "/Images/Filler.png"; } }
		public virtual string RdlcImageLogo { get { return "/Images/Logo.png"; } }
		public virtual string RdlcCouleurTitre { get { return "#005A9C"; } }
		public virtual string RdlcCouleurSousTitre { get { return "#41A62A"; } }
		public virtual string RdlcCouleurBkBandeau { get { return "#E6E6E6"; } }
	}
}
