using System.Reflection;
using Eai.Shell.Kernel;
using Ubiquis.Kernel.Meta;

namespace Eai.Shell.Model.Services
{
	/// <summary>
	/// What the installed product is and offers; the services extend it with their own capabilities.
	/// </summary>
	public interface EaiServiceCapabilities
	{
		string CompanyName { get; }
		string ProductName { get; }
		string FullApplicationName { get; }
		string ProductVersion { get; }
		ServiceOpCoCodeEnum OpCoCode { get; }
		/// <summary>Service name of the portal login.</summary>
		string AuthorizationPortalName { get; }
		/// <summary>Service name of the EDI login.</summary>
		string AuthorizationEdiName { get; }
		/// <summary>File name (without extension) of the shell database.</summary>
		string DataBaseFileName { get; }
		bool IsUsableCerfaTva { get; }
		/// <summary>Kind of product, shown by the first-run wizard.</summary>
		string ProductType { get; }
		System.Drawing.Icon ApplicationIcon { get; }
		System.Drawing.Image InfoWizardImage { get; }
		System.Drawing.Image WizardSmallImage { get; }
		/// <summary>The local help file.</summary>
		string HelpFullPath { get; }
		bool HasIntegratedHelp();
		bool IsUsabledDue();
		bool IsUsabledAed();
		bool IsUsabledIjss();
		bool IsUsabledEdiPmt();
		bool IsEdiRibToIban();
		/// <summary>The user must accept the services' terms of use.</summary>
		bool IsValidateCGU();
	}

	/// <summary>
	/// Access to the product's capabilities.
	/// </summary>
	public sealed class ServiceCapabilities
	{
		private static EaiServiceCapabilities _capabilities;

		private ServiceCapabilities() {}

		public static EaiServiceCapabilities Instance
		{
			get
			{
				if (_capabilities == null)
				{
					_capabilities = (EaiServiceCapabilities)UbiCapabilitiesManager.GetCapabilities(typeof(EaiServiceCapabilities));
				}
				return _capabilities;
			}
		}
	}

	/// <summary>
	/// The capabilities of the shell product itself.
	/// </summary>
	public class EaiShellCapabilities : EaiServiceCapabilities
	{
		public virtual string CompanyName { get { return "Sage"; } }
		public virtual string ProductName { get { return "SageDirect"; } }
		public virtual string FullApplicationName { get { return CompanyName + " Direct"; } }
		public virtual string ProductVersion { get { return typeof(EaiShellCapabilities).Assembly.GetName().Version.ToString(); } }
		public virtual ServiceOpCoCodeEnum OpCoCode { get { return ServiceOpCoCodeEnum.SageFrance; } }
		public virtual string AuthorizationPortalName { get { return "Portail"; } }
		public virtual string AuthorizationEdiName { get { return "Edi"; } }
		public virtual string DataBaseFileName { get { return "Shell"; } }
		public virtual bool IsUsableCerfaTva { get { return true; } }
		public virtual string ProductType { get { return "EDI"; } }
		public virtual System.Drawing.Icon ApplicationIcon { get { return System.Drawing.SystemIcons.Application; } }
		public virtual System.Drawing.Image InfoWizardImage { get { return new System.Drawing.Bitmap(164, 314); } }
		public virtual System.Drawing.Image WizardSmallImage { get { return new System.Drawing.Bitmap(48, 48); } }
		public virtual string HelpFullPath { get { return Ubiquis.Kernel.Core.UbiApplicationData.InstallationFolder + "\\Aide\\" + ProductName + ".chm"; } }
		public virtual bool HasIntegratedHelp() { return System.IO.File.Exists(HelpFullPath); }
		public virtual bool IsUsabledDue() { return true; }
		public virtual bool IsUsabledAed() { return true; }
		public virtual bool IsUsabledIjss() { return true; }
		public virtual bool IsUsabledEdiPmt() { return true; }
		public virtual bool IsEdiRibToIban() { return true; }
		public virtual bool IsValidateCGU() { return true; }
	}
}
