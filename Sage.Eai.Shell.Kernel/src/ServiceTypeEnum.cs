namespace Eai.Shell.Kernel
{
    /// <summary>
    ///     Types of service that could be register
    /// </summary>
    public enum ServiceTypeEnum
    {
        /// <remarks>Inconnu</remarks>
        Unknown,
        /// <remarks>Edi Tva</remarks>
        EdiTva,
        /// <remarks>Edi Tdfc</remarks>
        EdiTdfc,
        /// <remarks>Edi Ducs</remarks>
        EdiDucs,
        /// <remarks>Edi Dads</remarks>
        EdiDads,
        /// <remarks>Edi Bank</remarks>
        EdiBank,
        /// <remarks>Edi Affacturage </remarks>
        EdiAffacturage,
        /// <remarks>Edi Due</remarks>
        EdiDue,
        /// <remarks>Edi Dna</remarks>
        EdiDna,
        /// <remarks>Edi Ijss</remarks>
        EdiIjss,
        /// <remarks>DADSU Assur</remarks>
        Dadsu_Assur,
        /// <remarks>Edi Ijss inscription</remarks>
        EdiIjssInscription,
        /// <remarks>Edi Rib to Iban</remarks>
        EdiRibToIban,
        /// <remarks>Edi facturage</remarks>
        EdiFacturage,
        /// <remarks>Edi dads de paie</remarks>
        EdiDadsInscription,
        /// <remarks>Edi paiement</remarks>
        EdiPaiement,
        /// <remarks>Edi attestation employeur</remarks>
        EdiAttestationEmployeur,
        /// <remarks>Edi requetes</remarks>
        EdiRequete,
        /// <remarks>Edi DSN</remarks>
        EdiDsn,
        /// <remarks>Accusé de réception</remarks>
        Accuse,
        /// <remarks>Publication sur la plateforme fiscale</remarks>
        TaxPlatformPublication,

        // Other spellings of the same services used by the desktop pages.
        None = Unknown, EAI_SHELL_SVC_UNKNOWN = Unknown,
        Tva = EdiTva, TVA = EdiTva, EAI_SHELL_SVC_TVA = EdiTva,
        Tdfc = EdiTdfc, TDFC = EdiTdfc, EAI_SHELL_SVC_TDFC = EdiTdfc,
        Ducs = EdiDucs, DUCS = EdiDucs, EAI_SHELL_SVC_DUCS = EdiDucs,
        Dads = EdiDads, DADS_BT = EdiDads, EAI_SHELL_SVC_DADS = EdiDads,
        Banque = EdiBank, EAI_SHELL_SVC_BANQUE = EdiBank,
        Due = EdiDue, DUE = EdiDue, EAI_SHELL_SVC_DUE = EdiDue,
        Ijss = EdiIjss, IJSS = EdiIjss, EAI_SHELL_SVC_IJSS = EdiIjss,
        DADSU_ASSUR = Dadsu_Assur,
        IjssInscription = EdiIjssInscription, IJSS_INSCRIPTION = EdiIjssInscription, EAI_SHELL_SVC_INSCRIPTION_IJSS = EdiIjssInscription,
        RibToIban = EdiRibToIban, RIB_TO_IBAN = EdiRibToIban, EAI_SHELL_SVC_RIB_TO_IBAN = EdiRibToIban,
        Edi_Paiement = EdiPaiement, PAIEMENT = EdiPaiement, EAI_SHELL_SVC_PAIEMENT = EdiPaiement,
        Aed = EdiAttestationEmployeur, AED = EdiAttestationEmployeur, EAI_SHELL_SVC_AED = EdiAttestationEmployeur,
        Requete = EdiRequete, EDI_REQUETE = EdiRequete, EAI_SHELL_SVC_EDI_REQUETE = EdiRequete,
        Dsn = EdiDsn, DSN = EdiDsn, EAI_SHELL_SVC_EDI_DSN = EdiDsn,
        // Other spellings of the same services used by the declarations' file classes.
        DeclarationToEdiVat = EdiTva, Declaration = EdiTdfc, WSSemaphore = EdiAffacturage, Dv_Dads = EdiDads, Dv_Dadsu_Assur = Dadsu_Assur,
        IjssSend = EdiIjss, RibToIbanServiceName = EdiRibToIban, DeclarationToDadsInscription = EdiDadsInscription, stPaiement = EdiPaiement,
        DeclarationToAttestationEmployeur = EdiAttestationEmployeur, EdiEdiRequete = EdiRequete, DsnServiceName = EdiDsn,
    }
}
