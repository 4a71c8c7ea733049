namespace Eai.Services.BankEbics.Desktop.Wizard.Certificate
{
	/// <summary>
	/// The last page of the certificate wizard: Terminer creates the certificates named.
	/// </summary>
	public class CertificateEndPage : BkEWizardTextPage
	{
		public CertificateEndPage()
			: base(CertificateCreationHandler.CertificateEndPage, "", "Fin de l'assistant",
				"Les certificats d'authentification, de chiffrement et de signature vont être créés et enregistrés dans le magasin de certificats de l'utilisateur.")
		{
		}
	}
}
