/*
 * Reads the kernel's switches and settings from SctConfiguration into static fields, giving each
 * key a fallback value. Many fallbacks follow UbiCore.IsDebug, so the same configuration behaves
 * differently when that flag changes. The initializers run once, in textual order, when the class
 * is first used. Most fields are readonly and keep their first value for the life of the process.
 * NbItemsByPage and WebServerPort are plain statics and can be reassigned at run time.
 */
using Sage.Common.Tools.Configuration;
using Ubiquis.Kernel.Core;

namespace Valdaza.Kernel.Tools.Config {
    /// <summary>
    /// Every member is static, so instances carry no state of their own.
    /// </summary>
    public class ValdazaEnvironment : UbiScriptable {

        public static readonly bool   IndentEnabled       = SctConfiguration.GetBooleanValue("Valdaza.Indent", false);
        public static readonly bool   FullIndentMode      = SctConfiguration.GetBooleanValue("Valdaza.FullIndent", false);
        /// <summary>
        /// Precompilation falls back to the debug flag, while delayed loading below falls back to
        /// its opposite.
        /// </summary>
        public static readonly bool   PrecompileEnabled   = SctConfiguration.GetBooleanValue("Valdaza.Precompile", UbiCore.IsDebug);
        public static readonly bool   DelayedLoadEnabled  = SctConfiguration.GetBooleanValue("Valdaza.DelayedLoad", !UbiCore.IsDebug);
        /// <summary>
        /// Falls back to "index" when the key gives no value.
        /// </summary>
        public static readonly string DefautPageName      = SctConfiguration.GetStringValue("Valdaza.DefaultPageName", "index");
        public static readonly string DefaultThemeName    = SctConfiguration.GetStringValue("Valdaza.DefaultThemeName", "Lima");
        public static readonly string DefaultThemeColor   = SctConfiguration.GetStringValue("Valdaza.DefaultThemeColor", "Blue");
        public static readonly bool   CountersEnabled     = SctConfiguration.GetBooleanValue("Valdaza.CountersEnabled", true);
        /// <summary>
        /// Several verification switches, this one included, fall back to UbiCore.IsDebug and so
        /// are on only when that flag is set.
        /// </summary>
        public static readonly bool   VerifySynchronization=SctConfiguration.GetBooleanValue("Valdaza.VerifySynchronization", UbiCore.IsDebug);
        public static readonly bool   TimingMonitor       = SctConfiguration.GetBooleanValue("Valdaza.TimingMonitor", false);
        public static readonly bool   DisplayState        = SctConfiguration.GetBooleanValue("Valdaza.DisplayState", false);
        public static readonly bool   CheckResourceId     = SctConfiguration.GetBooleanValue("Valdaza.CheckResourceId", UbiCore.IsDebug);
        public static readonly bool   CheckElementId      = SctConfiguration.GetBooleanValue("Valdaza.CheckElementId", false);
        public static readonly bool   DebugXmlStack       = SctConfiguration.GetBooleanValue("Valdaza.DebugXmlStack", false);
        public static readonly bool   KeepFilePos         = SctConfiguration.GetBooleanValue("Valdaza.KeepFilePos", UbiCore.IsDebug);
        public static readonly bool   KeepSourcestring     = SctConfiguration.GetBooleanValue("Valdaza.KeepSourcestring", UbiCore.IsDebug);
        public static readonly bool   NavigatorOldMode    = SctConfiguration.GetBooleanValue("Valdaza.NavigatorOldMode", false);
        public static readonly bool   DebugerEnabled      = SctConfiguration.GetBooleanValue("Valdaza.DebugerEnabled", false);
        public static readonly bool   VerifyDictionaryEntry= SctConfiguration.GetBooleanValue("Valdaza.VerifyDictionaryEntry", UbiCore.IsDebug);
        public static readonly bool   VerifyAllDictEntry  = SctConfiguration.GetBooleanValue("Valdaza.VerifyAllDictEntry", UbiCore.IsDebug);
        public static readonly bool   TryBetaPublication  = SctConfiguration.GetBooleanValue("Valdaza.TryBetaPublication", false);
        public static readonly bool   DesMode             = SctConfiguration.GetBooleanValue("Valdaza.DesMode", false);
        /// <summary>
        /// Not readonly, unlike its neighbours, so code may change the page size after startup; it
        /// falls back to 20.
        /// </summary>
        public static           int    NbItemsByPage       = SctConfiguration.GetIntValue("Valdaza.Navigator.NbItemsByPage", 20);
        // Cache Extender
        public static readonly bool   ValdazaCacheExtender    = SctConfiguration.GetBooleanValue("Valdaza.CacheExtender", true);

        /// <summary>
        /// Falls back to the opposite of the debug flag, while FullMasterOverload falls back to the
        /// flag itself.
        /// </summary>
        public static readonly bool   IsMasterReadOnly    = SctConfiguration.GetBooleanValue("Valdaza.IsMasterReadOnly", !UbiCore.IsDebug);
        public static readonly bool   FullMasterOverload  = SctConfiguration.GetBooleanValue("Valdaza.FullMasterOverload", UbiCore.IsDebug);

        public static readonly bool   UseXpControl        = SctConfiguration.GetBooleanValue("Valdaza.UseXpControl", true);
        public static readonly bool   IsMdi               = SctConfiguration.GetBooleanValue("Valdaza.IsMdi", true);
        public static readonly bool   IsMaintenanceMode   = SctConfiguration.GetBooleanValue("Valdaza.MaintenanceMode", UbiCore.IsDebug);
        // Server port
        public static          int    WebServerPort        = SctConfiguration.GetIntValue("WebServer.Port", 8082);
        /// <summary>
        /// Falls back to the loopback host.
        /// </summary>
        public static readonly string WebServerUri         = SctConfiguration.GetStringValue("WebServer.Uri", "127.0.0.1");

        public static readonly bool AjaxSupport         = SctConfiguration.GetBooleanValue("Valdaza.AjaxSupport", true);
        // si true affiche dans l'inspecteur chrome les  stream
        public static readonly bool DebugHttpStream     = SctConfiguration.GetBooleanValue("Valdaza.DebugHttpStream", false);

        public static readonly bool DeviceErrorERROR_CLICK = SctConfiguration.GetBooleanValue("Valdaza.DeviceErrorERROR_CLICK", true);

        //[8568] : affiche l'erreur VALDAZA dans le navigateur
        public static readonly string TraceLogin =  SctConfiguration.GetStringValue("Valdaza.TraceLogin", "");
        //[12067] Pour avoir le nouveau mode d'url (mst=2.10)
        public static readonly bool NewUrlMode =  SctConfiguration.GetBooleanValue("Valdaza.NewUrlMode", true);
        //[15143] Permet de désactiver le filtre sur Sagex.Navigator
        public static readonly bool DisableApplicationFilter =  SctConfiguration.GetBooleanValue("Valdaza.DisableApplicationFilter", false);
        /// <summary>
        /// An integer switch that falls back to 0.
        /// </summary>
        public static readonly int CheckStateDebug = SctConfiguration.GetIntValue("Valdaza.CheckStateDebug", 0);

        /// <summary>
        /// These three levels are fixed in code and are not read from configuration.
        /// </summary>
        public static readonly int CheckStateLevelMin  = 1;
        public static readonly int CheckStateLevelMean = 2;
        public static readonly int CheckStateLevelFull = 255;

        /// <summary>
        /// Off unless configured.
        /// </summary>
        public static readonly bool MonitorPerformance = SctConfiguration.GetBooleanValue("Valdaza.MonitorPerformance", false);

    }
}
