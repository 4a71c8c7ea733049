using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Eai.PortalStandIn;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Services;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using Ubiquis.Desktop.Wizard;
using Xunit;
using static Eai.Tests.Desktop.DesktopApp;

namespace Eai.Tests.Desktop
{
    /// <summary>
    /// The options dialog, the application password, the portal account dialogs and the first-run wizard, driven
    /// through their own controls while a timer answers the windows they open.
    /// </summary>
    [Collection( "shell" )]
    public class OptionsTests
    {
        static IEaiSharedManager Shared => ShellData.Shared;

        /// <summary>The main window, on the test data folder, exists before any preference is read.</summary>
        public OptionsTests() { Assert.NotNull( DesktopApp.Form ); }

        static string PortalName => ServiceCapabilities.Instance.AuthorizationPortalName;

        /// <summary>The wizard showing the page T.</summary>
        static Func<Form, bool> Page<T>() => f => f is UbiWizardDialog && Get<Panel>( f, "_pagePanel" ).Controls.OfType<T>().Any();

        /// <summary>
        /// Opens Options… from the main window's command, and plays the steps on it. Its OK also stores the EDI
        /// account (empty here), which is dropped again.
        /// </summary>
        static List<string> Options( params (Func<Form, bool>, Action<Form>)[] steps )
        {
            try
            {
                return Play( () => Get<UICommandManager>( DesktopApp.Form, "_commandManager" ).Commands["Options"].PerformClick(), steps );
            }
            finally
            {
                Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationEdiName );
            }
        }

        static readonly Func<Form, bool> OptionsDialog = Named( "EaiOptionTabDialog" );

        static T Tab<T>( Form options, string tabPage, string control )
        {
            Get<TabControl>( options, "_tabControlOption" ).SelectedTab = Get<TabPage>( options, tabPage );
            return Get<T>( options, control );
        }

        static EaiOptionTabConnection Connexion( Form options ) => Tab<EaiOptionTabConnection>( options, "_tabPageConnection", "_eaiOptionOngletConnexion" );

