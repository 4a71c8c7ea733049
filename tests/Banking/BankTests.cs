using System;
using System.IO;
using System.Linq;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;
using Sage.Ebics.Internal;
using Ubiquis.Kernel.DateTime;
using Xunit;
using static Eai.Tests.Banking.BankData;

namespace Eai.Tests.Banking
{
    [Collection( "shell" )]
    public class BankTests
    {
        [Fact]
        public void CustomerData_AreFetchedFromTheBank()
        {
            var bank = ReadyBank;   // first: the test data folder (and the bank's folder under it) is set up with it
            var bankFolder = new EbicsBank( "HOSTREADY" );
            File.WriteAllText( bankFolder.CustomerFile, "<HKDResponseOrderData><PartnerInfo>PARTNER1</PartnerInfo></HKDResponseOrderData>" );
            var fileName = Path.Combine( Folder( "Rapport" ), "HOSTREADY.HKD" );
            Assert.True( Manager.FindCustomerDataFromBank( bank, "HKD", fileName ) );
            Assert.Equal( File.ReadAllText( bankFolder.CustomerFile ), File.ReadAllText( fileName ) );
        }

        [Fact]
        public void SignatureKey_IsChangedAtTheBank_UnlessItsSmartCardIsMissing()
        {
            var bank = ReadyBank;
            var label = "";
            var signature = Manager.GetCertificat( Certificates[0].SerialNumber, "My" );
            Assert.False( Manager.ImplementEbicsContextChangeKey( bank, signature, Certificates[2], null, ref label ) );
            Assert.True( Manager.ImplementEbicsContextChangeKey( bank, signature, null, null, ref label ) );
            bank.UpdateBankSignatureExterne( true, "" );
            try
            {
                Assert.False( Manager.ImplementEbicsContextChangeKey( bank, signature, null, null, ref label ) );
                Assert.Equal( "Echec de la signature externe", label );
            }
            finally
            {
                bank.UpdateBankSignatureExterne( false, "" );
            }
        }
    }
}
