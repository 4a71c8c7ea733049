/*
 * Creates the certificate object for a new EBICS context, choosing the CryptoAPI-based or the
 * OpenSSL-based X509V3Certificate class by BankEbicsCapabilities. The class is looked up by name
 * through UbiReflect, and if that gives null the matching DLL is loaded from the installation
 * folder. An instance is then built with its parameterless constructor and kept in a static field.
 */
using System;
using Ubiquis.Kernel.Reflection;
using Sage.X509;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Kernel.Core;


namespace Eai.Services.BankEbics.Bizlog.Bank
{
public class ImplementObjetX509Certificat
{
        /// <summary>
        /// recupere le certificat pour le nouveau contexte
        /// </summary>
        private static ICertificate _x509Certificat;
        /// <summary>
        /// Each call clears the field and then stores a fresh instance, so the field holds the one
        /// from the latest call.
        /// </summary>
        public static ICertificate NewEbicsContext()
        {
            Type type=null;
            _x509Certificat=null;
            if (BankEbicsCapabilities.Instance.IsCryptoApi)
            {
                type= UbiReflect.LookupType("Sage.X509.X509V3Certificate", false);
            }
            else
            {
                type = UbiReflect.LookupType("Sage.X509.OpenSSL.X509V3Certificate", false);
            }
            // Loading the DLL by path is the fallback, and a failure there is only logged.
            if (type==null)
            {
                try
                {
                    if (BankEbicsCapabilities.Instance.IsCryptoApi)
                    {
                        type = System.Reflection.Assembly.LoadFile(UbiApplicationData.InstallationFolder + @"\Sage.X509.dll").
                            GetType("Sage.X509.X509V3Certificate");
                    }
                    else
                    {
                        type = System.Reflection.Assembly.LoadFile(UbiApplicationData.InstallationFolder + @"\Sage.X509.OpenSSL.dll").
                            GetType("Sage.X509.OpenSSL.X509V3Certificate");
                    }
                    
                }
                catch (Exception e)
                {
                    UbiLog.Exception("Dll not found " + UbiApplicationData.InstallationFolder + @"\Sage.X509.OpenSSL.dll", e);
                }
            }
            object[] param = null;
                // Public and non-public parameterless constructors both qualify.
                _x509Certificat = (ICertificate)type.GetConstructor(
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.Instance, null,
                    new Type[] { }, new System.Reflection.ParameterModifier[] { }).Invoke(param);
            return _x509Certificat;
        }

        

}
}
