/*
 * Creates one shared Access-database dialect that, when first built, makes sure a product-named
 * .mdb file exists in the common data folder by copying an empty template there, then points its
 * OleDb URL at that file. SetProductFileName only changes the file name for InitAccessDatabase
 * calls made after it.
 */
using System.IO;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Sql;

namespace Eai.Services.BankEbics.Bizlog.Main
{
	/// <summary>
    /// Abstraction for EBICS access and db files management
	/// </summary>
	public sealed class BkEAccessDialect:SbfAccessDialect
	{
		private BkEAccessDialect()
			:base("BkEAccessDialect",false)
		{
			InitAccessDatabase();
		}

		private static BkEAccessDialect _instance;

		public static BkEAccessDialect Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new BkEAccessDialect();
				}
				return _instance;
			}
		}

		private string _destMdb;
		public void InitAccessDatabase()
		{
			string srcMdb = UbiApplicationData.InstallationFolder + "\\" + "Templates\\Empty.mdb";
			_destMdb = UbiApplicationData.CommonFolder + "\\" + _productFileName + ".mdb";
			// An existing file is kept unchanged, so data survives restarts.
			if (! File.Exists(_destMdb))
			{
				Directory.CreateDirectory(UbiApplicationData.CommonFolder);
				File.Copy(srcMdb,_destMdb);
				// Clears attributes such as read-only that the copy may carry over from the
				// template.
				File.SetAttributes(_destMdb,FileAttributes.Normal);
			}			
		}

		private static string _productFileName = "Ebics";
		public static void SetProductFileName(string productFileName)
		{
			_productFileName = productFileName;
		}

		public override string Url
		{
			get
			{
				// With the default name this gives "OleDb:Data Source=<CommonFolder>\Ebics.mdb".
				string result = @"OleDb:Data Source=" + _destMdb;
				return result;
			}
		}

		public override string Login
		{
			get	{ return "";	}
		}

		public override string Password
		{
			get	{return "<access-database-password>";}
		}
	}
}
