using System;
using Eai.Services.Archives.Model.Archive;

namespace Eai.Services.Archives.Protocol
{
	/// <summary>
	/// An archive as the accounting program sends it: the company and period it covers, where its files come from and
	/// go to, and the files themselves (full paths).
	/// </summary>
	[Serializable]
	public class ArchivesInfo
	{
		public string Societe { get; set; }
		public string Siret { get; set; }
		public string SerialNumber { get; set; }
		public string Commentaire { get; set; }
		/// <summary>Name of the source (the folder level under the company on the medium).</summary>
		public string SourceData { get; set; }
		public string SourceArchive { get; set; }
		public string TargetArchive { get; set; }
		/// <summary>File name of the table of contents.</summary>
		public string TargetTOC { get; set; }
		public string PeriodBegin { get; set; }
		public string PeriodEnd { get; set; }
		public TypePeriode TypePeriode { get; set; }
		public string[] Files { get; set; }
	}
}
