/*
 * Lazily creates one Access database dialect whose connection points at a per-product .mdb file in
 * the common data folder. The constructor copies an empty template there if the file is missing.
 * SetProductFileName must be called before Instance is first read, because the path is fixed at
 * construction.
 */
using System.IO;

using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Sql;

namespace Eai.Services.Declarations.Bizlog.Main
{
	public sealed class EdiAccessDialect : SbfAccessDialect
	{
		#region Constantes
		private static string _productFileName = "Declaration";
		#endregion

		#region Constructeurs et instanciation
		private static EdiAccessDialect _instance = null;
		private string _destMdb = null;

		private EdiAccessDialect() : base("EdiAccessDialect", false)
		{
			InitAccessDatabase();
		}

		/// <summary>
		/// Accès a l'instance du dialecte de la base Access.
		/// </summary>
		public static EdiAccessDialect Instance
		{
			get
			{
				if (_instance == null) _instance = new EdiAccessDialect();
				return _instance;
			}
		}
		#endregion

		public void InitAccessDatabase()
		{
			string sourceMdb = UbiApplicationData.InstallationFolder + @"\Templates\Empty.mdb";
			_destMdb = UbiApplicationData.CommonFolder + @"\" + _productFileName + ".mdb";
			// Copies only when the file is absent, so existing data survives later runs.
			if (!File.Exists(_destMdb))
			{
				Directory.CreateDirectory(UbiApplicationData.CommonFolder);
				File.Copy(sourceMdb, _destMdb);
				// Resets attributes inherited from the template file.
				File.SetAttributes(_destMdb, FileAttributes.Normal);
			}
		}

		public override string Url
		{
			get
			{
                // Uses the path set by InitAccessDatabase.
                return "OleDb:Data Source=" + _destMdb;
			}
		}

		public override string Login
		{
			get { return ""; }
		}

		public override string Password
		{
			get { return "<database-password>"; }
		}

		static public void SetProductFileName(string productFileName)
		{
			_productFileName = productFileName;
		}
	}
}
