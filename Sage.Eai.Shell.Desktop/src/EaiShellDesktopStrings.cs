/*
 * Builds finished, culture-formatted messages by reading a template through the base class's
 * resource properties and filling its placeholders with the caller's values. Every method is
 * static and hides the base property of the same name. Callers therefore get a method that needs
 * arguments, while the raw templates stay reachable on the base type. Lookup uses the base Culture
 * setting, but formatting always uses the current UI culture, so the two can differ.
 */
using System;
using System.Globalization;

namespace Eai.Shell.Desktop
{
    public sealed class EaiShellDesktopStrings : EaiShellDesktopBaseStrings
    {
        /// <summary>
        /// Internal, like the base constructor: the class exposes only static members, so code
        /// outside the assembly cannot create instances.
        /// </summary>
        internal EaiShellDesktopStrings()
        {
        }

        public static string ConnectionTestProductFailed(string portalName)
        {
            // The base class is named explicitly because the unqualified name would bind to this
            // method group instead of the resource property. If the resource is missing, GetString
            // returns null and String.Format throws ArgumentNullException.
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.ConnectionTestProductFailed, portalName);
        }
             
        public static string AuthorizationLoginErrorTitle(string login)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.AuthorizationLoginErrorTitle, login);
        }

        public static string NotificationEmailDeleteMessage(string email)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.NotificationEmailDeleteMessage, email);
        }

        public static string NotificationEmailDeleteForServiceMessage(string email, string service)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.NotificationEmailDeleteForServiceMessage, email, service);
        }

        public static string EditNotificationEmailMessage(string email)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.EditNotificationEmailMessage, email);
        }

        public static string DialogFilterDoubleStatementAnd(string criteria)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.DialogFilterDoubleStatementAnd, criteria);
        }

        public static string DialogFilterDoubleStatementOr(string criteria)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.DialogFilterDoubleStatementOr, criteria);
        }

        public static string DialogFilterCriteriaError(string criteria)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.DialogFilterCriteriaError, criteria);
        }

        /// <summary>
        /// Uses the same template as the one-argument overload. The caller must pick the overload
        /// whose argument count covers the template's placeholders, because a placeholder index
        /// past the supplied arguments makes String.Format throw FormatException.
        /// </summary>
        public static string DialogFilterDoubleStatementOr(string str, string str1)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.DialogFilterDoubleStatementOr, str, str1);
        }

        public static string InvalidIdSenderNumeric(string senderId) 
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.InvalidIdSenderNumeric, senderId);
        }

        public static string InvalidIdCustomerNumeric(string senderId) 
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.InvalidIdCustomerNumeric, senderId);
        }

        public static string InvalidFolder(string folder)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.InvalidFolder, folder);
        }

        public static string LogRestoreOk(int number)
        {
            // The int is boxed and formatted with the current UI culture, so any numeric format in
            // the template follows that culture.
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.LogRestoreOk, number);
        }

        public static string SaveLogMessage(int number)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.SaveLogMessage, number);
        }

        public static string ArchiveLogMessage(int number)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.ArchiveLogMessage, number);
        }

        public static string DeleteLogMessage(int number)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.DeleteLogMessage, number);
        }

        public static string SavePurgeMessage(int number1, int number2, int number3, string mess1, string mess2, string mess3)
        {
            // Arguments are interleaved, not passed in parameter order: {0}=number1, {1}=mess1,
            // {2}=number2, {3}=mess2, {4}=number3, {5}=mess3. For example, (3, 5, 0, "a", "b",
            // "c") gives {0}=3, {1}="a", {2}=5, {3}="b", {4}=0, {5}="c".
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.SavePurgeMessage, number1, mess1, number2, mess2, number3, mess3);
        }

        public static string SavePurgeMessageWithoutArchive(int number1, int number2, string mess1, string mess2)
        {
            // Uses the same interleaving with two pairs: {0}=number1, {1}=mess1, {2}=number2,
            // {3}=mess2.
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.SavePurgeMessageWithoutArchive, number1, mess1, number2, mess2);
        }

        public static string DeclarationSupprime(string mess)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.DeclarationSupprime, mess);
        }

        public static string DeclarationSauvegarde(string mess)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.DeclarationSauvegarde, mess);
        }

        public static string TestEmailMessage(string productName)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.TestEmailMessage, productName);
        }

        public static string CheminConfigConfirmation(string productName)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.CheminConfigConfirmation, productName);
        }
    }
}
