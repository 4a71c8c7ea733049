/*
 * Builds a multi-line text in memory with indentation. Indentation is not written when the level
 * changes. It is written once, just before the first Append on each new line, and NewLine or
 * AppendLn arm it again. Append can also pad a value with spaces to a fixed width for column
 * layouts.
 */
using System.Text;
using Ubiquis.Kernel.Core;

namespace Valdaza.Kernel.Tools.Log
{
    public sealed class LogHelper
    {
        public LogHelper(int indentSize)
        {
            _res = new StringBuilder();
            _indentSize = indentSize;
            _needIndent = true;
        }

        public void IncIndent()
        {
            _indent++;
        }

        public void DecIndent()
        {
            _indent--;
        }

        /// <summary>
        /// Writes _indentSize spaces per level, so level 2 with size 4 gives 8 spaces. It then does
        /// nothing more until the next line starts.
        /// </summary>
        public void Indent()
        {
            if (!_needIndent)
                return;

            for (int i = 0; i < _indent; i++)
            {
                _res.Append(UbiString.SubString(_vide, 0, _indentSize));
            }

            _needIndent = false;
        }

        /// <summary>
        /// Writes the text as-is, without indentation.
        /// </summary>
        public void AppendBuffer(string st)
        {
            _res.Append(st);
        }

        public void Append(string st)
        {
            Append(-1,st);
        }

        public void AppendLn(string st)
        {
            AppendLn(-1, st);
        }

        /// <summary>
        /// Pads st with spaces up to nbCharFormat: "ab" with 6 becomes "ab" plus four spaces.
        /// Longer text is not cut, and -1 turns padding off.
        /// </summary>
        public void Append(int nbCharFormat,string st)
        {
            if (st == null)
            {
                _res.Append(UbiString.SubString(_vide, 0, nbCharFormat));
                return;
            }

            Indent();

            _res.Append(st);

            if (nbCharFormat != -1 && nbCharFormat - st.Length > 0)
            {
                _res.Append(UbiString.SubString(_vide, 0, nbCharFormat - st.Length));
            }
        }

        public void AppendLn(int nbCharFormat,string st)
        {
            Append(nbCharFormat,st);
            NewLine();
            _needIndent = true;
        }

        public void NewLine()
        {
            _res.Append("\n");
            _needIndent = true;
        }

        public void NewTab()
        {
            _res.Append("\t");
        }

        public override string ToString()
        {
            return _res.ToString();
        }

        private readonly StringBuilder _res;
        private int _indent;
        private readonly int _indentSize;
        private static readonly string _vide= "                                                                                                                                                        ";
        private bool _needIndent = true;

    }
}
