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
    }
}
