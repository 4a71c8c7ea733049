namespace Eai.Services.BankEbics.Desktop.Rdlc
{
	/// <summary>
	/// One signature of a signed file, as the signature proof lists it.
	/// </summary>
	public class SignataireFichier
	{
		public string Issuer { get; set; }
		public string SerialNumber { get; set; }
		public string UserId { get; set; }
		public string Signature { get; set; }
		public SignatureFichier Parent { get; set; }
	}
}
