using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Desktop;
using Eai.Services.BankEbics.Desktop.Wizard.Bank;
using Eai.Services.BankEbics.Model.Bank;
using BkEBankVisuel = Eai.Services.BankEbics.Desktop.BkEBankVisuel;
using Eai.Shell.Desktop.Main;
using Janus.Windows.GridEX;
using Xunit;
using static Eai.Tests.Desktop.DesktopApp;

namespace Eai.Tests.Banking
{
    /// <summary>The banking page of the program's main window and the dialogs and wizards it opens.</summary>
    [Collection( "shell" )]
    public class BankPageTests
    {
        internal static BankEbicsDesktopService Service => Desktop.DesktopApp.Form != null ? Manager.Services.OfType<BankEbicsDesktopService>().Single() : null;

        internal static BkEBankEbicsPage Page => Get<BkEBankEbicsPage>( Service, "_bkEPage" );

        /// <summary>Selects an entry of the banking group, as a click on it does; returns the page's grid.</summary>
        internal static GridEX Show( string entry )
        {
            Desktop.DesktopApp.Form.SelectGroupPanel( BkEBankEbicsStringsBase.NomGlobalBanque, null );
            var tree = Get<TreeView>( Page, "_tvHead" );
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany( n => new[] { n }.Concat( n.Nodes.Cast<TreeNode>() ) ).Single( n => n.Text == entry );
            Desktop.DesktopApp.Form.activatePage( ( (EaiTagObject)tree.SelectedNode.Tag ).Value );
            return Page.CurrentGrid;
        }

        internal static object[] Items( GridEX grid ) => grid.GetRows().Select( r => ( (EaiGridRow)r.DataRow ).UnderlyingObject ).ToArray();

        internal static void Select( GridEX grid, object item )
        {
            grid.Row = Array.IndexOf( Items( grid ), item );
        }

        /// <summary>Fills the bank dialog (or the wizard's pages), with the user's certificates.</summary>
        static void Fill( BkEBankVisuelRensGeneral general, BkEBankVisuelRensIdEbics ids, BkEBankVisuelSecurite security, string name, string host )
        {
            general.Nom = name;
            general.Code = "30004";
            ids.HostID = host;
            ids.PartnerID = "PARTNER1";
            ids.UserID = "USER1";
            ids.Url = "https://ebics.banque.example/ebicsweb";
            if( security != null )
            {
                security.CertValueA = (BkCertificatValue)BankData.Certificates[0];
                security.CertValueX = (BkCertificatValue)BankData.Certificates[1];
                security.CertValueE = (BkCertificatValue)BankData.Certificates[2];
            }
        }

        static void Fill( Form dialog, string name, string host )
        {
            Fill( Get<BkEBankVisuelRensGeneral>( dialog, "_bkEBankVisuelRensGeneral" ), Get<BkEBankVisuelRensIdEbics>( dialog, "_bkEBankVisuelRensIdEbics" ),
                  Get<BkEBankVisuelSecurite>( dialog, "_bkEBankVisuelSecurite" ), name, host );
        }

