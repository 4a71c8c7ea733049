namespace Eai.Services.BankEbics.Model.Bank {
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class BkEBankBaseStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal BkEBankBaseStrings() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eai.Services.BankEbics.Model.Bank.BkEBankBaseStrings", typeof(BkEBankBaseStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        private static string Get(string name) {
            return ResourceManager.GetString(name, resourceCulture);
        }
        
        public static string BkEBankStateUnknow { get { return Get("BkEBankStateUnknow"); } }
        public static string BkEBankStateIniRequest { get { return Get("BkEBankStateIniRequest"); } }
        public static string BkEBankStateIniResponse { get { return Get("BkEBankStateIniResponse"); } }
        public static string BkEBankStateIniError { get { return Get("BkEBankStateIniError"); } }
        public static string BkEBankStateHiaRequest { get { return Get("BkEBankStateHiaRequest"); } }
        public static string BkEBankStateHiaResponse { get { return Get("BkEBankStateHiaResponse"); } }
        public static string BkEBankStateHiaError { get { return Get("BkEBankStateHiaError"); } }
        public static string BkEBankStateHpbRequest { get { return Get("BkEBankStateHpbRequest"); } }
        public static string BkEBankStateHpbResponse { get { return Get("BkEBankStateHpbResponse"); } }
        public static string BkEBankStateHpbError { get { return Get("BkEBankStateHpbError"); } }
    }
}
