using Eai.Services.Declarations.Model.Main;

namespace Eai.Services.Declarations.Model.Declaration
{
	/// <summary>
	/// The approved management centre (OGA) that a client's VAT declarations name.
	/// </summary>
	public interface EdiTvaOgaUsed : IEdiDeclTransactable
	{
		string SBMId { get; set; }
		string SirenClient { get; set; }
		string NumeroOga { get; set; }
		string Nom { get; set; }
		string Voie { get; set; }
		string NumeroVoie { get; set; }
		string Ville { get; set; }
		string CodePostal { get; set; }
		string SirenOga { get; set; }
		string ReferenceInterne { get; set; }
		void ModifyTvaOga(string numeroOga, string nom, string voie, string ville, string numeroVoie, string codePostal, string sirenOga, string referenceInterne);
	}
}
