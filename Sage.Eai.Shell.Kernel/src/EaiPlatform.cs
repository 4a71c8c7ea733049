/*
 * Maps Environment.OSVersion to a PlatformVersionEnum value: the Win32Windows family is told apart
 * by minor version and the Win32NT family by major version, and anything not matched, including NT
 * majors above 5, gives Unknown.
 */
using System;
using System.Globalization;

namespace Eai.Shell.Kernel
{
    /// <summary>
    ///     Enumeration of the differents Windows versions
    /// </summary>
    public enum PlatformVersionEnum
    {
        /// <remarks />
        Windows95,
        /// <remarks />
        Windows98,
        /// <remarks />
        Windows98SE,
        /// <remarks />
        WindowsMe,
        /// <remarks />
        WindowsNT3,
        /// <remarks />
        WindowsNT4,
        /// <remarks />
        Windows2000,
        /// <remarks />
        WindowsXP,
        /// <remarks />
        Unknown
    }

    /// <summary>
    ///     Current plateform information
    /// </summary>
    public class EaiPlatform
    {
        /// <summary>
        /// The internal constructor keeps other assemblies from creating instances; callers read
        /// the version through the static property.
        /// </summary>
        internal EaiPlatform() {}

        /// <summary>
        ///     Operating system version where the Shell is executing
        /// </summary>
        public static PlatformVersionEnum PlateformVersion
        {
            get
            {
                var os = Environment.OSVersion;

                var pid = os.Platform;
                switch( pid )
                {
                    case PlatformID.Win32Windows:
                        // Within Win32Windows only the minor number is checked: 0, 10 and 90 map
                        // to releases, and any other value breaks out to Unknown.
                        switch( os.Version.Minor )
                        {
                            case 0:
                                return PlatformVersionEnum.Windows95;
                            case 10:
                                // Minor 10 is split by comparing the revision, formatted with the
                                // current number format, against a fixed string; no match gives
                                // Windows98.
                                return ( os.Version.Revision.ToString( NumberFormatInfo.CurrentInfo ) == "2222A" ) ? PlatformVersionEnum.Windows98SE : PlatformVersionEnum.Windows98;
                            case 90:
                                return PlatformVersionEnum.WindowsMe;
                        }
                        break;
                    case PlatformID.Win32NT:
                        switch( os.Version.Major )
                        {
                            case 3:
                                return PlatformVersionEnum.WindowsNT3;
                            case 4:
                                return PlatformVersionEnum.WindowsNT4;
                            case 5:
                                // Major 5 with minor 0 gives Windows2000, and any other minor,
                                // such as 1 or 2, gives WindowsXP.
                                return ( os.Version.Minor == 0 ) ? PlatformVersionEnum.Windows2000 : PlatformVersionEnum.WindowsXP;
                        }
                        break;
                }
                return PlatformVersionEnum.Unknown;
            }
        }
    }
}
