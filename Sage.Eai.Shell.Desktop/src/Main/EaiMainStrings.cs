namespace Eai.Shell.Desktop.Main {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class EaiMainStringsBase {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal EaiMainStringsBase() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eai.Shell.Desktop.Main.EaiMainStringsBase", typeof(EaiMainStringsBase).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        protected static string Get(string name) {
            return ResourceManager.GetString(name, resourceCulture);
        }
        
        public static string AcrobatReaderNotInstalled { get { return Get("AcrobatReaderNotInstalled"); } }
        public static string AllowApplicationCloseMessage { get { return Get("AllowApplicationCloseMessage"); } }
        public static string CmdOpenOnlineTitle { get { return Get("CmdOpenOnlineTitle"); } }
        /// <summary>Followed by the group name and " ?".</summary>
        public static string DeleteGroupConfirmMessage { get { return Get("DeleteGroupConfirmMessage"); } }
        public static string DeleteGroupConfirmTitle { get { return Get("DeleteGroupConfirmTitle"); } }
        public static string DeleteGroupItemRefusedMessage { get { return Get("DeleteGroupItemRefusedMessage"); } }
        public static string DeleteGroupItemRefusedTitle { get { return Get("DeleteGroupItemRefusedTitle"); } }
        public static string EmailAlreadyExists { get { return Get("EmailAlreadyExists"); } }
        public static string EndWait { get { return Get("EndWait"); } }
        /// <summary>Followed by the application name and " ...".</summary>
        public static string HelpAboutProduct { get { return Get("HelpAboutProduct"); } }
        public static string HelpTitle { get { return Get("HelpTitle"); } }
        public static string InitGroupBarMessage { get { return Get("InitGroupBarMessage"); } }
        public static string InitGroupBarTitle { get { return Get("InitGroupBarTitle"); } }
        /// <summary>Followed by the customer code.</summary>
        public static string OpenOnlineURL { get { return Get("OpenOnlineURL"); } }
        /// <summary>Followed by the customer code.</summary>
        public static string OpenOnlineURLTest { get { return Get("OpenOnlineURLTest"); } }
        /// <summary>Followed by a space and the refused character.</summary>
        public static string RenameWithInvalidCharMessage { get { return Get("RenameWithInvalidCharMessage"); } }
        public static string RenameWithInvalidCharTitle { get { return Get("RenameWithInvalidCharTitle"); } }
    }

    /// <summary>
    /// String space of the main window: the base strings, and the messages built from them.
    /// </summary>
    public sealed class EaiMainStrings : EaiMainStringsBase {
        public EaiMainStrings() {
        }

        /// <summary>The help file is missing: {0} is the company name, {1} the product name.</summary>
        public static string HelpMissingError(string companyName, string productName) {
            return string.Format(Culture, Get("HelpMissingError"), companyName, productName);
        }
    }
}
