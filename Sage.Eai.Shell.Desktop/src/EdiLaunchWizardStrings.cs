using System;
using System.Resources;
using System.Globalization;

namespace Eai.Shell.Desktop
{
    internal sealed class EdiLaunchWizardStrings : EdiLaunchWizardBaseStrings
    {
        /// <summary>
        /// Inserts the product name into the {0} slot of the localized cancel prompt, formatted
        /// with the current UI culture.
        /// </summary>
        internal static string CancelMessage(string productName)
        {
            return String.Format(CultureInfo.CurrentUICulture, EdiLaunchWizardBaseStrings.CancelMessage , productName);
        }

        /// <summary>
        /// Inserts the company name into the {0} slot of the localized TDFC market prompt.
        /// </summary>
        internal static string MarketTDFC(string companyName)
        {
            return String.Format(CultureInfo.CurrentUICulture, EdiLaunchWizardBaseStrings.MarketTDFC , companyName);
        }

        /// <summary>
        /// The format text comes from EaiShellDesktopBaseStrings, not from the wizard resources, so
        /// editing the wizard resources does not change this message.
        /// </summary>
        internal static string ConnectionTestSuccessful(string productName)
        {
            return String.Format(CultureInfo.CurrentUICulture, EaiShellDesktopBaseStrings.ConnectionTestSuccessful, productName);
        }
    }
}
