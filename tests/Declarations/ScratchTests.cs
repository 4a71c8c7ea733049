using System;
using System.Linq;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Protocol;
using Eai.Shell.Adaptor;
using Xunit;
using Xunit.Abstractions;

namespace Eai.Tests.Declarations
{
    [Collection( "shell" )]
    public class ScratchTests
    {
        readonly ITestOutputHelper _out;
        public ScratchTests( ITestOutputHelper o ) { _out = o; }

        [Fact]
        public void Dsn()
        {
            var shared = ShellData.Shared;
            var local = EdiCacheContainer.MainManager;
            Eai.Shell.Bizlog.Main.EaiRemoteAgent.Initialize();
            EdiRemoteAgent.Initialize();
            var relay = new EdiRelay();
            relay.SetConnectionInfo( "127.0.0.1" );
            relay.Connect();
            var manager = ( (EdiMainManagerObject)relay.MainManager ).DeclarationManagerObject;
            var decl = manager.CreateDeclaration( EdiDeclarationDeclarationTypeEnum.Dsn, new EaiApplicationInfo { ProductId = "P", Name = "Paie", Version = "1" }, new EaiPortalInfo { PortalName = "SageFrance", EMail = "rh@societe.fr" }, false,
                                                  new DeclarationInfo { OpCoCode = OpCoCodeEnum.SageFrance }, null, true, false, false, DateTime.Now );
            _out.WriteLine( decl.SBMId + " " + ((Ubiquis.Kernel.Meta.UbiBaseObject)decl).Layer );
            decl.SetDeclarationDocument( @"<EDIDSNSAGE><DONNEES><T_IDENTIF><T_IDENTIF_REDEVABLE><SIRET>12345678900011</SIRET><NOM_SOCIETE>ACME</NOM_SOCIETE></T_IDENTIF_REDEVABLE><T_IDENTIF_DECLARATION><DEBUT_PERIODE>2024-01-01</DEBUT_PERIODE><FIN_PERIODE>2024-01-31</FIN_PERIODE></T_IDENTIF_DECLARATION></T_IDENTIF><DSN Nature=""01"" Type=""01"" ETAB=""00011"" Mode=""01"" ENT=""123456789"">S10.G00.00.006,'P01V01'</DSN></DONNEES></EDIDSNSAGE>" );
            decl = manager.GetDeclaration( decl.SBMId );
            _out.WriteLine( decl.TaxDebtorName + " " + decl.TaxDebtorId + " " + decl.PeriodBegin + " " + decl.IsTest + " " + decl.Nature + " " + decl.Establishment + " " + decl.StatusName );
            _out.WriteLine( decl.GetDeclarationDocument( false ) );
            _out.WriteLine( "count " + manager.GetAllDeclarations().Count + " local " + local.DeclarationManagerObject.GetAllDeclarations().Count);
            _out.WriteLine( shared.GetNotificationEMails( Eai.Shell.Kernel.ServiceTypeEnum.EdiDsn, decl.SBMId ) );
        }
    }
}