        [Fact]
        public void Grids_ListBanksServicesSessionsAndBackups_AndTheBankWizardOpensByItselfWithNoBank()
        {
            var bank = BankData.CreateBank( "HOSTGRID" );
            var service = bank.CreateServiceBank( "Grille", "Relevé de compte", "/tmp/grille.txt", "camt.053", false, BkETypeSens.Reception, "RELEVE", false,
                                                  BankData.TypeFichier( "camt.053" ), false, false, 2, false );
            var session = BankData.Manager.CreateSession( "Nuit " + Guid.NewGuid(), 1, null, null );
            BankData.Manager.CreateSessionService( session, service, 0 );
            var binding = Page.DataBinding;
            binding.UpdateDataSource( "Bank", bank, null, binding.BankDataSource, null );
            binding.UpdateDataSource( "Session", session, null, binding.SessionDataSource, null );

            Assert.Contains( bank, Items( Show( BkEBankEbicsStringsBase.NomSousGrpBanque ) ) );
            Assert.Contains( service, Items( Show( BkEBankEbicsStringsBase.NomSousGrpServices ) ) );
            Assert.Contains( session, Items( Show( BkEBankEbicsStringsBase.NomSousGrpSession ) ) );
            Assert.Same( Get<EaiGridDataSource>( Page, "_historiqueEnCoursDataSource" ), Show( BkEBankEbicsStringsBase.NomGrpCommunication ).DataSource );
            Assert.Same( Get<EaiGridDataSource>( Page, "_historiqueDataSource" ), Show( BkEBankEbicsStringsBase.NomGrpJournal ).DataSource );
            Assert.Same( Get<EaiGridDataSource>( Page, "_sauvegardeDataSource" ), Show( BkEBankEbicsStringsBase.NomGrpSauvegarde ).DataSource );

            // The page as it is when no bank is recorded yet; the wizard, started from another thread, shows on the window's.
            var handle = Desktop.DesktopApp.Form.Handle;
            var banks = Get<EaiGridDataSource>( Page, "_bankDataSource" );
            banks.SetDataSource( null );
            Play( () =>
            {
                Show( BkEBankEbicsStringsBase.NomSousGrpBanque );
                for( var thread = Get<Thread>( Page, "threadAssistant" ); thread.IsAlive; )
                    Application.DoEvents();
            }, (Named( "UbiWizardDialog" ), f => f.DialogResult = DialogResult.Cancel) );
            banks.SetDataSource( BankData.Manager.GetAllBankEbics() );
        }
    

        /// <summary>The page a wizard shows.</summary>
        static T Current<T>( Form wizard ) => Get<T>( wizard, "_current" );

