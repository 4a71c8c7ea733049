// Stand-in for the report renderer (Microsoft.Reporting.WinForms): the local report with its definition, data sources
// and parameters, as the banking service's report code fills them. Rendering is not written yet: Render throws.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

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
        private string _definition;

        public ReportDataSourceCollection DataSources { get { return _dataSources; } }
        public string DisplayName { get; set; }
        public bool EnableExternalImages { get; set; }

        public void LoadReportDefinition(Stream definition)
        {
            using (StreamReader reader = new StreamReader(definition))
                _definition = reader.ReadToEnd();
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
            throw new NotSupportedException("Rendering " + format + " is not available.");
        }

        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            throw new NotSupportedException("Rendering " + format + " is not available.");
        }
    }
}
