using System;
using System.IO;
using System.Linq;
using System.Text;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Bizlog.Main;
using Sage.X509;
using Ubiquis.Kernel.DateTime;

namespace Eai.Tests.Banking
{
    /// <summary>
    /// The banking data layer on the test data folder, the folders the banking page makes at its start, and the user's
    /// three certificates (signature, authentication, encryption), made once for the run in the user's store.
    /// </summary>
    static class BankData
    {
        static IBkCertificatValue[] _certificates;

        /// <summary>The standard file types that the page loads at its start: a sending (XML) and a receiving one.</summary>
        const string StandardTypes = "<BkETypeServiceStandards xmlns=\"http://sage.com/SagePortal/V3.0/\"><ListType>"
                                     + "<BkETypeServiceStandard><TypeEbics>pain.001.001.03</TypeEbics><CodeBic>ZZZZZZZZ</CodeBic><TypeMDP>VIRSEPA</TypeMDP><NommageMDP>REVIRE</NommageMDP>"
                                     + "<TypeFichier>XML</TypeFichier><TypeLibelle>Remise de virements SEPA</TypeLibelle><Sens>Aller</Sens><TypeNorme>Xml</TypeNorme></BkETypeServiceStandard>"
                                     + "<BkETypeServiceStandard><TypeEbics>camt.053</TypeEbics><CodeBic>ZZZZZZZZ</CodeBic><TypeMDP>RELEVE</TypeMDP><NommageMDP>RELEVE</NommageMDP>"
                                     + "<TypeFichier>TXT</TypeFichier><TypeLibelle>Relevé de compte</TypeLibelle><Sens>Retour</Sens><TypeNorme>EBICS</TypeNorme></BkETypeServiceStandard>"
                                     + "</ListType></BkETypeServiceStandards>";

        public static BkETypeFichier TypeFichier( string labelEbics ) { return Manager.GetTypeFichierByLabelEbics( labelEbics ).Single(); }

        public static BkEMainManagerObject MainManager
        {
            get
            {
                var shared = ShellData.Shared;
                return BkECacheContainer.MainManager;
            }
        }

        public static IBkEBankManager Manager => MainManager.BankManager;

        /// <summary>Drops the objects read so far, so the next reads come from the database.</summary>
        public static void Reload() { MainManager.ReleaseMemory(); }

        public static string Folder( string name )
        {
            var folder = Path.Combine( EaiPreferences.CommonFolder, "Banques", name );
            Directory.CreateDirectory( folder );
            return folder;
        }

        /// <summary>A005, X002 and E002.</summary>
        public static IBkCertificatValue[] Certificates
        {
            get
            {
                if( _certificates == null )
                {
                    foreach( var name in new[] { "SaveEbicsFile", "Traces", "temp", "Rapport", "Certificat", "Signatures" } )
                        Folder( name );
                    Manager.LoadTypeFichierFromXml( Encoding.UTF8.GetBytes( StandardTypes ) );
                    var error = "";
                    _certificates = new[]
                                    {
                                        Manager.CreateAndRecordCertificat( "Client Signature", "Client SA", CertificateUsage.ecuSigning, ref error ),
                                        Manager.CreateAndRecordCertificat( "Client Authentification", "Client SA", CertificateUsage.ecuAuthentication, ref error ),
                                        Manager.CreateAndRecordCertificat( "Client Chiffrement", "Client SA", CertificateUsage.ecuEncryption, ref error )
                                    };
                }
                return _certificates;
            }
        }

        public static BkECertificatX509 Record( BkEBankEbics bank, IBkCertificatValue value, BkETypeCertificat role )
        {
            return Manager.CreateCertificatX509( bank, value.Handle, new UbiDate( value.NotAfter ), value.Issuer, new UbiDate( value.NotBefore ), role, value.Store, value.SerialNumber );
        }

        /// <summary>A bank with the user's certificates, as the bank wizard records it.</summary>
        public static BkEBankEbics CreateBank( string hostId )
        {
            var bank = Manager.CreateBankEbics( "30004", "Service EBICS", hostId, "Banque " + hostId, "PARTNER1", "https://ebics.banque.example/ebicsweb", "USER1",
                                                null, null, null, BkEBankState.RIEN, "FR" );
            bank.UpdateBankEbicsCertificat( BkETypeCertificat.A005, Record( bank, Certificates[0], BkETypeCertificat.A005 ) );
            bank.UpdateBankEbicsCertificat( BkETypeCertificat.X002, Record( bank, Certificates[1], BkETypeCertificat.X002 ) );
            bank.UpdateBankEbicsCertificat( BkETypeCertificat.E002, Record( bank, Certificates[2], BkETypeCertificat.E002 ) );
            return bank;
        }

        /// <summary>The signature certificate's bytes, as the banking page hands them to the initialisation.</summary>
        public static byte[] SignatureCertificate => ManageCertificat.GetX509Certificat( Certificates[0].SerialNumber, Certificates[0].Store ).GetRawCertData();

        static BkEBankEbics _readyBank;

        /// <summary>A bank whose keys are exchanged with the bank stand-in, made once for the run.</summary>
        public static BkEBankEbics ReadyBank
        {
            get
            {
                if( _readyBank == null )
                {
                    _readyBank = CreateBank( "HOSTREADY" );
                    bool chain = false;
                    var label = "";
                    Manager.ImplementEbicsContextInitialisation( _readyBank, new[] { "A001", "A002", "A003" }, SignatureCertificate, ref chain, ref label );
                }
                return _readyBank;
            }
        }

        /// <summary>Waits until the communication thread has finished the transfer.</summary>
        public static BkEHistoriqueConnexion Wait( BkEHistoriqueConnexion historique )
        {
            for( var i = 0; i < 600 && !historique.IsFinal; i++ )
                System.Threading.Thread.Sleep( 100 );
            return historique;
        }
    }
}