        [Fact]
        public void Bank_IsCreatedWithTheDialogAndTheWizard_Modified_AndDeleted_AndAMissingNameIsRefused()
        {
            var manager = BankData.Manager;
            var binding = Page.DataBinding;
            var texts = Play( () => new BkEBankVisuel( manager, Guid.Empty, binding, Page ).ShowDialog(),
                              (Named( "BkEBankVisuel" ), f =>
                              {
                                  Fill( f, "", "HOSTDLG" );
                                  Click( f, "_btnOk" );
                                  Fill( f, "Banque du dialogue", "HOSTDLG" );
                                  Click( f, "_btnOk" );
                              }), Answer() );
            Assert.Equal( new[] { BkEBankEbicsStringsBase.ErrorNameBankMissing }, texts );
            var bank = manager.GetBankEbicsByBankName( "Banque du dialogue" );
            Assert.Equal( new[] { "HOSTDLG", "USER1", BankData.Certificates[0].SerialNumber }, new[] { bank.HostID, bank.UserID, bank.CertificatX509_A005.SerialNumber } );
            Assert.Contains( bank, Items( Show( BkEBankEbicsStringsBase.NomSousGrpBanque ) ) );

            Play( () => BkEWizardLaunch.LaunchWizardBank( manager, (BkEBankEbics)null, binding ), (Named( "UbiWizardDialog" ), f =>
            {
                Click( f, "_buttonNext" );
                var rens = Current<BkEWizardBankRens>( f );
                Get<CheckBox>( rens, "_createCertifCheck" ).Checked = false;
                Fill( rens.BankVisuelRensGeneral, rens.BankVisuelRensIdEbics, null, "Banque de l'assistant", "HOSTWIZ" );
                Click( f, "_buttonNext" );
                Fill( rens.BankVisuelRensGeneral, rens.BankVisuelRensIdEbics, Current<BkEWizardBankSecu>( f ).BankVisuelSecurite, "Banque de l'assistant", "HOSTWIZ" );
                Click( f, "_buttonNext" );
                var services = Current<BkEWizardBankListService>( f );
                Get<TextBox>( services, "_txtNom" ).Text = "Relevés";
                var types = Get<ComboBox>( services, "_comboType" );
                types.SelectedIndex = types.Items.Cast<object>().ToList().FindIndex( t => t.ToString().EndsWith( "(camt.053)" ) );
                Get<TextBox>( services, "_txtFichier" ).Text = "/tmp/releves.txt";
                services.Controls.OfType<Button>().Single( b => b.Text == "Ajouter" ).PerformClick();
                Click( f, "_buttonNext" );
                Click( f, "_buttonFinish" );
            }) );
            var wizardBank = manager.GetBankEbicsByBankName( "Banque de l'assistant" );
            Assert.Equal( "HOSTWIZ", wizardBank.HostID );
            Assert.Equal( new[] { "Relevés/camt.053/Reception" }, wizardBank.ServiceBank.Select( s => s.NomService + "/" + s.TypeEbics + "/" + ( s.Mode == BkETypeSens.Reception ? "Reception" : "Emission" ) ) );

            Play( () => new BkEBankVisuel( manager, bank.InstanceId, binding, Page ).ShowDialog(), (Named( "BkEBankVisuel" ), f =>
            {
                Get<BkEBankVisuelRensGeneral>( f, "_bkEBankVisuelRensGeneral" ).Contact = "Mme Durand";
                Click( f, "_btnOk" );
            }) );
            BankData.Reload();
            Assert.Equal( "Mme Durand", manager.GetBankEbicsByBankName( "Banque du dialogue" ).ContactBank );
            // An update that the store refuses (a bank has a name) gives no bank, and the bank stays as it was.
            bank = manager.GetBankEbicsByBankName( "Banque du dialogue" );
            Assert.Null( bank.UpdateBankData( bank.CodeBank, "M. Petit", bank.HostID, null, bank.PartnerID, bank.UrlBank, bank.UserID, bank.StatusBank,
                                              null, null, null, null, null, null, bank.CountryCode ) );
            Assert.Equal( new[] { "Banque du dialogue", "Mme Durand" }, new[] { bank.Nom, bank.ContactBank } );

            var grid = Show( BkEBankEbicsStringsBase.NomSousGrpBanque );
            Delete( grid, Items( grid ).Single( b => ( (BkEBankEbics)b ).Nom == "Banque du dialogue" ) );
            Assert.Null( manager.GetBankEbicsByBankName( "Banque du dialogue" ) );
            Assert.DoesNotContain( "Banque du dialogue", Items( grid ).Select( b => ( (BkEBankEbics)b ).Nom ) );
        }
    

        /// <summary>Deletes the item from the grid of the page's entry (its Supprimer button), answering yes.</summary>
        internal static void Delete( GridEX grid, object item )
        {
            Select( grid, item );
            Play( () => BankDesk.Call( Page, "_btnSupprimer_Click", Page, EventArgs.Empty ), Answer( DialogResult.Yes ) );
        }

