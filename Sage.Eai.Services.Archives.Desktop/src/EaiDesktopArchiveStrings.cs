namespace Eai.Services.Archives.Desktop {
    using System;


    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class EaiDesktopArchiveStringsBase {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal EaiDesktopArchiveStringsBase() {
        }

        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eai.Services.Archives.Desktop.EaiDesktopArchiveStringsBase", typeof(EaiDesktopArchiveStringsBase).Assembly);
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

        public static string ArchiveAlimentationErrorIMAPI { get { return Get("ArchiveAlimentationErrorIMAPI"); } }
        public static string ArchiveAlimentationGraveurErreur { get { return Get("ArchiveAlimentationGraveurErreur"); } }
        public static string ArchiveAlimentationGraveurPret { get { return Get("ArchiveAlimentationGraveurPret"); } }
        public static string ArchiveAlimentationGraveurVide { get { return Get("ArchiveAlimentationGraveurVide"); } }
        public static string ArchiveDeleteRequest { get { return Get("ArchiveDeleteRequest"); } }
        public static string ArchiveErreurDisque { get { return Get("ArchiveErreurDisque"); } }
        public static string ArchiveFichierAbsent { get { return Get("ArchiveFichierAbsent"); } }
        public static string ArchiveLoginPasswordMissing { get { return Get("ArchiveLoginPasswordMissing"); } }
        public static string ArchiveMega { get { return Get("ArchiveMega"); } }
        public static string ArchiveOctets { get { return Get("ArchiveOctets"); } }
        public static string ArchiveVitesse12 { get { return Get("ArchiveVitesse12"); } }
        public static string ArchiveVitesse16 { get { return Get("ArchiveVitesse16"); } }
        public static string ArchiveVitesse24 { get { return Get("ArchiveVitesse24"); } }
        public static string ArchiveVitesse32 { get { return Get("ArchiveVitesse32"); } }
        public static string ArchiveVitesse44 { get { return Get("ArchiveVitesse44"); } }
        public static string ArchiveVitesse48 { get { return Get("ArchiveVitesse48"); } }
        public static string ErrorMAJArchiveTable { get { return Get("ErrorMAJArchiveTable"); } }
        public static string IconArchiveLabel { get { return Get("IconArchiveLabel"); } }
        public static string OkMAJArchiveTable { get { return Get("OkMAJArchiveTable"); } }
        /// <summary>Followed by " - " and the selected tree node.</summary>
        public static string archiveTitreLabel { get { return Get("archiveTitreLabel"); } }
    }

    /// <summary>
    /// String space of the archives desktop: the base strings, and the messages built from them.
    /// </summary>
    public sealed class EaiDesktopArchiveStrings : EaiDesktopArchiveStringsBase {
        public EaiDesktopArchiveStrings() {
        }

        /// <summary>Asks to delete a folder of saved information ({0}) with its archives.</summary>
        public static string SaveInfoDelete(string folder) {
            return string.Format(Culture, Get("SaveInfoDelete"), folder);
        }

        /// <summary>Tells how many archives ({0}) were deleted.</summary>
        public static string SupprimeArchiveX(int count) {
            return string.Format(Culture, Get("SupprimeArchiveX"), count);
        }

        /// <summary>Asks to delete a notification address ({0}).</summary>
        public static string ArchiveDeleteEMail(string email) {
            return string.Format(Culture, Get("ArchiveDeleteEMail"), email);
        }
    }
}
