namespace Eai.Services.Declarations.Model.Declaration
{
	/// <summary>
	/// Kind of a declaration. Converted by name to the vendor portal's service types (authorizations and backups).
	/// </summary>
	[System.Serializable]
	public enum EdiDeclarationDeclarationTypeEnum
	{
		Unknown,
		Dads,
		DadsuAssur,
		InscriptionDads,
		Aed,
		Dna,
		Ducs,
		Due,
		Tdfc,
		Tds,
		Tva,
		Paiement,
		EdiRequest,
		Dsn,
		RibToIban,
		Affacturage,
		DADS,
		DSN,
		RIB,
		Cac40SellingPricing,
		AutorisationDadsu,
		Dadsu,
		PostDadsInscription,
		PostDadsuInscription,
		DisabilityDeclaration,
		EbrCaDemRemboursTvaNormal,
		EdiMassive,
		InventoryFiles,
		PES_Acompte,
		PES_Solde,
		Saef,
		SalaryTreatmentSummaryDeclaration,
		SocialDeclaration,
		SocialDeclarationWithFiles,
		TSVS3_CA12,
		TSVS3_CA12_Proratee,
		TSVS3_CA12_Remboursement,
		TSVS3_Regularisation,
		TVA_S3,
		Taxud,
		TdfcGdSud,
		TdsGdSud,
		Tvv,
		Urssaf,
	}

	/// <summary>
	/// Nature of a declaration, read from the "Nature" attribute of a DSN document (by name or by its number in the
	/// DSN standard).
	/// </summary>
	[System.Serializable]
	public enum EdiDeclarationNatureEnum
	{
		Unknown = 0,
		DsnMensuelle = 1,
		SignalementArretTravail = 2,
		SignalementFinContratTravail = 4,
		SignalementRepriseTravail = 5,
		EbrCaDemRemboursTvaNatureNormale = 100,
	}

	/// <summary>
	/// Type of a declaration, read from the "Type" attribute of a DSN document (by name or by its number in the DSN
	/// standard).
	/// </summary>
	[System.Serializable]
	public enum EdiDeclarationTypeEnum
	{
		Unknown = 0,
		Normale = 1,
		NormaleNeant = 2,
		AnnuleRemplace = 3,
		AnnuleRemplaceNeant = 4,
		Annule = 5,
	}

	/// <summary>
	/// Why a request on a declaration is refused.
	/// </summary>
	[System.Serializable]
	public enum EdiTypeErrorCode
	{
		/// <summary>A request already exists for the folder.</summary>
		Error11 = 11,
		/// <summary>The folder's declaration was not accepted.</summary>
		Error19 = 19,
		/// <summary>The document has no identifier node.</summary>
		ENOEUD_IDENTIFIANT,
		/// <summary>The identifier points to a declaration that cannot be answered.</summary>
		EIDENTIFIANT_ASCENDANT,
	}
} // Namespace