        [Fact]
        public void Connexion_RefusesAnEmptyLogin_SavesTheAccountTheTransferModeAndTheProxy_ShowsThemAgain_AndChangesThePassword()
        {
            Shared.DeleteLogin( PortalName );
            var settings = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "Sage", "generic Application" );
            Directory.CreateDirectory( settings );
            File.WriteAllText( Path.Combine( settings, "settings.xml" ), "<settings/>" );
            var texts = Options(
                (OptionsDialog, f => Click( Connexion( f ), "_btnModifIdent" )),
                (Named( "EaiConnexionDialog" ), f => Click( f, "_buttonOK" )),
                Answer(),
                (Named( "EaiConnexionDialog" ), f =>
                {
                    Type( f, "_textBoxSagePortalLogin", "client7" );
                    Type( f, "_textBoxSagePortalPassword", "pw7" );
                    Type( f, "_textBoxSagePortalConfirmPwd", "pw7" );
                    Click( f, "_buttonOK" );
                }),
                (OptionsDialog, f => Click( Connexion( f ), "_btnDefinir" )),
                (Named( "TransmissionMode" ), f =>
                {
                    Get<RadioButton>( f, "_radioIndirect" ).Checked = true;
                    Type( f, "_textBoxFolder", ShellData.Root );
                    Click( f, "_buttonOK" );
                }),
                (OptionsDialog, f => Click( Connexion( f ), "button1" )),
                Answer( DialogResult.Yes ),
                (OptionsDialog, f =>
                {
                    var proxy = Get<EaiOptionProxySettings>( Connexion( f ), "_eaiOptionsProxySettings" );
                    Get<RadioButton>( proxy, "_radioButtonUseSpecificProxy" ).Checked = true;
                    Type( proxy, "_txtProxyURL", "http://proxy.test" );
                    Type( proxy, "_textBoxPort", "3128" );
                    Click( f, "_btnOK" );
                }) );
            try
            {
                Assert.Equal( Text( "LoginAndPasswordMandatory" ), texts[0] );
                Assert.Equal( "pw7", Shared.GetAuthorizationPortalLogin().DecryptPassword );
                Assert.False( EaiPreferences.GetDeclarationTypeDirect( "DADS" ) );
                Assert.Equal( "proxy.test:3128", EaiPreferences.ProxyUrl );
                Assert.False( File.Exists( Path.Combine( settings, "settings.xml" ) ) );
                Options( (OptionsDialog, f =>
                {
                    var tab = Connexion( f );
                    Assert.Equal( "client7", Get<TextBox>( tab, "_textBoxIdentifier" ).Text );
                    var row = Get<GridEX>( tab, "_gridModeTransfert" ).GetRows().First( r => (string)r.Cells["Service"].Value == "DADS" );
                    Assert.Equal( new object[] { true, ShellData.Root }, new[] { row.Cells["Distant"].Value, row.Cells["Dossier"].Value } );
                    var proxy = Get<EaiOptionProxySettings>( tab, "_eaiOptionsProxySettings" );
                    Assert.Equal( "http://proxy.test", Get<TextBox>( proxy, "_txtProxyURL" ).Text );
                    Assert.Equal( "3128", Get<TextBox>( proxy, "_textBoxPort" ).Text );
                    Click( tab, "_btnModifIdent" );
                }),
                (Named( "EaiPasswordDialog" ), f =>
                {
                    Type( f, "_textBoxOldPassword", "pw7" );
                    Click( f, "_buttonOK" );
                }),
                (Named( "EaiConnexionDialog" ), f =>
                {
                    Type( f, "_textBoxSagePortalPassword", "pw8" );
                    Type( f, "_textBoxSagePortalConfirmPwd", "pw8" );
                    Click( f, "_buttonOK" );
                }),
                (OptionsDialog, f => Click( f, "_btnOK" )) );
                Assert.Equal( "pw8", Shared.GetAuthorizationPortalLogin().DecryptPassword );
            }
            finally
            {
                EaiPreferences.ProxyUrl = "";
                EaiPreferences.SetDeclarationTypeDirect( "DADS", true );
                Shared.DeleteLogin( PortalName );
            }
        }

        [Fact]
        public void ApplicationPassword_IsSetInOptions_AskedAtStart_AndAWrongOldPasswordIsRefusedThreeTimes()
        {
            var security = EaiShellDesktopBaseStrings.ServiceSecuriteSageDirect;
            Shared.DeleteLogin( security );
            Options(
                (OptionsDialog, f => Get<CheckBox>( Connexion( f ), "_chkLoginDirect" ).Checked = true),
                (Named( "EaiSecurityDlg" ), f =>
                {
                    Type( f, "_txtNewPassWord", "sesame" );
                    Type( f, "_txtConfirmNew", "sesame" );
                    Click( f, "_btnOk" );
                }),
                (OptionsDialog, f => Click( f, "_btnOK" )) );
            try
            {
                Assert.Equal( "sesame", Shared.GetLoginByServiceName( security ).DecryptPassword );
                bool started = false;
                var texts = Play( () => started = DesktopApp.Form.CheckPassword(),
                    (Named( "EaiCheckPassword" ), f =>
                    {
                        Type( f, "_textBoxPassword", "wrong" );
                        Click( f, "_buttonOK" );
                    }),
                    Answer(),
                    (Named( "EaiCheckPassword" ), f =>
                    {
                        Type( f, "_textBoxPassword", "sesame" );
                        Click( f, "_buttonOK" );
                    }) );
                Assert.True( started );
                Assert.Equal( new[] { Text( "ErrorPwdSageDirectValid" ) }, texts );

                Action<Form> wrongOldPassword = f =>
                {
                    Type( f, "_txtOldPassWord", "wrong" );
                    Type( f, "_txtNewPassWord", "other" );
                    Type( f, "_txtConfirmNew", "other" );
                    Click( f, "_btnOk" );
                };
                texts = Options(
                    (OptionsDialog, f => Click( Connexion( f ), "_btnModPsw" )),
                    (Named( "EaiSecurityDlg" ), wrongOldPassword), Answer(),
                    (Named( "EaiSecurityDlg" ), wrongOldPassword), Answer(),
                    (Named( "EaiSecurityDlg" ), wrongOldPassword), Answer(), Answer(),
                    (OptionsDialog, f => Click( f, "_btnOK" )) );
                Assert.Equal( Text( "ErrorPwdSageDirectTryOut" ), texts.Last() );
                Assert.Equal( "sesame", Shared.GetLoginByServiceName( security ).DecryptPassword );
            }
            finally
            {
                Shared.DeleteLogin( security );
            }
        }

        [Fact]
        public void Preferences_ReportAMissingAddress_SaveTheFlagsAndTheAddresses_AndShowThemAgain()
        {
            var stopVignette = EaiPreferences.StopVignette;
            Func<Form, EaiOptionTabFollowUp> followUp = f => Tab<EaiOptionTabFollowUp>( f, "_tabPageFollowUp", "_eaiOptionTabFollowUp" );
            var texts = Options(
                (OptionsDialog, f =>
                {
                    Get<CheckBox>( followUp( f ), "_checkBoxVignette" ).Checked = !stopVignette;
                    Click( followUp( f ), "_btnAdd" );
                }),
                (Named( "EaiNewNotificationDialog" ), f => Click( f, "_buttonOK" )),
                Answer(),
                (Named( "EaiNewNotificationDialog" ), f =>
                {
                    var type = Get<ComboBox>( f, "_comboBoxType" );
                    type.SelectedIndex = ( (EaiNotificationEMailDialog)f ).ArrayColonneType.FindIndex( i => ServiceTypeEnum.EdiTva.Equals( i.Key ) );
                    Type( f, "_textBoxEMail", "tva@client7.fr" );
                    Click( f, "_buttonOK" );
                }),
                (OptionsDialog, f => Click( f, "_btnOK" )) );
            try
            {
                Assert.Equal( new[] { Text( "InvalidEmaillNull" ) }, texts );
                Assert.Equal( !stopVignette, EaiPreferences.StopVignette );
                Assert.Contains( Shared.GetAllNotificationEMails(), e => e.EMail == "tva@client7.fr" && e.Type == ServiceTypeEnum.EdiTva && e.Persistent );
                Options( (OptionsDialog, f =>
                {
                    Assert.Equal( !stopVignette, Get<CheckBox>( followUp( f ), "_checkBoxVignette" ).Checked );
                    Assert.Contains( Get<EaiManageNotificationEMail>( followUp( f ), "_manageEmail" ).DataSource, e => e.Email == "tva@client7.fr" );
                    var grid = Get<GridEX>( followUp( f ), "_gridEXNotificationEMail" );
                    grid.Row = Array.FindIndex( grid.GetRows(), r => ( (EaiEMail)r.DataRow ).Email == "tva@client7.fr" );
                    Click( followUp( f ), "_btnMod" );
                }),
                (Named( "EaiNotificationEMailDialog" ), f =>
                {
                    var type = Get<ComboBox>( f, "_comboBoxType" );
                    type.SelectedIndex = ( (EaiNotificationEMailDialog)f ).ArrayColonneType.FindIndex( i => ServiceTypeEnum.EdiDue.Equals( i.Key ) );
                    Click( f, "_buttonOK" );
                }),
                (OptionsDialog, f => Click( f, "_btnOK" )) );
                // The address moved to another service is stored under it.
                Assert.Contains( Shared.GetAllNotificationEMails(), e => e.EMail == "tva@client7.fr" && e.Type == ServiceTypeEnum.EdiDue );
            }
            finally
            {
                EaiPreferences.StopVignette = stopVignette;
                foreach( var email in Shared.GetAllNotificationEMails().Where( e => e.EMail == "tva@client7.fr" ).ToList() )
                    Shared.DeleteNotificationEMail( email );
            }
        }

        [Fact]
        public void Declarations_SaveTheSendingModeAndTheFolders_AndShowThemAgain()
        {
            var pdfFolder = EaiPreferences.DeclarationPageRepertoirePdfCerfa;
            Func<Form, EaiOptionTabPreference> declarations = f => Tab<EaiOptionTabPreference>( f, "_tabPagePreferences", "_eaiOptionOngletPreference" );
            Options( (OptionsDialog, f =>
            {
                Get<RadioButton>( declarations( f ), "_radioButtonStopBeforeSend" ).Checked = true;
                Type( declarations( f ), "_txtSavePdf", ShellData.Root );
                Click( f, "_btnOK" );
            }) );
            try
            {
                Assert.True( EaiPreferences.ManualySendDeclaration );
                Assert.Equal( ShellData.Root, EaiPreferences.DeclarationPageRepertoirePdfCerfa );
                Options( (OptionsDialog, f =>
                {
                    Assert.True( Get<RadioButton>( declarations( f ), "_radioButtonStopBeforeSend" ).Checked );
                    Assert.Equal( ShellData.Root, Get<TextBox>( declarations( f ), "_txtSavePdf" ).Text );
                    Click( f, "_btnAnnuler" );
                }) );
            }
            finally
            {
                EaiPreferences.ManualySendDeclaration = false;
                EaiPreferences.DeclarationPageRepertoirePdfCerfa = pdfFolder;
            }
        }

        [Fact]
        public void Wizard_ShowsAFailedPasswordRecovery_TestsTheLoginOnThePortal_ThenWritesItAndTheNotificationAddresses()
        {
            Shared.DeleteLogin( PortalName );
            var server = new PortalServer( 0 );
            server.Start();
            server.AddAccount( "client42", "s3cret", "compta@client42.fr" );
            var configuration = Shared.LoadConnexionConfiguration();
            var portalUrl = configuration.DeclarationSageUrl;
            configuration.DeclarationSageUrl = server.PortalUrl;
            EaiPreferences.UrlSagePortalMembershipInternal = server.MembershipUrl;
            Action<Form> next = f => Click( f, "_buttonNext" );
            try
            {
                var texts = Play( () => DesktopApp.Form.LaunchWizardInit( false ),
                    (Page<EdiLaunchConfIntroduction>(), next),
                    (Page<EdiLaunchConfIdentConnexion>(), f =>
                    {
                        Get<CheckBox>( Get<Panel>( f, "_pagePanel" ).Controls[0], "_checkBoxForgetPassWord" ).Checked = true;
                        next( f );
                    }),
                    (Named( "EaiPortalAccessRight" ), f =>
                    {
                        Type( f, "_textBoxCode", "nobody" );
                        Type( f, "_textBoxEMail", "x@y.fr" );
                        Click( f, "_buttonOK" );
                    }),
                    Answer(),
                    (Page<EdiLaunchConfIdentConnexion>(), f =>
                    {
                        var page = Get<Panel>( f, "_pagePanel" ).Controls[0];
                        Get<CheckBox>( page, "_checkBoxForgetPassWord" ).Checked = false;
                        Type( page, "_textBoxSagePortalLogin", "client42" );
                        Type( page, "_textBoxSagePortalPassword", "s3cret" );
                        Type( page, "_textBoxSagePortalConfirmPwd", "s3cret" );
                        next( f );
                    }),
                    Answer(),
                    (Page<EdiLaunchConfAdresseEMail>(), f => Click( Get<Panel>( f, "_pagePanel" ).Controls[0], "_buttonEMailCreate" )),
                    (Named( "EaiNewNotificationDialog" ), f =>
                    {
                        Type( f, "_textBoxEMail", "paie@client42.fr" );
                        Click( f, "_buttonOK" );
                    }),
                    (Page<EdiLaunchConfAdresseEMail>(), next),
                    (Page<EdiLaunchConfServiceCGU>(), next),
                    (Page<EdiLaunchConfEndWizard>(), f => Click( f, "_buttonFinish" )) );
                Assert.Contains( "Identifiant inconnu", texts[0] );
                Assert.Equal( 2, texts.Count );
                var login = Shared.GetAuthorizationPortalLogin();
                Assert.Equal( new[] { "client42", "s3cret" }, new[] { login.Login, login.DecryptPassword } );
                var addresses = Shared.GetAllNotificationEMails().Where( e => e.EMail == "paie@client42.fr" ).ToList();
                Assert.Contains( addresses, e => e.Type == ServiceTypeEnum.EdiDsn );
                Assert.Contains( addresses, e => e.Type == ServiceTypeEnum.EdiTva );
                foreach( var email in addresses )
                    Shared.DeleteNotificationEMail( email );
            }
            finally
            {
                server.Stop();
                configuration.DeclarationSageUrl = portalUrl;
                Shared.SaveConnexionConfiguration( configuration );
                Shared.DeleteLogin( PortalName );
            }
        }
    }
}
