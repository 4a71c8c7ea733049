using Xunit;

namespace Eai.Tests.Shell
{
    [Collection( "shell" )]
    public class SmokeTests
    {
        [Fact]
        public void Smoke()
        {
            var login = ShellData.Shared.CreateLogin( "svc", "bob", "secret", true );
            Assert.Equal( "secret", ShellData.Shared.GetLoginByServiceName( "svc" ).DecryptPassword );
            System.Console.WriteLine( ShellData.DataFolder );
        }
    }
}
