/*
 * Builds UbiException objects that can carry the source location of an error. Each overload
 * gathers what it can: an XmlNode's line, column and base URI, a ValdazaFilePosition, or nothing.
 * It then passes that to the first overload, the only one that creates the exception.
 * ValdazaFilePosition captures such a location from a node once, so it can be reported later.
 */
using System.Xml;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Xml;
using Valdaza.Kernel.Tools.StringHelpers;

namespace Valdaza.Kernel.Tools.Error
{
    public static class ErrorHelper
    {
        /// <summary>
        /// Wraps t when one is given, otherwise creates a new exception from message alone.
        /// </summary>
        public static UbiException GetValdazaError(System.Exception t, string message, string source, string sourcestring, int lineNumber, int charNumber)
        {
            var x = (t == null) ? new UbiException(message) : new UbiException(t, message);

            // A location is attached only when source is not null. A missing node or position
            // therefore leaves the exception without one.
            if(source!=null) x.SetExtendedLocation(source, sourcestring, lineNumber, charNumber);

            return x;
        }

        public static UbiException GetValdazaError(System.Exception t, string message, XmlNode node)
        {
            int lineNumber = -1;
            int charNumber = -1;
            string source  = null;

            if(node != null)
            {
                lineNumber = UbiXml.GetLineNumber(node);
                charNumber = UbiXml.GetCharNumber(node);
                source     = node.BaseURI;
            }
            // No source text is kept for node-based errors, so an empty string is passed.
            return GetValdazaError(t, message, source, "", lineNumber, charNumber);
        }

        public static UbiException GetValdazaError(System.Exception t, string message)
        {
            int lineNumber = -1;
            int charNumber = -1;
            string source  = null;
            return GetValdazaError(t, message, source, "" , lineNumber, charNumber);
        }

        public static UbiException GetValdazaError(System.Exception t, string message, ValdazaFilePosition pos)
        {
            int lineNumber = -1;
            int charNumber = -1;
            string source = null;
            string sourcestring = null;

            if (pos != null)
            {
                lineNumber = pos.LineNumber;
                charNumber = pos.CharNumber;
                source = pos.Source;
                sourcestring = pos.Sourcestring;
            }

            return GetValdazaError(t, message, source, sourcestring, lineNumber, charNumber);
        }
    }

    public class ValdazaFilePosition
    {
        /// <summary>
        /// Line and column start at -1 and are filled here. The source text is kept only when
        /// KeepSourcestring is on; otherwise it is an empty string.
        /// </summary>
        public void InitFromNode(XmlNode node)
        {
            LineNumber = UbiXml.GetLineNumber(node);
            CharNumber = UbiXml.GetCharNumber(node);
            Source     = StringHelpers.StringUnifier.MakeString(node.BaseURI);
            
            if (Config.ValdazaEnvironment.KeepSourcestring)
            {
                Sourcestring = node.OuterXml;
                if (Sourcestring != null)
                {
                    // Cuts the element's XML at the end of its opening tag, or earlier at the
                    // first '{'. For <a x='{b}'>text</a>, ">" is at 10 and "{" is at 6, so idx1
                    // becomes 6 and only "<a x='" is kept.
                    int idx1 = Sourcestring.IndexOf(">") + 1;
                    int idx2 = Sourcestring.IndexOf("{");
                    if (idx2 < idx1 && idx2 != -1)
                    {
                        idx1 = idx2;
                    }
                    if (idx1 >= 0)
                    {
                        Sourcestring = UbiString.SubString(Sourcestring, 0, idx1);
                    }
                    Sourcestring = StringHelpers.StringUnifier.MakeString(Sourcestring);
                }
            }
            else
            {
                Sourcestring = "";
            }
        }

        #region "properties"

        public string Source { get; private set; }
        public string Sourcestring { get; private set; }
        public int LineNumber {get; private set;} = -1;
        public int CharNumber {get; private set;} = -1;

        #endregion
    }
}
