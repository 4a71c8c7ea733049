namespace Eai.Services.BankEbics.Model.Bank
{
	/// <summary>
	/// State of a bank (or of a signatory at a bank) in the key exchange. The parts of the program name the same states
	/// differently: each name is an alias of one value. RIEN: no key sent yet; DEUX_PASSE: INI done, HIA next;
	/// TROIS_PASSE: INI and HIA done, HPB next; COMPLETE: the bank's keys are known, orders can be exchanged.
	/// </summary>
	public enum BkEBankState
	{
		RIEN = 0, NoKey = RIEN, Unknow = RIEN, New = RIEN, Initialisation = RIEN, BankUnKown = RIEN, Demande = RIEN,
		DEUX_PASSE = 1, IniDone = DEUX_PASSE, IniResponse = DEUX_PASSE, DonneeKey = DEUX_PASSE, BankByClefSignature = DEUX_PASSE, HIANotSend = DEUX_PASSE, Commande_Init = DEUX_PASSE,
		TROIS_PASSE = 2, HiaDone = TROIS_PASSE, HiaResponse = TROIS_PASSE, Activation = TROIS_PASSE, BankByClefAuthentification = TROIS_PASSE, Commande_Tele = TROIS_PASSE,
		COMPLETE = 3, Active = COMPLETE, HpbResponse = COMPLETE, Operational = COMPLETE, BankValideByBanque = COMPLETE, SuccessfullyChecked = COMPLETE, Ready = COMPLETE, ToSign = COMPLETE,
		IniRequest = 4, Demande_Init = IniRequest,
		HiaRequest = 5,
		HpbRequest = 6, Demande_Tele = HpbRequest,
		IniError = 7,
		HiaError = 8, ErrorHIA = HiaError,
		HpbError = 9,
		Localised = 10,
		Commande_Test = 11,
	}

	/// <summary>
	/// State of a communication (history row). IDLE: created; Preparation: queued, the exchange runs; Transfert: done;
	/// Erreur: failed; Preparer: signed, waiting for other signatures or its sending. The other names are aliases used
	/// by other parts.
	/// </summary>
	public enum BkEEtatTransfert
	{
		IDLE = 0, Gen = IDLE, ANonTraite = IDLE, AFaire = IDLE,
		Preparation = 1, waitingResponse = Preparation, Cde = Preparation, EnCours = Preparation,
		inProgress = 2,
		Transfert = 3, waitingFileProcessing = Transfert, Transmis = Transfert, Effectue = Transfert, Accepte = Transfert,
		Erreur = 4, error = Erreur, Err = Erreur, EnErreur = Erreur, FErreur = Erreur,
		Interrompu = 5,
		Reprise = 6,
		Preparer = 7,
	}

	/// <summary>
	/// Direction of a service: emission sends files to the bank, reception fetches them.
	/// </summary>
	public enum BkETypeSens
	{
		Emission = 0, Emetteur = Emission, Send = Emission, client = Emission,
		Reception = 1, Recepteur = Reception, Receive = Reception, server = Reception,
	}

	/// <summary>
	/// Role of a recorded certificate: the client's signature (A005/A006), encryption (E002) and authentication (X002)
	/// keys, the bank's encryption key, or a key received from the bank.
	/// </summary>
	public enum BkETypeCertificat
	{
		A005_CLIENT = 0, A005 = A005_CLIENT, Temporaire = A005_CLIENT,
		A006_CLIENT = 1,
		E002_CLIENT = 2, E002 = E002_CLIENT, Local = E002_CLIENT,
		X002_CLIENT = 3, X002 = X002_CLIENT, Client = X002_CLIENT,
		E002_BANK = 4,
		DISTANT = 5,
	}

	/// <summary>
	/// Norm of a file type; with All the service's path names one file, otherwise it is a pattern.
	/// </summary>
	public enum BkENormeTypeFichierEnum
	{
		All = 0,
		EBICS = 1,
		Xml = 2,
	}

	/// <summary>
	/// Type of the value of an H003 order parameter: text values are sent as strings, the others in base 64.
	/// </summary>
	public enum BkETypeParamOptionH003Valeur
	{
		String = 0, Txt = String, Text = String,
		Date = 1,
		Modifiable = 2,
		NonModifiable = 3,
	}

	/// <summary>
	/// What an H003 order parameter belongs to.
	/// </summary>
	public enum BkETypeParamOptionH003Relation
	{
		INSTANCE_BANK = 0,
		INSTANCE_SERVICE = 1,
	}

	/// <summary>
	/// How an H003 order parameter value is kept.
	/// </summary>
	public enum BkETypeParamOptionH003Reference
	{
		DIRECT = 0,
	}

	/// <summary>
	/// The customer data a bank is asked for (HKD: customer and subscriber data, HTD: subscriber data).
	/// </summary>
	public enum RequeteTypeEnum
	{
		HKD,
		HTD,
	}
}
