using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Eai.Shell.Kernel;
using Xunit;

[assembly: EaiExtension.Factory( typeof( Eai.Tests.Kernel.EaiLoaderTests.OtherService ) )]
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

        public class DesktopService : TestService { public DesktopService( EaiLoader loader ) : base( loader ) {} }

        public class UnrelatedExtension : EaiExtension
        {
            public UnrelatedExtension( EaiLoader loader ) : base( loader ) { Calls.Add( "Unrelated" ); }
        }

        /// <summary>Writes beside the kernel an assembly named like the shell's desktop part, declaring DesktopService.</summary>
        static void _emitDesktopAssembly()
        {
            var folder = Path.GetDirectoryName( typeof( EaiLoader ).Assembly.Location );
            const string name = "Sage.Eai.Shell.Desktop";
            if( File.Exists( Path.Combine( folder, name + ".dll" ) ) )
                return;
            var builder = System.AppDomain.CurrentDomain.DefineDynamicAssembly( new AssemblyName( name ), AssemblyBuilderAccess.Save, folder );
            builder.DefineDynamicModule( name, name + ".dll" );
            builder.SetCustomAttribute( new CustomAttributeBuilder( typeof( EaiExtension.FactoryAttribute ).GetConstructor( new[] { typeof( System.Type ) } ),
                                                                    new object[] { typeof( DesktopService ) } ) );
            builder.Save( name + ".dll" );
        }

        [Fact]
        public void LoadExtensions_KeepsTheAskedType_DesktopFirst_AndInitializesInThreeRounds()
        {
            _emitDesktopAssembly();
            Calls.Clear();

            var result = new EaiLoader().LoadExtensions( typeof( TestService ) );
            var extensions = result.Cast<EaiExtension>().ToList();

            Assert.Equal( new[] { typeof( DesktopService ), typeof( OtherService ) }, extensions.Select( e => e.GetType() ) );
            Assert.All( extensions, e => Assert.NotNull( e.Loader ) );
            Assert.Equal( new[]
                          {
                              "DesktopService.World", "OtherService.World", "DesktopService.DataLayer", "OtherService.DataLayer",
                              "DesktopService.MainManager", "OtherService.MainManager"
                          }, Calls );
            Assert.Throws<System.NotSupportedException>( () => ( (System.Collections.IList)result ).Add( null ) );
        }
    }
}