        [Fact]
        public void ServicesSessionsAndSignatories_AreCreatedModifiedAndDeleted()
        {
            var manager = BankData.Manager;
            var binding = Page.DataBinding;
            var bank = BankData.CreateBank( "HOSTSRV" );
            binding.UpdateDataSource( "Bank", bank, null, binding.BankDataSource, null );

            Play( () => new BkEBankServiceVisuel( manager, null, bank, binding ).ShowDialog(), (Named( "BkEBankServiceVisuel" ), f =>
            {
                Get<TextBox>( f, "_txtNom" ).Text = "Virements";
                var types = Get<ComboBox>( f, "_comboType" );
                types.SelectedIndex = types.Items.Cast<object>().ToList().FindIndex( t => t.ToString().EndsWith( "(pain.001.001.03)" ) );
                Get<TextBox>( f, "_txtFichier" ).Text = "/tmp/virements.xml";
                Get<CheckBox>( f, "_checkOptions" ).Checked = true;
                ( (System.Data.DataTable)Get<DataGridView>( f, "_gridOptions" ).DataSource ).Rows.Add( "FileFormat", "pain.001.001.03" );
                Click( f, "_btnOk" );
            }) );
            var service = bank.GetServiceByName( "Virements" );
            Assert.Equal( new[] { "pain.001.001.03", "VIRSEPA", "Emission" }, new[] { service.TypeFichier.LabelEbics, service.NomMdp, service.Mode == BkETypeSens.Emission ? "Emission" : "Reception" } );
            Assert.Equal( "FileFormat=pain.001.001.03", string.Join( ";", service.ParamOptionH003.Select( p => p.Nom + "=" + p.Valeur ) ) );

            Play( () => new BkEBankServiceVisuel( manager, service, bank, binding ).ShowDialog(), (Named( "BkEBankServiceVisuel" ), f =>
            {
                Get<TextBox>( f, "_txtFichier" ).Text = "/tmp/virements-2.xml";
                Click( f, "_btnOk" );
            }) );
            Assert.Equal( "/tmp/virements-2.xml", manager.GetServiceBank( service.InstanceId ).CheminFichier );
            Assert.True( manager.DeleteParamOptionH003( manager.GetServiceBank( service.InstanceId ).ParamOptionH003.Single() ) );

            var name = "Soir " + Guid.NewGuid();
            Play( () => new BkESessionDialog( manager, null, binding ).ShowDialog(), (Named( "BkESessionDialog" ), f =>
            {
                Get<TextBox>( f, "_txtNom" ).Text = name;
                Get<TextBox>( f, "_txtFin" ).Text = "25:00:00";
                Click( f, "_btnOk" );
                Get<TextBox>( f, "_txtFin" ).Text = "22:00:00";
                var list = Get<CheckedListBox>( f, "_listServices" );
                list.SetItemChecked( list.Items.Cast<object>().ToList().FindIndex( i => i.ToString() == "Banque HOSTSRV - Virements" ), true );
                Click( f, "_btnOk" );
            }), Answer() );
            var session = manager.GetSessions( "NomSession = '" + name + "'", null, null ).Single();
            Assert.Equal( new[] { "Virements" }, session.SessionService.Select( s => s.NomService ) );
            Assert.Equal( "22:00:00", session.HeureFin.ToString() );

            Play( () => new BkESignataireDlg( manager, binding, null ).ShowDialog(), (Named( "BkESignataireDlg" ), f =>
            {
                Get<TextBox>( f, "_txtUtilisateur" ).Text = "Paul Martin";
                Click( f, "_btnCertificat" );
                Click( f, "_btnOk" );
            }), (Named( "BkEBankCertificatVisuel" ), f =>
            {
                var certificates = Get<ComboBox>( f, "_comboCertificat" );
                certificates.SelectedIndex = certificates.Items.Cast<object>().ToList().FindIndex( c => c.ToString().Contains( BankData.Certificates[0].SerialNumber ) );
                Click( f, "_btnOk" );
            }) );
            var signataire = manager.GetAllSignataires().Single( s => s.Utilisateur == "Paul Martin" );
            Assert.Equal( BankData.Certificates[0].SerialNumber, signataire.SerialNumberCert );

            Delete( Show( BkEBankEbicsStringsBase.NomSousGrpServices ), service );
            Assert.Null( bank.GetServiceByName( "Virements" ) );
            Assert.Empty( manager.GetSessions( "NomSession = '" + name + "'", null, null ) );

            BankDesk.Call( Page, "_updateGrid", EbicsPageNameOf( "signataire" ) );
            Delete( Page.CurrentGrid, signataire );
            Assert.DoesNotContain( signataire, manager.GetAllSignataires() );
            Assert.DoesNotContain( signataire, Items( Page.CurrentGrid ) );
        }

        static object EbicsPageNameOf( string name ) => Enum.Parse( typeof( BkEBankEbicsPage.EbicsPageName ), name );
    }
}
