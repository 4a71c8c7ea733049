// Stand-in for the interop types of the maker's COM converters to EDIFACT (SageEdiTdfcLib, SageEdiTdfcProcessLib,
// SageEdiTvaLib, SageEdiTVAProcessLib). The COM servers are not installed here: creating any of these classes fails as
// an unregistered COM class does, and the declarations fall back to the unconverted document.
using System.Runtime.InteropServices;

namespace SageEdiConverters
{
    static class ComServer
    {
        /// <summary>REGDB_E_CLASSNOTREG, what creating a class of a COM server that is not installed gives.</summary>
        internal static COMException NotRegistered( string name )
        {
            return new COMException( "Classe non enregistrée : " + name, unchecked( (int)0x80040154 ) );
        }
    }
}

namespace SageEdiTdfcLib
{
    /// <summary>The pivot (intermediate form) of a fiscal declaration, read from its XML.</summary>
    public interface EdiTDFCPivot { void Read( string xml ); }
    public interface EdiTDFCPivot8 : EdiTDFCPivot {}
    public interface EdiTDFCPivot9 : EdiTDFCPivot {}
    public interface EdiTDFCPivot11 : EdiTDFCPivot {}
    public interface EdiTDFCPivot14 : EdiTDFCPivot {}

    public class EdiTDFCPivot8Class : EdiTDFCPivot8
    {
        public EdiTDFCPivot8Class() { throw SageEdiConverters.ComServer.NotRegistered( nameof( EdiTDFCPivot8Class ) ); }
        public void Read( string xml ) {}
    }

    public class EdiTDFCPivot9Class : EdiTDFCPivot9
    {
        public EdiTDFCPivot9Class() { throw SageEdiConverters.ComServer.NotRegistered( nameof( EdiTDFCPivot9Class ) ); }
        public void Read( string xml ) {}
    }

    public class EdiTDFCPivot11Class : EdiTDFCPivot11
    {
        public EdiTDFCPivot11Class() { throw SageEdiConverters.ComServer.NotRegistered( nameof( EdiTDFCPivot11Class ) ); }
        public void Read( string xml ) {}
    }

    public class EdiTDFCPivot14Class : EdiTDFCPivot14
    {
        public EdiTDFCPivot14Class() { throw SageEdiConverters.ComServer.NotRegistered( nameof( EdiTDFCPivot14Class ) ); }
        public void Read( string xml ) {}
    }
}

namespace SageEdiTdfcProcessLib
{
    /// <summary>Writes the EDIFACT file of a pivot.</summary>
    public interface PMEdiTDFCWriter
    {
        string FileName { get; set; }
        bool CanProcess { get; }
        void Process();
    }
    public interface PMEdiTDFCWrite2 : PMEdiTDFCWriter { SageEdiTdfcLib.EdiTDFCPivot9 Pivot { get; set; } }
    public interface PMEdiTDFCWrite3 : PMEdiTDFCWriter { SageEdiTdfcLib.EdiTDFCPivot11 Pivot { get; set; } }
    public interface PMEdiTDFCWrite6 : PMEdiTDFCWriter { SageEdiTdfcLib.EdiTDFCPivot14 Pivot { get; set; } }

    public class PMEdiTDFCWriteClass : PMEdiTDFCWriter
    {
        public PMEdiTDFCWriteClass() { throw SageEdiConverters.ComServer.NotRegistered( nameof( PMEdiTDFCWriteClass ) ); }
        public SageEdiTdfcLib.EdiTDFCPivot8 Pivot { get; set; }
        public string FileName { get; set; }
        public bool CanProcess => false;
        public void Process() {}
    }

    public class PMEdiTDFCWrite2Class : PMEdiTDFCWrite2
    {
        public PMEdiTDFCWrite2Class() { throw SageEdiConverters.ComServer.NotRegistered( nameof( PMEdiTDFCWrite2Class ) ); }
        public SageEdiTdfcLib.EdiTDFCPivot9 Pivot { get; set; }
        public string FileName { get; set; }
        public bool CanProcess => false;
        public void Process() {}
    }

    public class PMEdiTDFCWrite3Class : PMEdiTDFCWrite3
    {
        public PMEdiTDFCWrite3Class() { throw SageEdiConverters.ComServer.NotRegistered( nameof( PMEdiTDFCWrite3Class ) ); }
        public SageEdiTdfcLib.EdiTDFCPivot11 Pivot { get; set; }
        public string FileName { get; set; }
        public bool CanProcess => false;
        public void Process() {}
    }

    public class PMEdiTDFCWrite6Class : PMEdiTDFCWrite6
    {
        public PMEdiTDFCWrite6Class() { throw SageEdiConverters.ComServer.NotRegistered( nameof( PMEdiTDFCWrite6Class ) ); }
        public SageEdiTdfcLib.EdiTDFCPivot14 Pivot { get; set; }
        public string FileName { get; set; }
        public bool CanProcess => false;
        public void Process() {}
    }
}

namespace SageEdiTvaLib
{
    public class EdiTVAPivot8Class
    {
        public EdiTVAPivot8Class() { throw SageEdiConverters.ComServer.NotRegistered( nameof( EdiTVAPivot8Class ) ); }
        public void Read( string xml ) {}
    }
}

namespace SageEdiTVAProcessLib
{
    public class PMEdiTVAWriteClass
    {
        public PMEdiTVAWriteClass() { throw SageEdiConverters.ComServer.NotRegistered( nameof( PMEdiTVAWriteClass ) ); }
        public SageEdiTvaLib.EdiTVAPivot8Class Pivot { get; set; }
        public string FileName { get; set; }
        public bool CanProcess => false;
        public void Process() {}
    }
}
