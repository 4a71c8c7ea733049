// Stand-in for the maker's EDI declarations data library (Sage.Edi.Declarations.Data): the flows that the posting
// front end receives, as plain data objects with the members the declarations' file classes fill.
using System;
using System.Collections.Generic;
using Sage.Edi.Declarations.Data.Common;

namespace Sage.Edi.Declarations.Data.Interface
{
    /// <summary>A flow handed to the posting front end.</summary>
    public interface IFlux
    {
        Emetteur DeclarationEmetteur { get; set; }
    }
}

namespace Sage.Edi.Declarations.Data.Common
{
    /// <summary>Kind of a flow.</summary>
    public enum TypeFlux
    {
        AED,
        ATTESTATION_EMPLOYEUR,
        DADSU,
        DADSU_INSCRIPTION,
        DSN,
        DUE,
        DeclarationTdfcEdi,
        DucsEDI,
        EdiRequete,
        PAIEMENT,
        RIB,
        TVA,
    }

    /// <summary>Operating company code of the front end.</summary>
    public enum OpCoCode { AA, BD, CI, BE, IT }

    /// <summary>Kind of recipient of a flow.</summary>
    public enum TypeDestinataire { DGFIP, Oga, Banque, BanqueDeFrance, RSI, Urssaf, Argirc }

    /// <summary>The software that produced a flow.</summary>
    public class Logiciel
    {
        public string NomApplication { get; set; }
        public string VersionApplication { get; set; }
        public string CodeApplication { get; set; }
        public OpCoCode OpCoCode { get; set; }
    }

    public class Periode
    {
        public DateTime DebutPeriode { get; set; }
        public DateTime FinPeriode { get; set; }
    }

    public class Enterprise
    {
        public string RaisonSociale { get; set; }
        public string Siret { get; set; }
    }

    /// <summary>The company a flow declares for.</summary>
    public class EntrepriseDeclare : Enterprise
    {
        public string EmailsNotification { get; set; }
    }

    /// <summary>The customer who sends a flow.</summary>
    public class Emetteur
    {
        public string CodeOctave { get; set; }
        public string Email { get; set; }
    }

    public class Coordonnees
    {
        public string Telephone { get; set; }
        public string Email { get; set; }
        public string AdresseNumero { get; set; }
        public string AdresseVoie { get; set; }
        public string AdresseCodePostal { get; set; }
        public string AdresseVille { get; set; }
    }

    public class Destinataire
    {
        public string CodeDestinataire { get; set; }
        public TypeDestinataire DestinataireType { get; set; }
        public string Siret { get; set; }
        public string RaisonSociale { get; set; }
        public Coordonnees Coordonnees { get; set; }
    }

    /// <summary>The person who registers a company to the DSN.</summary>
    public class InscriptionDeclarant
    {
        public string Siret { get; set; }
        public string Nom { get; set; }
        public string Prenom { get; set; }
    }

    /// <summary>What every flow carries.</summary>
    public abstract class Flux : Interface.IFlux
    {
        public Emetteur DeclarationEmetteur { get; set; }
        public Logiciel Logiciel { get; set; }
        public EntrepriseDeclare EntrepriseDeclare { get; set; }
        public DateTime DateReception { get; set; }
        public string Version { get; set; }
    }
}

namespace Sage.Edi.Declarations.Data.Social
{
    /// <summary>Real declaration; the documents' codes ("01": test) are read as numbers.</summary>
    public enum Mode { Reele = 0, Normal = 0 }

    public enum Format { Coplat, Copaym }

    /// <summary>A flow in the N4DS family.</summary>
    public abstract class FluxN4ds : Flux
    {
        public Periode PeriodeDeclaration { get; set; }
        public Mode Mode { get; set; }
        public string TypeN4DS { get; set; }
    }

    public class EdiDads : FluxN4ds {}

    public class EdiAttestationEmployeur : FluxN4ds {}

    public class EdiDsn : FluxN4ds
    {
        public Enterprise EntrepriseDeclarant { get; set; }
        public InscriptionDeclarant InscriptionDeclarantDsn { get; set; }
    }

    public class EdiDue : Flux
    {
        public DateTime DateEmbauche { get; set; }
    }

    public class EdiDucs : Flux
    {
        public Periode PeriodeDucs { get; set; }
        public Format FormatType { get; set; }
        public List<Destinataire> Destinataires { get; set; }
    }
}

namespace Sage.Edi.Declarations.Data.Fiscal
{
    /// <summary>A flow of the tax administration's EDI family.</summary>
    public abstract class DeclarationFiscal : Flux
    {
        public Periode PeriodeDeclaration { get; set; }
        public string AXVersion { get; set; }
        public string ProcessVersion { get; set; }
        public string VersionEdifact { get; set; }
        public string Campagne { get; set; }
        public List<Destinataire> Destinataires { get; set; }
    }

    public class EdiTva : DeclarationFiscal {}

    public class EdiTdfc : DeclarationFiscal {}

    public class EdiPaiement : DeclarationFiscal {}

    public class EdiRequete : DeclarationFiscal {}

    public class EdiDsi : DeclarationFiscal {}

    public class EdiIR : DeclarationFiscal {}
}
