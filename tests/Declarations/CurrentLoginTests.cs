using System.Linq;
using Eai.Services.Declarations.Bizlog.Helpers;
using Eai.Services.Declarations.Model.Declaration;
using Xunit;
using static Eai.Tests.Declarations.DeclarationsServer;

namespace Eai.Tests.Declarations
{
    /// <summary>Job 6: the declarations listed for the login that is signed in to the posting front end.</summary>
    [Collection( "shell" )]
    public class CurrentLoginTests
    {
        [Fact]
        public void NoDeclaration_IsListed_WhileNobodyIsSignedIn()
        {
            Shared.CreateEdiLogin( "CLIENT42" );
            var declaration = Create( EdiDeclarationDeclarationTypeEnum.Dsn );
            Shared.CreatePortalLogin( declaration.SBMId, "client42", "", false );
            var declarations = Manager.GetAllDeclarations();

            Assert.Contains( declarations, d => d.SBMId == declaration.SBMId );
            Assert.Empty( EdiDeclarationHelper.FilterDeclarationsForCurrentLogin( declarations, Shared ) );
            Assert.Empty( EdiDeclarationHelper.FilterDeclarationsForCurrentLogin( new[] { declaration.ShownId }, Manager, Shared ) );
            Assert.Equal( new[] { declaration.SBMId }, EdiDeclarationHelper.EdiDeclarationsFromShownIds( new[] { declaration.ShownId, "inconnue" }, Manager ).Select( d => d.SBMId ) );
        }
    }
}
