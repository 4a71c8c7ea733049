/*
 * Passes non-null strings to UbiString.Make and returns null unchanged.
 */
using Ubiquis.Kernel.Core;

namespace Valdaza.Kernel.Tools.StringHelpers {
    public class StringUnifier {

        public static string MakeString(string val)
        {
            if (val == null) return null;
            return UbiString.Make(val);
        }

    }
}
