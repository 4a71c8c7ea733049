// Stand-in for the report renderer (Microsoft.Reporting.WinForms): the local report with its definition, data sources
// and parameters, as the banking service's report code fills them. It lays out no report definition: Render("PDF")
// writes the report's name as title, its parameters, then each data source (its rows and their fields) to a PDF
// through iTextSharp; it renders no other format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>Opens the stream a rendered page is written to.</summary>
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    /// <summary>A named list of objects that the report reads its rows from.</summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    /// <summary>A named value handed to the report.</summary>
    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; set; }
        public List<string> Values { get; private set; }
    }

    /// <summary>A message of the renderer about the report it rendered.</summary>
    public class Warning
    {
        public string Message { get; set; }
    }

    /// <summary>A report defined by a report definition, rendered from its data sources and parameters.</summary>
    public class LocalReport
    {
        private readonly ReportDataSourceCollection _dataSources = new ReportDataSourceCollection();
        private readonly List<ReportParameter> _parameters = new List<ReportParameter>();
        private string _name;

        public ReportDataSourceCollection DataSources { get { return _dataSources; } }
        public string DisplayName { get; set; }
        public bool EnableExternalImages { get; set; }

        public void LoadReportDefinition(Stream definition)
        {
            FileStream file = definition as FileStream;
            if (file != null)
                _name = Path.GetFileNameWithoutExtension(file.Name);
        }

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
            {
                _parameters.RemoveAll(o => o.Name == p.Name);
                _parameters.Add(p);
            }
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (format != "PDF")
                throw new NotSupportedException("Rendering " + format + " is not available.");
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            using (MemoryStream output = new MemoryStream())
            {
                _writePdf(output, deviceInfo);
                return output.ToArray();
            }
        }

        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            throw new NotSupportedException("Rendering " + format + " is not available.");
        }

        /// <summary>The page of the device information (PageWidth, PageHeight in cm), A4 otherwise.</summary>
        static Rectangle _page(string deviceInfo)
        {
            Rectangle page = PageSize.A4;
            if (string.IsNullOrEmpty(deviceInfo))
                return page;
            XmlDocument info = new XmlDocument();
            info.LoadXml(deviceInfo);
            XmlNode width = info.SelectSingleNode("//PageWidth"), height = info.SelectSingleNode("//PageHeight");
            return width != null && height != null && float.Parse(width.InnerText.Replace("cm", ""), System.Globalization.CultureInfo.InvariantCulture)
                   > float.Parse(height.InnerText.Replace("cm", ""), System.Globalization.CultureInfo.InvariantCulture) ? page.Rotate() : page;
        }

        void _writePdf(Stream output, string deviceInfo)
        {
            Document document = new Document(_page(deviceInfo), 30, 30, 30, 30);
            PdfWriter.GetInstance(document, output);
            document.Open();
            Font title = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 14), bold = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 8),
                 text = FontFactory.GetFont(FontFactory.HELVETICA, 8);
            document.Add(new Paragraph(_name ?? DisplayName ?? "", title) { SpacingAfter = 10 });
            if (_parameters.Count > 0)
                document.Add(_table(_parameters.Select(p => new[] { p.Name, string.Join(", ", p.Values) }).ToList(), null, bold, text));
            foreach (ReportDataSource source in _dataSources)
            {
                document.Add(new Paragraph(source.Name, bold) { SpacingBefore = 10, SpacingAfter = 4 });
                List<object> rows = _rows(source.Value);
                if (rows.Count == 0)
                    continue;
                List<PropertyInfo> fields = _fields(rows[0].GetType());
                if (fields.Count == 0)
                    document.Add(_table(rows.Select(r => new[] { Convert.ToString(r) }).ToList(), null, bold, text));
                else if (fields.Count <= 6)
                    document.Add(_table(rows.Select(r => fields.Select(f => Convert.ToString(f.GetValue(r, null))).ToArray()).ToList(), fields.Select(f => f.Name).ToArray(), bold, text));
                else
                    foreach (object row in rows)
                        document.Add(_table(fields.Select(f => new[] { f.Name, Convert.ToString(f.GetValue(row, null)) }).ToList(), null, bold, text));
            }
            document.Close();
        }

        /// <summary>The rows of a data source: the items of a list, or the value itself.</summary>
        static List<object> _rows(object value)
        {
            IEnumerable items = value as IEnumerable;
            return items == null || value is string ? new List<object> { value } : items.Cast<object>().Where(o => o != null).ToList();
        }

        /// <summary>The fields of a row: its public properties of plain values (texts, numbers, dates, flags).</summary>
        static List<PropertyInfo> _fields(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                       .Where(p => p.GetIndexParameters().Length == 0 && (p.PropertyType.IsPrimitive || p.PropertyType.IsEnum || p.PropertyType == typeof(string)
                                                                          || p.PropertyType == typeof(DateTime) || p.PropertyType == typeof(decimal))).ToList();
        }

        static PdfPTable _table(List<string[]> rows, string[] header, Font bold, Font text)
        {
            int columns = header != null ? header.Length : rows[0].Length;
            PdfPTable table = new PdfPTable(columns) { WidthPercentage = 100, HeaderRows = header != null ? 1 : 0, SpacingAfter = 4 };
            if (header != null)
                foreach (string name in header)
                    table.AddCell(new Phrase(name, bold));
            foreach (string[] row in rows)
                for (int i = 0; i < columns; i++)
                    table.AddCell(new Phrase(row[i] ?? "", i == 0 && header == null && columns == 2 ? bold : text));
            return table;
        }
    }
}
