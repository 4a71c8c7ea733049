/*
 * Loads an external signature device by type name and returns a new instance of it as
 * ISignatureExterne. When no name is given, it falls back to a default type and assembly file. The
 * latest instance is also kept in a static field shared by all callers.
 */
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
using System;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Reflection;
using Eai.Services.BankEbics.Bizlog.Main;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Sql;
using System.Reflection;
using Ubiquis.Kernel.Core;
using Eai.Services.BankEbics.InterfaceSignatureExterne;

namespace Eai.Services.BankEbics.Bizlog.Bank
{
    public class ManageSecurityService
    {
        private static ISignatureExterne _signature;

        public static ISignatureExterne GetNewSignature(string dispositif)
        {
            // Cleared first, so a failed call leaves no earlier instance in the shared field.
            _signature = null;

            string filename = null;
            if (string.IsNullOrEmpty(dispositif))
            {
                dispositif = "Eai.Services.BankEbics.WithEToken.WithEToken";
                // Only the default device sets filename; for any other name, the lookup relies on
                // the type already being resolvable.
                filename = "Eai.Services.BankEbics.WithEToken.dll";
            }

            // Recuperation du type système
            Type t = UbiReflect.LookupType(dispositif, false);
            if (t == null)
            {
                try
                {
                    Assembly a = Assembly.LoadFile(UbiApplicationData.InstallationFolder + "\\" + filename);
                    t = a.GetType(dispositif);
                }
                catch (Exception exception)
                {
                    // A load failure is only shown to the user; t stays null and the
                    // TypeLoadException below follows.
                    System.Windows.Forms.MessageBox.Show(exception.Message);
                }
            }

            if (t == null)
                throw new TypeLoadException("Dispositif de signature introuvable : " + dispositif);

            // Récupération d'une instance d'objet
            _signature = (ISignatureExterne)t.GetConstructor(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { }, null).Invoke(new object[] { });

            return _signature;
        }
    }
}
