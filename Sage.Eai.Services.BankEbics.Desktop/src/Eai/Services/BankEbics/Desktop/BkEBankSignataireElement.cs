using System;
using Eai.Services.BankEbics.Model.Bank;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// A signatory of a bank as the bank dialog edits it: the signatory, its user id, state, order
	/// ids and certificates at that bank. InstanceId is the link's id, Guid.Empty for a signatory
	/// added in the dialog.
	/// </summary>
	public class BkEBankSignataireElement
	{
		public Guid InstanceId { get; set; }
		public BkEBankEbics Bank { get; set; }
		public BkESignataire Signataire { get; set; }
		public string UserId { get; set; }
		public BkEBankState State { get; set; }
		public string OrderINI { get; set; }
		public string OrderHIA { get; set; }
		public string OrderHPB { get; set; }
		public string OrderTransfert { get; set; }
		public BkECertificatX509 CertX002 { get; set; }
		public BkECertificatX509 CertE002 { get; set; }

		/// <summary>
		/// The columns of the signatories' list: state, user id, user and certificate serial number.
		/// </summary>
		public string[] ToListViewItem
		{
			get
			{
				return new string[]
				{
					State.ToString(),
					UserId,
					Signataire != null ? Signataire.Utilisateur : "",
					Signataire != null ? Signataire.SerialNumberCert : ""
				};
			}
		}
	}
}
