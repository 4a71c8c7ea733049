// Stand-in for the Ubiquis framework's date, time and timestamp values.
using System;
using System.Globalization;
using Ubiquis.Kernel.Meta;

namespace Ubiquis.Kernel.DateTime
{
    /// <summary>A calendar date (no time of day).</summary>
    [Serializable]
    public sealed class UbiDate : Core.UbiDateTime, IComparable
    {
        public static readonly UbiDomain DefaultDomain = new UbiValueDomain( typeof( UbiDate ), true );

        readonly System.DateTime _date;

        public UbiDate() : this( System.DateTime.Now ) {}

        public UbiDate( System.DateTime date ) { _date = date.Date; }

        /// <summary>A date in the canonical form (yyyy-MM-dd) or the current culture's.</summary>
        public UbiDate( string date ) : this( System.DateTime.TryParseExact( date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d ) ? d : System.DateTime.Parse( date, CultureInfo.CurrentCulture ) ) {}

        public int Day => _date.Day;
        public int Month => _date.Month;
        public int Year => _date.Year;

        public System.DateTime ToDateTime() { return _date; }

        public System.DateTime ToDateTime( IFormatProvider provider ) { return _date; }

        public override string ToString( string format ) { return _date.ToString( format, CultureInfo.CurrentCulture ); }

        public string ToCanonicalString() { return _date.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture ); }

        public int CompareTo( object obj ) { return obj is UbiDate d ? _date.CompareTo( d._date ) : 1; }

        public override bool Equals( object obj ) { return obj is UbiDate d && d._date == _date; }

        public override int GetHashCode() { return _date.GetHashCode(); }

        public override string ToString() { return _date.ToShortDateString(); }
    }

    /// <summary>A time of day.</summary>
    [Serializable]
    public sealed class UbiTime : Core.UbiDateTime, IComparable
    {
        public static readonly UbiDomain DefaultDomain = new UbiValueDomain( typeof( UbiTime ), true );

        readonly TimeSpan _time;

        public UbiTime( System.DateTime time ) { _time = new TimeSpan( time.Hour, time.Minute, time.Second ); }

        public int Hour => _time.Hours;
        public int Minute => _time.Minutes;
        public int Second => _time.Seconds;

        internal TimeSpan TimeOfDay => _time;

        public int CompareTo( object obj ) { return obj is UbiTime t ? _time.CompareTo( t._time ) : 1; }

        public override bool Equals( object obj ) { return obj is UbiTime t && t._time == _time; }

        public override int GetHashCode() { return _time.GetHashCode(); }

        public override string ToString() { return _time.ToString( @"hh\:mm\:ss" ); }

        public override string ToString( string format ) { return System.DateTime.Today.Add( _time ).ToString( format, CultureInfo.CurrentCulture ); }
    }

    /// <summary>A point in time, kept in local time.</summary>
    [Serializable]
    public sealed class UbiTimestamp : Core.UbiDateTime, IComparable
    {
        public static readonly UbiDomain DefaultDomain = new UbiValueDomain( typeof( UbiTimestamp ), true );
        public static readonly UbiDomain NotNullableDomain = new UbiValueDomain( typeof( UbiTimestamp ), false );

        readonly System.DateTime _stamp;

        public UbiTimestamp() : this( System.DateTime.Now ) {}

        public UbiTimestamp( System.DateTime stamp ) { _stamp = stamp.Kind == DateTimeKind.Utc ? stamp.ToLocalTime() : stamp; }

        public UbiDate LocalDate => new UbiDate( _stamp );
        public UbiTime LocalTime => new UbiTime( _stamp );
        public UbiTime GmtTime => new UbiTime( _stamp.ToUniversalTime() );

        public System.DateTime ToDateTime() { return _stamp; }

        public System.DateTime ToDateTime( IFormatProvider provider ) { return _stamp; }

        /// <summary>A timestamp read as a nullable date (compared with <c>default(DateTime?)</c>); none for no timestamp.</summary>
        public static implicit operator System.DateTime?( UbiTimestamp stamp ) { return stamp?._stamp; }

        public override string ToString( string format ) { return _stamp.ToString( format, CultureInfo.CurrentCulture ); }

        public string Format( string format, IFormatProvider provider ) { return Format( format, provider, false ); }

        public string Format( string format, IFormatProvider provider, bool universal )
        {
            return ( universal ? _stamp.ToUniversalTime() : _stamp ).ToString( format, provider );
        }

        public int CompareTo( object obj ) { return obj is UbiTimestamp t ? _stamp.CompareTo( t._stamp ) : 1; }

        public override bool Equals( object obj ) { return obj is UbiTimestamp t && t._stamp == _stamp; }

        public override int GetHashCode() { return _stamp.GetHashCode(); }

        public override string ToString() { return _stamp.ToString( CultureInfo.CurrentCulture ); }
    }
}
