/*
 * Marks Base64 text with a leading '$' so Decode64 can tell encoded from plain values. Unmarked
 * strings are returned unchanged, and decode failures are rethrown as UbiException.
 */
using System;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Cryptography;

namespace Valdaza.Kernel.Tools.StringHelpers
{
    public static class ValdazaStringHelper
    {
        public static string Encode64(string s) => "$" + UbiBase64.EncodeString(s, false);

        public static string Decode64(string s)
        {
            try
            {
                return s.StartsWith("$") ? UbiBase64.DecodeString(s.Substring(1)) : s;
            }
            catch (Exception t)
            {
                throw new UbiException(t, "can't decode Base64 string : " + s);
            }
        }
    }
}
