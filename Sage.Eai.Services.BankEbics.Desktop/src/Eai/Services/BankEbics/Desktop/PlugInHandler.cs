/*
 * Records which viewer plug-in handles which type string: each item names a class, a DLL and the
 * type strings it serves. Deserialise reads the configuration from an XML file with XmlSerializer.
 * GetPlugInByTypeService then maps a type string to the first item that lists it. TestViewPlugin
 * builds a two-item sample in its constructor and serialises it to a fixed file, which shows the
 * XML layout Deserialise reads back.
 */
using System;
using System.Xml.Serialization;

using Ubiquis.Kernel.Core;
using Ubiquis.Desktop.Forms;

using System.Collections.Generic;

using System.Windows.Forms;
using System.IO;
using System.Xml;


namespace Eai.Services.BankEbics.Desktop
{
    [Serializable()]
    public class PlugInViewItem
    {
        private string _nomClass;
        private string _nomDll;
        /// <summary>
        /// One item may list several strings, and the same string may appear in more than one item.
        /// </summary>
        private List<string> _typeEbicsNormalise;



        /// <summary>
        /// Creating the list here means a new item, or one read from XML without that element, has
        /// an empty list rather than null.
        /// </summary>
        public PlugInViewItem()
        {
            _typeEbicsNormalise = new List<string>();
        }

        public string NomClass
        {
            get { return _nomClass; }
            set { _nomClass = value; }
        }
        public string NomDll
        {
            get { return _nomDll; }
            set { _nomDll = value; }
        }
        public List<string> TypeEbicsNormalise
        {
            get { return _typeEbicsNormalise; }
            set { _typeEbicsNormalise = value; }
        }
    }

    [Serializable()]
    public class PlugInViewConfiguration
    {
        private List<PlugInViewItem> _listViewer;

        public PlugInViewConfiguration()
        {
            _listViewer = new List<PlugInViewItem>();
        }



        public List<PlugInViewItem> ListViewer
        {
            get { return _listViewer; }
            set { _listViewer = value; }
        }

   
        /// <summary>
        /// Checks items in list order and each item's strings in order, returning the first item
        /// holding a string equal to name (case-sensitive, ordinal). With the sample data, "TYPE 4"
        /// returns the item "TEST" because it comes first. Returns null when nothing matches,
        /// including when name is null.
        /// </summary>
        public PlugInViewItem GetPlugInByTypeService(string name)
        {
            foreach(PlugInViewItem p in _listViewer)
            {
                foreach (string t in p.TypeEbicsNormalise)
                {
                    if (t.Equals( name))
                    {
                        return p;
                    }
                }

            }
            return null;
            
        }

        /// <summary>
        /// Any failure, such as a missing file or malformed XML, is logged through UbiLog and
        /// yields null, so callers must check the result.
        /// </summary>
        public static PlugInViewConfiguration Deserialise(string name)
        {
            PlugInViewConfiguration result = null;
            try
            {
                using (FileStream fs = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (XmlTextReader reader = new XmlTextReader(fs))
                    {
                        // With no resolver, external entities or DTDs referenced by the file are
                        // not fetched.
                        reader.XmlResolver = null;
                        XmlSerializer ser = new XmlSerializer(typeof(PlugInViewConfiguration), "");
                        result = (PlugInViewConfiguration)ser.Deserialize(reader);
                        reader.Close();
                    }
                    fs.Close();
                }

            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }
            return result;
        }
    }
    public class TestViewPlugin
    {
        public TestViewPlugin()
        {
            PlugInViewConfiguration conf = new PlugInViewConfiguration();
            conf.ListViewer = new List<PlugInViewItem>();
            {
                PlugInViewItem p = new PlugInViewItem();
                {
                    p.NomClass = "TEST" ;
                    p.NomDll = "dell";
                    p.TypeEbicsNormalise = new List< string >();
                    p.TypeEbicsNormalise.Add("TYPE 1");
                    p.TypeEbicsNormalise.Add("TYPE 2");
                    p.TypeEbicsNormalise.Add("TYPE 3");
                    p.TypeEbicsNormalise.Add("TYPE 4");
                }
                conf.ListViewer.Add(p);

                // This item keeps the empty list its constructor created, so it can Add straight
                // away.
                p = new PlugInViewItem();
                {
                    p.NomClass = "2TEST";
                    p.NomDll = "d2ll";
                    p.TypeEbicsNormalise.Add("TYPE 4");
                    p.TypeEbicsNormalise.Add("TYPE 5");
                    p.TypeEbicsNormalise.Add("TYPE 6");
                    p.TypeEbicsNormalise.Add("TYPE 7");
                }
                conf.ListViewer.Add(p);
            }
            // Write errors are caught and ignored, so the constructor does not throw from the file
            // write.
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(PlugInViewConfiguration));
                using (StreamWriter p = new StreamWriter(@"\bidon\bonjour.xml"))
                {
                    s.Serialize(p, conf);
                }
            }
            catch
            {}
        }
    }
}
