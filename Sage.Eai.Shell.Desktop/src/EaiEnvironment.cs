using System;
using System.Reflection;

namespace Eai.Shell.Desktop
{
    public class ListItem
    {
        public ListItem(object key, string label)
        {
            Label = label;
            Key = key;
        }

        public string Label { get; }
        public object Key { get; }

        /// <summary>
        /// Returning the label means anything that turns the item into text shows the label rather
        /// than the key.
        /// </summary>
        public override string ToString()
        {
            return Label;
        }
    }

    /// <summary>
    ///     An Environment Singleton.
    /// </summary>
    public sealed class EaiEnvironment
    {
        /// <summary>
        /// The private constructor blocks instances, so callers use only the static members.
        /// </summary>
        EaiEnvironment()
        { }


        /// <summary>
        ///     Get the Copyright containt from the environment.
        /// </summary>
        public static string Copyright => _getCustomizedAttribute(typeof(AssemblyCopyrightAttribute));
        
        /// <summary>
        /// Matching uses the exact runtime type, so derived attribute types are skipped; if several
        /// match, the last one wins.
        /// </summary>
        static string _getCustomizedAttribute(Type type2Search)
        {
            object[] p_attrArray = Assembly.GetEntryAssembly().GetCustomAttributes(false);
            string singletonInstance = null;
            for(int i =0; i < p_attrArray.Length ;i++)
            {
                if(p_attrArray[i].GetType()== type2Search)
                {
                    if(type2Search == typeof(AssemblyCopyrightAttribute))
                    {
                        singletonInstance = (p_attrArray[i] as AssemblyCopyrightAttribute).Copyright;
                    }
                    else if (type2Search == typeof(AssemblyCompanyAttribute))
                    {
                        singletonInstance = (p_attrArray[i] as AssemblyCompanyAttribute).Company;
                    }
                     else if (type2Search == typeof(AssemblyProductAttribute))
                   {
                        singletonInstance = (p_attrArray[i] as AssemblyProductAttribute).Product;
                    }
                }
            }

            // Null when no attribute matched, or when the type is none of the three handled.
            return singletonInstance;
        }
        /// <summary>
        ///     Get the internal version.
        /// </summary>
        public static string InternalVersion 
            => Assembly.GetEntryAssembly().GetName().Version.ToString();


        /// <summary>
        ///     Get the marketing product version.
        /// </summary>
        public static string ProductVersion 
            => Assembly.GetEntryAssembly().GetName().Version.ToString();
    }
}
