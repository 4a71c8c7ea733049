/*
 * Turns escaped text into plain text, and encodes and decodes URL parameters. Encode scans the
 * source once, trying the longest escape patterns first, and copies a character unchanged only
 * when no pattern matched. The URL pair escapes a fixed set of characters as '~' plus hex. '~' is
 * one of them, so decoding can treat every '~' as an escape.
 */
using System.Text;
using Ubiquis.Kernel.Core;

namespace Valdaza.Kernel.Tools.StringHelpers {
    public class StringEncoder {
        
        public static string Encode(string source)
        {
            if (source == null) return null;

            var sb = new StringBuilder(source.Length+source.Length/100);

            int MaxIdx = source.Length;
            int firstFromIdx = 0;

            // Each pass applies at most one rule. After a match, c is set to '\0', so the shorter
            // checks that follow cannot match again at the new position.
            for (int FromIdx = 0; FromIdx < MaxIdx;)
            {
                char c = source[FromIdx];
                
                // Checks four characters first. This turns the literal text "\r\n" into one
                // newline; the two-character rules alone would give two.
                if (FromIdx <= MaxIdx - 4)
                {
                    char char2 = source[FromIdx + 1];
                    char char3 = source[FromIdx + 2];
                    char char4 = source[FromIdx + 3];

                    if(c == '\\' && char2 == 'r' && char3 == '\\' && char4 == 'n')
                    {
                        sb.Append("\n");
                        FromIdx = FromIdx + 4;
                        c = '\0';
                    }
                    else if(c == '<' && char2 == 'b' && char3 == 'r' && char4 == '>')
                    {
                        sb.Append("\n");
                        FromIdx = FromIdx + 4;
                        c = '\0';
                    }
                }

                if (FromIdx < MaxIdx - 2)
                {
                    char char2 = source[FromIdx + 1];
                    char char3 = source[FromIdx + 2];

                    if (c == '\\' && char2 == '\\' && char3 == '\'')
                    {
                        sb.Append("'");
                        FromIdx = FromIdx + 3;
                        c = '\0';
                    }
                }

                if (FromIdx < MaxIdx - 1)
                {
                    char char2 = source[FromIdx + 1];

                    if (c == '\\')
                    {
                        if (char2 == 'r')
                        {
                            sb.Append("\n");
                            FromIdx = FromIdx + 2;
                            c = '\0';
                        }
                        else if (char2 == 'n')
                        {
                            sb.Append("\n");
                            FromIdx = FromIdx + 2;
                            c = '\0';
                        }
                        else if(char2 == 't')
                        {
                            sb.Append("    ");
                            FromIdx = FromIdx + 2;
                            c = '\0';
                        }
                        else if (char2 == '\\')
                        {
                            sb.Append("\\");
                            FromIdx = FromIdx + 2;
                            c = '\0';
                        }
                        else if (char2 == '\'')
                        {
                            sb.Append("'");
                            FromIdx = FromIdx + 2;
                            c = '\0';
                        }
                    }
                    else if(c == '\r' && char2 == '\n')
                    {
                        sb.Append("\n");
                        FromIdx = FromIdx + 2;
                        c = '\0';
                    }
                }

                // Real CR, LF or tab characters become "\n" or four spaces.
                if (FromIdx < MaxIdx)
                {
                    if(c == '\r')
                    {
                        sb.Append("\n");
                        FromIdx = FromIdx + 1;
                        c = '\0';
                    }
                    else if(c == '\n')
                    {
                        sb.Append("\n");
                        FromIdx = FromIdx + 1;
                        c = '\0';
                    }
                    else if (c == '\t')
                    {
                        sb.Append("    ");
                        FromIdx = FromIdx + 1;
                        c = '\0';
                    }
                    else if(c == '\'')
                    {
                        sb.Append("'");
                        FromIdx = FromIdx + 1;
                        c = '\0';
                    }
                }

                // Nothing matched at this position, so the character is copied unchanged.
                if (FromIdx == firstFromIdx) // Si l'index n'a pas bouge, c'est un charactere courant
                {
                    sb.Append(c);
                    FromIdx = FromIdx + 1;
                    c = '\0';
                }

                firstFromIdx = FromIdx;
            }

            return sb.ToString();
        }

        public static string EncodeName(string name)
        {
            return UbiString.Mangle(name);
        }

        /// <summary>
        /// Each of these is ASCII between code 0x26 and 0x7E, so its hex code always has two
        /// digits, which is what DecodeUrlParam reads.
        /// </summary>
        private static readonly string _toEncodeS = "~/|&<>.()+";
        private static readonly char[] _toEncode = _toEncodeS.ToCharArray();

        /// <summary>
        /// Returns s unchanged when it has none of the listed characters. Otherwise, "a.b" becomes
        /// "a~" followed by the hex of 46 (2E) and "b".
        /// </summary>
        public static string EncodeUrlParam(string s)
        {
            if (s.IndexOfAny(_toEncode) < 0) return s;

            var sb = new StringBuilder(s.Length + 10);

            foreach (var c in s)
            {
                if (_toEncodeS.IndexOf(c) >= 0)
                {
                    sb.Append('~');
                    sb.Append(UbiInteger.ToHexString((int)c));
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Each '~' must be followed by two hex digits. A '~' near the end with fewer digits after
        /// it makes Substring throw.
        /// </summary>
        public static string DecodeUrlParam(string s)
        {
            if (s.IndexOf('~') < 0) return s;

            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                var c = s[i];

                if (c == '~')
                {
                    c = (char)UbiInteger.ParseHex(s.Substring(i + 1, 2));
                    i += 2;
                }

                sb.Append(c);
            }

            return sb.ToString();
        }
    }
}
