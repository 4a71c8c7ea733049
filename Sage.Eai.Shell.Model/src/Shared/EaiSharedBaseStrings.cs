namespace Eai.Shell.Model.Shared {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class EaiSharedBaseStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal EaiSharedBaseStrings() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eai.Shell.Model.Shared.EaiSharedBaseStrings", typeof(EaiSharedBaseStrings).Assembly);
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
        
        public static string AedText { get { return Get("AedText"); } }
        public static string ConfigurationFileIncorrect { get { return Get("ConfigurationFileIncorrect"); } }
        public static string DadsText { get { return Get("DadsText"); } }
        public static string Dadsu_AssurText { get { return Get("Dadsu_AssurText"); } }
        public static string DsnText { get { return Get("DsnText"); } }
        public static string DucsText { get { return Get("DucsText"); } }
        public static string DueText { get { return Get("DueText"); } }
        public static string EaiEventLogSeverityEnumArchiveError { get { return Get("EaiEventLogSeverityEnumArchiveError"); } }
        public static string EaiEventLogSeverityEnumArchiveInformation { get { return Get("EaiEventLogSeverityEnumArchiveInformation"); } }
        public static string EaiEventLogSeverityEnumArchiveWarning { get { return Get("EaiEventLogSeverityEnumArchiveWarning"); } }
        public static string EaiEventLogSeverityEnumError { get { return Get("EaiEventLogSeverityEnumError"); } }
        public static string EaiEventLogSeverityEnumInformation { get { return Get("EaiEventLogSeverityEnumInformation"); } }
        public static string EaiEventLogSeverityEnumWarning { get { return Get("EaiEventLogSeverityEnumWarning"); } }
        public static string EdiRequeteText { get { return Get("EdiRequeteText"); } }
        public static string IjssInscriptionText { get { return Get("IjssInscriptionText"); } }
        public static string IjssText { get { return Get("IjssText"); } }
        public static string LoginMissing { get { return Get("LoginMissing"); } }
        public static string PaiementText { get { return Get("PaiementText"); } }
        public static string PasswordMissing { get { return Get("PasswordMissing"); } }
        public static string RibText { get { return Get("RibText"); } }
        public static string TdfcText { get { return Get("TdfcText"); } }
        public static string TestConnectionResponseMissing { get { return Get("TestConnectionResponseMissing"); } }
        public static string TrackingInfoMissing { get { return Get("TrackingInfoMissing"); } }
        public static string TvaText { get { return Get("TvaText"); } }
        public static string XmlDataMissing { get { return Get("XmlDataMissing"); } }
        public static string XslTransformationFailure { get { return Get("XslTransformationFailure"); } }
        public static string ZipDocument { get { return Get("ZipDocument"); } }
    }

    /// <summary>
    /// String space of the shared objects: the base strings, and the messages built from them.
    /// </summary>
    public sealed class EaiSharedStrings : EaiSharedBaseStrings {
        public EaiSharedStrings() {
        }

        public static string InvalidAuthorizationUrlMessage(string adresse, string portalName) {
            return string.Format(Culture, Get("InvalidAuthorizationUrlMessage"), adresse, portalName);
        }

        public static string InvalidEdiUrlMessage(string adresse) {
            return string.Format(Culture, Get("InvalidEdiUrlMessage"), adresse);
        }

        public static string TransformationDocumentMissing(string companyName) {
            return string.Format(Culture, Get("TransformationDocumentMissing"), companyName);
        }

        public static string UnexpectedOpcoCodeMessage(object opCoCode) {
            return string.Format(Culture, Get("UnexpectedOpcoCodeMessage"), opCoCode);
        }
    }
}
