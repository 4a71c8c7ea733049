using System;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Core;
using Xunit;

namespace Eai.Tests.Shell
{
    [Collection( "shell" )]
    public class LoginTests
    {
        static IEaiSharedManager Shared => ShellData.Shared;

        /// <summary>Drops the objects read so far, so the next reads come from the database.</summary>
        static void Reload() { EaiCacheContainer.MainManager.ReleaseMemory(); }

        [Fact]
        public void PortalLogin_IsCreatedModifiedVerifiedAndDeleted_WithItsPasswordStoredEncrypted()
        {
            Shared.CreatePortalLogin( null, "client42", "s3cret", true );
            Reload();
            var login = Shared.GetAuthorizationPortalLogin();
            Assert.Equal( "client42", login.Login );
            Assert.Equal( "s3cret", login.DecryptPassword );
            Assert.NotEqual( "s3cret", login.Password );
            Assert.DoesNotContain( "s3cret", System.Text.Encoding.UTF8.GetString( Convert.FromBase64String( login.Password ) ) );
            Assert.True( Shared.VerifyLogin() );

            login.ModifyPortalLogin( "client43", "n3w", true );
            Reload();
            login = Shared.GetAuthorizationPortalLogin();
            Assert.Equal( "client43", login.Login );
            Assert.Equal( "n3w", login.DecryptPassword );

            Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationPortalName );
            Reload();
            Assert.Null( Shared.GetAuthorizationPortalLogin() );
            Assert.False( Shared.VerifyLogin() );

            // With no portal login yet, modifying it creates the one that the lookup finds.
            Shared.ModifyPortalLogin( "client44", "pw", true );
            Reload();
            Assert.Equal( "client44", Shared.GetAuthorizationPortalLogin()?.Login );
            Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationPortalName );
        }

        [Fact]
        public void ServiceLogin_IsFoundByService_AndVolatileOnesAreRemoved()
        {
            Shared.CreateLogin( "TestService", "bob", "pw1", true );
            var temporary = Shared.CreateTmpPortalLogin( "tmp", "pw", false );
            Reload();
            var login = Shared.GetLoginByServiceName( "TestService" );
            Assert.Equal( "pw1", login.DecryptPassword );
            login.ModifyLogin( "TestService", "bobby", "pw2", true );
            Assert.NotNull( Shared.GetLoginByServiceName( temporary.ServiceName ) );

            Shared.RemoveVolatileLogins();
            Reload();
            Assert.Null( Shared.GetLoginByServiceName( temporary.ServiceName ) );
            login = Shared.GetLoginByServiceName( "TestService" );
            Assert.Equal( "bobby", login.Login );
            Assert.Equal( "pw2", login.DecryptPassword );

            Shared.DeleteLogin( login );
            Assert.Null( Shared.GetLoginByServiceName( "TestService" ) );
        }

        [Fact]
        public void PortalHeader_WithoutLogin_IsRefused_AndWithOne_IsSignedWithThePassword()
        {
            Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationPortalName );
            var missing = Assert.Throws<UbiException>( () => Shared.GetSageAuthenticationHeader( "TestConnection", null ) );
            Assert.Equal( EaiSharedBaseStrings.LoginMissing, missing.Message );

            Shared.CreatePortalLogin( null, "client42", "s3cret", true );
            var header = Shared.GetSageAuthenticationHeader( "TestConnection", null );
            Assert.Equal( "client42", header.Login );
            Assert.Equal( Shared.ComputeSignature( "client42", "s3cret", "TestConnection", header.Stamp, header.Seed ), header.Signature );
            Assert.NotEqual( Shared.ComputeSignature( "client42", "other", "TestConnection", header.Stamp, header.Seed ), header.Signature );
            Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationPortalName );
        }
    }
}
