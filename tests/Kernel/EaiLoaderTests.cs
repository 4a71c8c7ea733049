using System.Collections.Generic;
using System.Linq;
using Eai.Shell.Kernel;
using Xunit;

[assembly: EaiExtension.Factory( typeof( Eai.Tests.Kernel.EaiLoaderTests.OtherService ) )]
[assembly: EaiExtension.Factory( typeof( Eai.Tests.Kernel.EaiLoaderTests.SecondService ) )]
[assembly: EaiExtension.Factory( typeof( Eai.Tests.Kernel.EaiLoaderTests.UnrelatedExtension ) )]

namespace Eai.Tests.Kernel
{
    public class EaiLoaderTests
    {
        static readonly List<string> Calls = new List<string>();

        public abstract class TestService : EaiExtension
        {
            protected TestService( EaiLoader loader ) : base( loader ) {}
            protected override void InitializeWorld() { Calls.Add( GetType().Name + ".World" ); }
            protected override void InitializeDataLayer() { Calls.Add( GetType().Name + ".DataLayer" ); }
            protected override void InitializeMainManager() { Calls.Add( GetType().Name + ".MainManager" ); }
        }

        public class OtherService : TestService { public OtherService( EaiLoader loader ) : base( loader ) {} }

        public class SecondService : TestService { public SecondService( EaiLoader loader ) : base( loader ) {} }

        public class UnrelatedExtension : EaiExtension
        {
            public UnrelatedExtension( EaiLoader loader ) : base( loader ) { Calls.Add( "Unrelated" ); }
        }

        [Fact]
        public void LoadExtensions_KeepsTheAskedType_AndInitializesInThreeRounds()
        {
            Calls.Clear();

            var result = new EaiLoader().LoadExtensions( typeof( TestService ) );
            var extensions = result.Cast<EaiExtension>().ToList();

            Assert.Equal( new[] { typeof( OtherService ), typeof( SecondService ) }, extensions.Select( e => e.GetType() ).OrderBy( t => t.Name ) );
            Assert.All( extensions, e => Assert.NotNull( e.Loader ) );
            var names = extensions.Select( e => e.GetType().Name ).ToList();
            Assert.Equal( names.Select( n => n + ".World" ).Concat( names.Select( n => n + ".DataLayer" ) ).Concat( names.Select( n => n + ".MainManager" ) ), Calls );
            Assert.Throws<System.NotSupportedException>( () => ( (System.Collections.IList)result ).Add( null ) );
        }
    }
}
