using System;
using System.Collections.Generic;
using Eai.Shell.Kernel;

namespace Eai.Shell.Desktop
{
    public class EdiLaunchConfTools
    {
        internal EdiLaunchConfTools()
        {
        }


        /// <summary>
        /// True when at least one entry has the given type and a non-empty address; an empty list
        /// gives false. The type is given by its label (TransformeServiceTypeEnumToLabel); labels
        /// compare with ordinal, case-sensitive Equals.
        /// </summary>
        internal static bool IsEMailForType(List<EaiEMail> dataSource, string type)
        {
            foreach (EaiEMail email in dataSource)
            {
                if (TransformeServiceTypeEnumToLabel(email.Type).Equals(type) && !string.IsNullOrEmpty(email.Email))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps each service type to its localized display label; any type without a branch here
        /// yields an empty string rather than an exception, so new enum members show blank until
        /// added.
        /// </summary>
        public static string TransformeServiceTypeEnumToLabel(ServiceTypeEnum type)
        {
            if ( type == ServiceTypeEnum.TVA) return EaiShellDesktopBaseStrings.TvaText;
            if ( type == ServiceTypeEnum.DADS_BT) return EaiShellDesktopBaseStrings.DadsText;
            if ( type == ServiceTypeEnum.AED) return EaiShellDesktopBaseStrings.AedText;
            if ( type == ServiceTypeEnum.IJSS) return EaiShellDesktopBaseStrings.IjssText;
            if ( type == ServiceTypeEnum.DADSU_ASSUR) return EaiShellDesktopBaseStrings.Dadsu_AssurText;
            if ( type == ServiceTypeEnum.PAIEMENT) return EaiShellDesktopBaseStrings.PaiementText;
            if ( type == ServiceTypeEnum.DUCS) return EaiShellDesktopBaseStrings.DucsText;
            if ( type == ServiceTypeEnum.DUE) return EaiShellDesktopBaseStrings.DueText;
            if ( type == ServiceTypeEnum.TDFC) return EaiShellDesktopBaseStrings.TdfcText;
            if ( type == ServiceTypeEnum.IJSS_INSCRIPTION) return EaiShellDesktopBaseStrings.IjssInscriptionText;
            if ( type == ServiceTypeEnum.RIB_TO_IBAN) return EaiShellDesktopBaseStrings.RibToIbanText;
            if ( type == ServiceTypeEnum.EDI_REQUETE) return EaiShellDesktopBaseStrings.EdiRequeteText;
            if ( type == ServiceTypeEnum.DSN) return EaiShellDesktopBaseStrings.DsnText;
            return "";
        }
    }
}
