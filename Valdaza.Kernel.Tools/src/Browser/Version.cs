/*
 * Holds a two-part major.minor version read from text and compares versions. Parse resets both
 * parts to zero first, so a reused instance keeps nothing from the previous value. A value of "*"
 * or an empty string yields 0.0.
 */
namespace Valdaza.Kernel.Tools.Browser
{
    using Ubiquis.Kernel.Core;

    public sealed class Version
    {
        public Version()
        {
            Major = 0;
            Minor = 0;
        }

        public Version(string value)
        {
            Parse(value);
        }
	
        public int Major { get; private set; }
        public int Minor { get; private set; }

        public void Parse(string value)
        {
            //parse out two digit version number (x.x)
            Major = 0;
            Minor = 0;

            int pos = value.IndexOf(".");

            // The test is pos > 0, not >= 0, so a leading dot such as ".5" goes to the else branch
            // and the whole string is parsed as the major number.
            if (pos > 0)
            {
                Major = UbiInteger.Parse(UbiString.SubString(value, 0, pos));
                string v = value.Substring(pos + 1);
                // The minor part is read from the text after the first dot, starting at offset 0,
                // and cast to int, so any fraction is dropped. For example, "3.5" gives major 3
                // and minor 5.
                Minor = (int)UbiDouble.Parse(UbiString.ParseNumber(v, new UbiParsePosition(0)));

            }
            else // else maybe we just got the major number alone
            {
			   //value of "*" indicates that any version is supported.  
				if (value.Equals("*"))
				{
					Major = 0;
					return;
				}
				else if (value.Length == 0)
				{
					Major = 0;
				}
				else
				{
				   Major = UbiInteger.Parse(value);
				}
            }
        }
        public override string ToString()
        {
            return Major.ToString() + "." + Minor.ToString();
        }

        /// <summary>
        /// The order is reversed from the usual one: the result is -1 when this version is higher.
        /// For example, 2.1 against 1.9 gives -1 and 1.9 against 2.1 gives 1. An argument that is
        /// not a Version gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            Version vsn = obj as Version;
            if (vsn == null)
            {
                return 1;
            }
            
            if(vsn.Major < Major)
            {
                return -1;
            }
            else if(vsn.Major == Major)
            {
                if (vsn.Minor < Minor)
                {
                    return -1;
                }
                else if (vsn.Minor == Minor)
                {
                    return 0;
                }
            }

            return 1;
        }
        
    }
}
