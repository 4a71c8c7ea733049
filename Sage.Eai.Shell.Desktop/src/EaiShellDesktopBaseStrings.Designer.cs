namespace Eai.Shell.Desktop {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class EaiShellDesktopBaseStrings {
        
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EaiShellDesktopBaseStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    lock (InternalSyncObject) {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eai.Shell.Desktop.EaiShellDesktopBaseStrings", typeof(EaiShellDesktopBaseStrings).Assembly);
                            System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
                        }
                    }
                }
                return _resourceManager;
            }
        }

        public static object InternalSyncObject
        {
            get
            {
                if (_internalSyncObject == null)
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        internal static string AdaptorAgentError {
            get {
                return ResourceManager.GetString("AdaptorAgentError", _resourceCulture);
            }
        }
        
        public static string AedText {
            get {
                return ResourceManager.GetString("AedText", _resourceCulture);
            }
        }
        
        internal static string AffacturageText {
            get {
                return ResourceManager.GetString("AffacturageText", _resourceCulture);
            }
        }
        
        internal static string ArchiveLogMessage {
            get {
                return ResourceManager.GetString("ArchiveLogMessage", _resourceCulture);
            }
        }
        
        internal static string ArchiveLogMessageError {
            get {
                return ResourceManager.GetString("ArchiveLogMessageError", _resourceCulture);
            }
        }
        
        public static string ArchiveText {
            get {
                return ResourceManager.GetString("ArchiveText", _resourceCulture);
            }
        }
        
        internal static string AuthorizationLoginErrorTitle {
            get {
                return ResourceManager.GetString("AuthorizationLoginErrorTitle", _resourceCulture);
            }
        }
        
        internal static string BankingText {
            get {
                return ResourceManager.GetString("BankingText", _resourceCulture);
            }
        }
        
        internal static string CardViewLabel {
            get {
                return ResourceManager.GetString("CardViewLabel", _resourceCulture);
            }
        }
        
        internal static string ConfirmDeletePassword {
            get {
                return ResourceManager.GetString("ConfirmDeletePassword", _resourceCulture);
            }
        }
        
        internal static string ConnectionTestAuthorizationPortalFailed {
            get {
                return ResourceManager.GetString("ConnectionTestAuthorizationPortalFailed", _resourceCulture);
            }
        }
        
        internal static string ConnectionTestConfirmMessage {
            get {
                return ResourceManager.GetString("ConnectionTestConfirmMessage", _resourceCulture);
            }
        }
        
        internal static string ConnectionTestEdiPortalFailed {
            get {
                return ResourceManager.GetString("ConnectionTestEdiPortalFailed", _resourceCulture);
            }
        }
        
        internal static string ConnectionTestProductFailed {
            get {
                return ResourceManager.GetString("ConnectionTestProductFailed", _resourceCulture);
            }
        }
        
        internal static string ConnectionTestSoapException {
            get {
                return ResourceManager.GetString("ConnectionTestSoapException", _resourceCulture);
            }
        }
        
        internal static string ConnectionTestSuccessful {
            get {
                return ResourceManager.GetString("ConnectionTestSuccessful", _resourceCulture);
            }
        }
        
        internal static string ConnectionTestSystemNetWebException {
            get {
                return ResourceManager.GetString("ConnectionTestSystemNetWebException", _resourceCulture);
            }
        }
        
        internal static string ConnectionTestTitle {
            get {
                return ResourceManager.GetString("ConnectionTestTitle", _resourceCulture);
            }
        }
        
        internal static string DadsText {
            get {
                return ResourceManager.GetString("DadsText", _resourceCulture);
            }
        }
        
        public static string DadsTextComplement {
            get {
                return ResourceManager.GetString("DadsTextComplement", _resourceCulture);
            }
        }
        
        public static string Dadsu_AssurText {
            get {
                return ResourceManager.GetString("Dadsu_AssurText", _resourceCulture);
            }
        }
        
        public static string Dadsu_assurTextComplement {
            get {
                return ResourceManager.GetString("Dadsu_assurTextComplement", _resourceCulture);
            }
        }
        
        public static string DeclarationSauvegarde {
            get {
                return ResourceManager.GetString("DeclarationSauvegarde", _resourceCulture);
            }
        }
        
        public static string DeclarationSupprime {
            get {
                return ResourceManager.GetString("DeclarationSupprime", _resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", _resourceCulture);
            }
        }
        
        internal static string DeleteLogMessage {
            get {
                return ResourceManager.GetString("DeleteLogMessage", _resourceCulture);
            }
        }
        
        internal static string DeleteLogMessageError {
            get {
                return ResourceManager.GetString("DeleteLogMessageError", _resourceCulture);
            }
        }
        
        internal static string DialogFilterCriteriaError {
            get {
                return ResourceManager.GetString("DialogFilterCriteriaError", _resourceCulture);
            }
        }
        
        internal static string DialogFilterCriteriaMissing {
            get {
                return ResourceManager.GetString("DialogFilterCriteriaMissing", _resourceCulture);
            }
        }
        
        internal static string DialogFilterDateError {
            get {
                return ResourceManager.GetString("DialogFilterDateError", _resourceCulture);
            }
        }
        
        internal static string DialogFilterDoubleStatementAnd {
            get {
                return ResourceManager.GetString("DialogFilterDoubleStatementAnd", _resourceCulture);
            }
        }
        
        internal static string DialogFilterDoubleStatementOr {
            get {
                return ResourceManager.GetString("DialogFilterDoubleStatementOr", _resourceCulture);
            }
        }
        
        internal static string DialogFilterItemMissing {
            get {
                return ResourceManager.GetString("DialogFilterItemMissing", _resourceCulture);
            }
        }
        
        internal static string DialogFilterTitle {
            get {
                return ResourceManager.GetString("DialogFilterTitle", _resourceCulture);
            }
        }
        
        public static string DnaTextComplement {
            get {
                return ResourceManager.GetString("DnaTextComplement", _resourceCulture);
            }
        }
        
        internal static string DucsText {
            get {
                return ResourceManager.GetString("DucsText", _resourceCulture);
            }
        }
        
        public static string DucsTextComplement {
            get {
                return ResourceManager.GetString("DucsTextComplement", _resourceCulture);
            }
        }
        
        internal static string DueText {
            get {
                return ResourceManager.GetString("DueText", _resourceCulture);
            }
        }
        
        public static string DueTextComplement {
            get {
                return ResourceManager.GetString("DueTextComplement", _resourceCulture);
            }
        }
        
        internal static string EditNotificationEmailMessage {
            get {
                return ResourceManager.GetString("EditNotificationEmailMessage", _resourceCulture);
            }
        }
        
        public static string ErreurEMail {
            get {
                return ResourceManager.GetString("ErreurEMail", _resourceCulture);
            }
        }
        
        internal static string ErrorAddressEmailEmpty {
            get {
                return ResourceManager.GetString("ErrorAddressEmailEmpty", _resourceCulture);
            }
        }
        
        internal static string ErrorCustomerCodeEmpty {
            get {
                return ResourceManager.GetString("ErrorCustomerCodeEmpty", _resourceCulture);
            }
        }
        
        internal static string ErrorLoginPwdText {
            get {
                return ResourceManager.GetString("ErrorLoginPwdText", _resourceCulture);
            }
        }
        
        public static string ErrorPwdSageDirectConf {
            get {
                return ResourceManager.GetString("ErrorPwdSageDirectConf", _resourceCulture);
            }
        }
        
        public static string ErrorPwdSageDirectEmpty {
            get {
                return ResourceManager.GetString("ErrorPwdSageDirectEmpty", _resourceCulture);
            }
        }
        
        public static string ErrorPwdSageDirectTryOut {
            get {
                return ResourceManager.GetString("ErrorPwdSageDirectTryOut", _resourceCulture);
            }
        }
        
        public static string ErrorPwdSageDirectValid {
            get {
                return ResourceManager.GetString("ErrorPwdSageDirectValid", _resourceCulture);
            }
        }
        
        public static string ErrorPwdTeledeclarer {
            get {
                return ResourceManager.GetString("ErrorPwdTeledeclarer", _resourceCulture);
            }
        }
        
        internal static string ErrorSerialNumberEmpty {
            get {
                return ResourceManager.GetString("ErrorSerialNumberEmpty", _resourceCulture);
            }
        }
        
        internal static string ErrorText {
            get {
                return ResourceManager.GetString("ErrorText", _resourceCulture);
            }
        }
        
        public static string EssaiMotDePasseDepasse {
            get {
                return ResourceManager.GetString("EssaiMotDePasseDepasse", _resourceCulture);
            }
        }
        
        internal static string EventLogDeleteAllMessage {
            get {
                return ResourceManager.GetString("EventLogDeleteAllMessage", _resourceCulture);
            }
        }
        
        internal static string EventLogDeleteMessage {
            get {
                return ResourceManager.GetString("EventLogDeleteMessage", _resourceCulture);
            }
        }
        
        public static string EventLogDeleteMultiSelectionMessage {
            get {
                return ResourceManager.GetString("EventLogDeleteMultiSelectionMessage", _resourceCulture);
            }
        }
        
        internal static string EventLogPrintDocumentHeader {
            get {
                return ResourceManager.GetString("EventLogPrintDocumentHeader", _resourceCulture);
            }
        }
        
        internal static string FiscalText {
            get {
                return ResourceManager.GetString("FiscalText", _resourceCulture);
            }
        }
        
        public static string FieldChooserTitle {
            get {
                return ResourceManager.GetString("FieldChooserTitle", _resourceCulture);
            }
        }
        
        public static string FolderEmpty {
            get {
                return ResourceManager.GetString("FolderEmpty", _resourceCulture);
            }
        }
        
        public static string GroupByThisFieldText {
            get {
                return ResourceManager.GetString("GroupByThisFieldText", _resourceCulture);
            }
        }
        
        internal static string IconEventLogLabel {
            get {
                return ResourceManager.GetString("IconEventLogLabel", _resourceCulture);
            }
        }
        
        internal static string IconSecurityLabel {
            get {
                return ResourceManager.GetString("IconSecurityLabel", _resourceCulture);
            }
        }
        
        public static string IjssInscriptionText {
            get {
                return ResourceManager.GetString("IjssInscriptionText", _resourceCulture);
            }
        }
        
        public static string IjssText {
            get {
                return ResourceManager.GetString("IjssText", _resourceCulture);
            }
        }
        
        public static string IjssTextComplement {
            get {
                return ResourceManager.GetString("IjssTextComplement", _resourceCulture);
            }
        }
        
        internal static string InfoRequestCustomerPassword {
            get {
                return ResourceManager.GetString("InfoRequestCustomerPassword", _resourceCulture);
            }
        }
        
        internal static string InfoRequestCustomerPasswordTitle {
            get {
                return ResourceManager.GetString("InfoRequestCustomerPasswordTitle", _resourceCulture);
            }
        }
        
        internal static string InformationText {
            get {
                return ResourceManager.GetString("InformationText", _resourceCulture);
            }
        }
        
        public static string InvalidEmail {
            get {
                return ResourceManager.GetString("InvalidEmail", _resourceCulture);
            }
        }
        
        public static string InvalidEmaillNull {
            get {
                return ResourceManager.GetString("InvalidEmaillNull", _resourceCulture);
            }
        }
        
        public static string InvalidEmailTitle {
            get {
                return ResourceManager.GetString("InvalidEmailTitle", _resourceCulture);
            }
        }
        
        internal static string InvalidFolder {
            get {
                return ResourceManager.GetString("InvalidFolder", _resourceCulture);
            }
        }
        
        internal static string InvalidFolderNull {
            get {
                return ResourceManager.GetString("InvalidFolderNull", _resourceCulture);
            }
        }
        
        internal static string InvalidIdCustomerNumeric {
            get {
                return ResourceManager.GetString("InvalidIdCustomerNumeric", _resourceCulture);
            }
        }
        
        internal static string InvalidIdCustomerTitle {
            get {
                return ResourceManager.GetString("InvalidIdCustomerTitle", _resourceCulture);
            }
        }
        
        internal static string InvalidIdSenderNumeric {
            get {
                return ResourceManager.GetString("InvalidIdSenderNumeric", _resourceCulture);
            }
        }
        
        internal static string InvalidIdSenderTitle {
            get {
                return ResourceManager.GetString("InvalidIdSenderTitle", _resourceCulture);
            }
        }
        
        internal static string InvalidName {
            get {
                return ResourceManager.GetString("InvalidName", _resourceCulture);
            }
        }
        
        internal static string InvalidNameTitle {
            get {
                return ResourceManager.GetString("InvalidNameTitle", _resourceCulture);
            }
        }
        
        internal static string LogFilterCodeEvent {
            get {
                return ResourceManager.GetString("LogFilterCodeEvent", _resourceCulture);
            }
        }
        
        internal static string LogFilterDateCreate {
            get {
                return ResourceManager.GetString("LogFilterDateCreate", _resourceCulture);
            }
        }
        
        internal static string LogFilterDescription {
            get {
                return ResourceManager.GetString("LogFilterDescription", _resourceCulture);
            }
        }
        
        internal static string LogFilterEmptyResult {
            get {
                return ResourceManager.GetString("LogFilterEmptyResult", _resourceCulture);
            }
        }
        
        internal static string LogFilterError {
            get {
                return ResourceManager.GetString("LogFilterError", _resourceCulture);
            }
        }
        
        internal static string LogFilterIdentification {
            get {
                return ResourceManager.GetString("LogFilterIdentification", _resourceCulture);
            }
        }
        
        internal static string LogFilterInformation {
            get {
                return ResourceManager.GetString("LogFilterInformation", _resourceCulture);
            }
        }
        
        internal static string LogFilterService {
            get {
                return ResourceManager.GetString("LogFilterService", _resourceCulture);
            }
        }
        
        internal static string LogFilterSeverity {
            get {
                return ResourceManager.GetString("LogFilterSeverity", _resourceCulture);
            }
        }
        
        internal static string LogFilterWarning {
            get {
                return ResourceManager.GetString("LogFilterWarning", _resourceCulture);
            }
        }
        
        internal static string LoginAndPasswordMandatory {
            get {
                return ResourceManager.GetString("LoginAndPasswordMandatory", _resourceCulture);
            }
        }
        
        internal static string LoginAndPasswordMandatoryBis {
            get {
                return ResourceManager.GetString("LoginAndPasswordMandatoryBis", _resourceCulture);
            }
        }
        
        internal static string LoginErrorMessage {
            get {
                return ResourceManager.GetString("LoginErrorMessage", _resourceCulture);
            }
        }
        
        internal static string LogMessageTitle {
            get {
                return ResourceManager.GetString("LogMessageTitle", _resourceCulture);
            }
        }
        
        internal static string LogRestoreError {
            get {
                return ResourceManager.GetString("LogRestoreError", _resourceCulture);
            }
        }
        
        public static string LogRestoreFileError {
            get {
                return ResourceManager.GetString("LogRestoreFileError", _resourceCulture);
            }
        }
        
        internal static string LogRestoreOk {
            get {
                return ResourceManager.GetString("LogRestoreOk", _resourceCulture);
            }
        }
        
        internal static string LogRestoreTitle {
            get {
                return ResourceManager.GetString("LogRestoreTitle", _resourceCulture);
            }
        }
        
        internal static string ManagePassWordTitle {
            get {
                return ResourceManager.GetString("ManagePassWordTitle", _resourceCulture);
            }
        }
        
        internal static string MinLengthPassword {
            get {
                return ResourceManager.GetString("MinLengthPassword", _resourceCulture);
            }
        }
        
        public static string NotGroupByThisFieldText {
            get {
                return ResourceManager.GetString("NotGroupByThisFieldText", _resourceCulture);
            }
        }
        
        internal static string NotificationEmailDeleteForServiceMessage {
            get {
                return ResourceManager.GetString("NotificationEmailDeleteForServiceMessage", _resourceCulture);
            }
        }
        
        internal static string NotificationEmailDeleteMessage {
            get {
                return ResourceManager.GetString("NotificationEmailDeleteMessage", _resourceCulture);
            }
        }
        
        internal static string NotificationEmailDeleteTitle {
            get {
                return ResourceManager.GetString("NotificationEmailDeleteTitle", _resourceCulture);
            }
        }
        
        public static string OldPasswordCheckMessage {
            get {
                return ResourceManager.GetString("OldPasswordCheckMessage", _resourceCulture);
            }
        }
        
        internal static string OldPasswordMissing {
            get {
                return ResourceManager.GetString("OldPasswordMissing", _resourceCulture);
            }
        }
        
        public static string OptionSaveModification {
            get {
                return ResourceManager.GetString("OptionSaveModification", _resourceCulture);
            }
        }
        
        internal static string PaiementText {
            get {
                return ResourceManager.GetString("PaiementText", _resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", _resourceCulture);
            }
        }
        
        internal static string PasswordCreateDescription {
            get {
                return ResourceManager.GetString("PasswordCreateDescription", _resourceCulture);
            }
        }
        
        public static string PasswordError {
            get {
                return ResourceManager.GetString("PasswordError", _resourceCulture);
            }
        }
        
        internal static string PasswordErrorTitle {
            get {
                return ResourceManager.GetString("PasswordErrorTitle", _resourceCulture);
            }
        }
        
        internal static string PasswordsMustBeEquals {
            get {
                return ResourceManager.GetString("PasswordsMustBeEquals", _resourceCulture);
            }
        }
        
        internal static string PasswordUpdateDescription {
            get {
                return ResourceManager.GetString("PasswordUpdateDescription", _resourceCulture);
            }
        }
        
        internal static string PrintFailure {
            get {
                return ResourceManager.GetString("PrintFailure", _resourceCulture);
            }
        }
        
        internal static string PrintTitle {
            get {
                return ResourceManager.GetString("PrintTitle", _resourceCulture);
            }
        }
        
        public static string ProxyUrlInvalide {
            get {
                return ResourceManager.GetString("ProxyUrlInvalide", _resourceCulture);
            }
        }
        
        public static string ProxyUrlMissing {
            get {
                return ResourceManager.GetString("ProxyUrlMissing", _resourceCulture);
            }
        }
        
        public static string PwdSageDirectChangeOk {
            get {
                return ResourceManager.GetString("PwdSageDirectChangeOk", _resourceCulture);
            }
        }
        
        public static string RepertoireInexistant {
            get {
                return ResourceManager.GetString("RepertoireInexistant", _resourceCulture);
            }
        }
        
        public static string RibToIbanText {
            get {
                return ResourceManager.GetString("RibToIbanText", _resourceCulture);
            }
        }
        
        internal static string SaveLogMessage {
            get {
                return ResourceManager.GetString("SaveLogMessage", _resourceCulture);
            }
        }
        
        internal static string SaveLogMessageError {
            get {
                return ResourceManager.GetString("SaveLogMessageError", _resourceCulture);
            }
        }
        
        public static string SavePurgeMessage {
            get {
                return ResourceManager.GetString("SavePurgeMessage", _resourceCulture);
            }
        }
        
        public static string SavePurgeMessageWithoutArchive {
            get {
                return ResourceManager.GetString("SavePurgeMessageWithoutArchive", _resourceCulture);
            }
        }
        
        public static string ServiceSecuriteSageDirect {
            get {
                return ResourceManager.GetString("ServiceSecuriteSageDirect", _resourceCulture);
            }
        }
        
        internal static string SingleCardLabel {
            get {
                return ResourceManager.GetString("SingleCardLabel", _resourceCulture);
            }
        }
        
        internal static string StyleDefault {
            get {
                return ResourceManager.GetString("StyleDefault", _resourceCulture);
            }
        }
        
        internal static string StyleFlat {
            get {
                return ResourceManager.GetString("StyleFlat", _resourceCulture);
            }
        }
        
        internal static string StyleFlatBorderless {
            get {
                return ResourceManager.GetString("StyleFlatBorderless", _resourceCulture);
            }
        }
        
        internal static string StyleHorizontal {
            get {
                return ResourceManager.GetString("StyleHorizontal", _resourceCulture);
            }
        }
        
        internal static string StyleHorizontalAndVertical {
            get {
                return ResourceManager.GetString("StyleHorizontalAndVertical", _resourceCulture);
            }
        }
        
        internal static string StyleLight3D {
            get {
                return ResourceManager.GetString("StyleLight3D", _resourceCulture);
            }
        }
        
        internal static string StyleNone {
            get {
                return ResourceManager.GetString("StyleNone", _resourceCulture);
            }
        }
        
        internal static string StylePopup {
            get {
                return ResourceManager.GetString("StylePopup", _resourceCulture);
            }
        }
        
        internal static string StyleRaised {
            get {
                return ResourceManager.GetString("StyleRaised", _resourceCulture);
            }
        }
        
        internal static string StyleRaisedLight3D {
            get {
                return ResourceManager.GetString("StyleRaisedLight3D", _resourceCulture);
            }
        }
        
        internal static string StyleRegular {
            get {
                return ResourceManager.GetString("StyleRegular", _resourceCulture);
            }
        }
        
        internal static string StyleSmallDots {
            get {
                return ResourceManager.GetString("StyleSmallDots", _resourceCulture);
            }
        }
        
        internal static string StyleSolid {
            get {
                return ResourceManager.GetString("StyleSolid", _resourceCulture);
            }
        }
        
        internal static string StyleSunken {
            get {
                return ResourceManager.GetString("StyleSunken", _resourceCulture);
            }
        }
        
        internal static string StyleSunkenLight3D {
            get {
                return ResourceManager.GetString("StyleSunkenLight3D", _resourceCulture);
            }
        }
        
        internal static string StyleVertical {
            get {
                return ResourceManager.GetString("StyleVertical", _resourceCulture);
            }
        }
        
        internal static string TableViewLabel {
            get {
                return ResourceManager.GetString("TableViewLabel", _resourceCulture);
            }
        }
        
        internal static string TdfcText {
            get {
                return ResourceManager.GetString("TdfcText", _resourceCulture);
            }
        }
        
        public static string TdfcTextComplement {
            get {
                return ResourceManager.GetString("TdfcTextComplement", _resourceCulture);
            }
        }
        
        internal static string TestConnectionFailure {
            get {
                return ResourceManager.GetString("TestConnectionFailure", _resourceCulture);
            }
        }
        
        internal static string TestConnectionTitle {
            get {
                return ResourceManager.GetString("TestConnectionTitle", _resourceCulture);
            }
        }
        
        internal static string TestEmailMessage {
            get {
                return ResourceManager.GetString("TestEmailMessage", _resourceCulture);
            }
        }
        
        internal static string ToutesText {
            get {
                return ResourceManager.GetString("ToutesText", _resourceCulture);
            }
        }
        
        public static string TvaEtPaiementText {
            get {
                return ResourceManager.GetString("TvaEtPaiementText", _resourceCulture);
            }
        }
        
        internal static string TvaText {
            get {
                return ResourceManager.GetString("TvaText", _resourceCulture);
            }
        }
        
        public static string TvaTextComplement {
            get {
                return ResourceManager.GetString("TvaTextComplement", _resourceCulture);
            }
        }
        
        public static string UpdateNothingToDoText {
            get {
                return ResourceManager.GetString("UpdateNothingToDoText", _resourceCulture);
            }
        }
        
        public static string WarningPortError {
            get {
                return ResourceManager.GetString("WarningPortError", _resourceCulture);
            }
        }
        
        public static string WarningText {
            get {
                return ResourceManager.GetString("WarningText", _resourceCulture);
            }
        }

        public static string CheminConfigConfirmation
        {
            get
            {
                return ResourceManager.GetString("CheminConfigConfirmation", _resourceCulture);
            }
        }


        public static string ErrorReinitConfiguration
        {
            get
            {
                return ResourceManager.GetString("ErrorReinitConfiguration", _resourceCulture);
            }
        }


        public static string EdiRequeteText
        {
            get
            {
                return ResourceManager.GetString("EdiRequeteText", _resourceCulture);
            }
        }

        internal static string DsnText
        {
            get
            {
                return ResourceManager.GetString("DsnText", _resourceCulture);
            }
        }

        public static string ProductIDDN
        {
            get
            {
                return ResourceManager.GetString("ProductIDDN", _resourceCulture);
            }
        }
    }
}
