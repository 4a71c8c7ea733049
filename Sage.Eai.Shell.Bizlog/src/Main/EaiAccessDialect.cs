/*
 * Provides one lazily created Access dialect for a local database file in the common application
 * folder. The first read of Instance runs the constructor, which picks the file name from the
 * configured data access layer and then copies an empty template database into place if that file
 * is missing. Url then points an OleDb connection at that file.
 */
using System.Data.Odbc;
using System.Data.OleDb;
using System.IO;
using Sage.Common.Tools.Configuration;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Sql;

namespace Eai.Shell.Bizlog.Main
{
	/// <summary>
	/// Access dialect for the local Shell database
	/// </summary>
	public sealed class EaiAccessDialect : SbfAccessDialect
	{
		private static EaiAccessDialect _instance;
		private string _destMdb;
		/// <summary>
		/// The constructor overwrites this, so a name set through SetProductFileName before the
		/// first Instance read does not last.
		/// </summary>
		private static string _productFileName = "Shell";
	
		//------------------------------------------------------------------------------
		private EaiAccessDialect () :
            base ("EaiAccessDialect", false)
		{	
		    // GetEnumValue is given Step as its default; Step selects "Sagedirect" and any other
		    // layer selects "Sagedirect1".
		    UbiBaseObject.LayerEnum layerEnum = SctConfiguration.GetEnumValue("Application.DataAccessLayer", UbiBaseObject.LayerEnum.Step);
		    if (layerEnum == UbiBaseObject.LayerEnum.Step)
		    {
                _productFileName = "Sagedirect";
		    }
		    else
		    {
                _productFileName = "Sagedirect1";
		    }
			// Access JetBD
			InitAccessDatabase ();
		}

        //------------------------------------------------------------------------------
		public static EaiAccessDialect Instance
		{
			get
			{
				if (_instance==null)
					{
						_instance= new EaiAccessDialect ();
					}
				return _instance;
			}
		}

        //------------------------------------------------------------------------------
		public void InitAccessDatabase()
		{
			string srcMdb = UbiApplicationData.InstallationFolder + "\\Templates\\Empty.mdb";
		    // Example: the file name "Sagedirect" gives CommonFolder\Sagedirect.mdb.
		    _destMdb = UbiApplicationData.CommonFolder + @"\" + _productFileName + ".mdb";

            // An existing file is kept as it is; only a missing one is created from the template,
            // after the common folder is created.
            if (!System.IO.File.Exists(_destMdb))
            {
                Directory.CreateDirectory(UbiApplicationData.CommonFolder);
                System.IO.File.Copy(srcMdb, _destMdb);
                // Sets the copy to Normal, which clears attributes such as read-only carried over
                // from the template.
                System.IO.File.SetAttributes(_destMdb, System.IO.FileAttributes.Normal);
            }
		}

        //------------------------------------------------------------------------------
        public override string Url
        {
            // Built from _destMdb, so it uses the path from the last InitAccessDatabase call.
            get { return "OleDb:Data Source=" + _destMdb; }
        }

        //------------------------------------------------------------------------------
        public override string Login
        {
            get { return ""; }
        }

        //------------------------------------------------------------------------------
        public override string Password
        {
            get { return "<PASSWORD>"; }
        }

        //------------------------------------------------------------------------------
        public static void SetProductFileName(string productFileName)
        {
            // Only the name changes; Url uses a new path only after InitAccessDatabase runs again.
            _productFileName = productFileName;
        }

	
	} // End Of Class

} // End Of NameSpace
