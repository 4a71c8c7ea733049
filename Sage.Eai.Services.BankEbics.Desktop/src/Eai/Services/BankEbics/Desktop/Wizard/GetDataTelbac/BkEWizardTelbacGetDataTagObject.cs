/*
 * Provides two small helpers. One pairs a DataRow with any extra object so both can travel
 * together as a single value. The other translates short file-type labels into longer descriptions
 * through a fixed table, and classifies a parameter string by its first character as a send
 * service or not.
 */
using System;
using System.Data;
using System.Collections;

namespace Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac
{
    public class BkEWizardTelbacGetDataTagObject
    {
        private object _dataObject = null;
        private DataRow _dataRow;

        /// <summary>
        /// Stores both arguments as given, null included, with no checks.
        /// </summary>
        public BkEWizardTelbacGetDataTagObject(DataRow row, object data)
        {
            _dataRow = row;
            _dataObject = data;
        }

        public object DataObject
        {
            get { return _dataObject; }
            set
            {
                _dataObject = value;
            }
        }

        public DataRow DataRow
        {
            get { return _dataRow; }
            set
            {
                _dataRow = value;
            }
        }
    }

    public class BkETelbacDataSetting
    {
        /// <summary>
        /// Keyed by the short label, with the longer description as the value.
        /// </summary>
        private Hashtable _typeFichierTelbac;

        /// <summary>
        /// Hashtable.Add throws ArgumentException on a repeated key, so any new entry needs a key
        /// not already in the list or construction fails.
        /// </summary>
        public BkETelbacDataSetting()
        {
            _typeFichierTelbac = new Hashtable();
            _typeFichierTelbac.Add("Relevé de compte", "Relevé de compte");
            _typeFichierTelbac.Add("Remise de LCR", "Remise de LCR");
            _typeFichierTelbac.Add("Virement", "Remise de virement domestique (160 car.)");
            _typeFichierTelbac.Add("Virement de trésorerie", "Remise de virement de trésorerie France (Intra groupe)");
            _typeFichierTelbac.Add("Relevé de LCR", "Relevé de LCR");
            _typeFichierTelbac.Add("Bons à payer", "Bon à payer de LCR (réponse au relevé de LCR)");
            _typeFichierTelbac.Add("Impayés de LCR", "Relevé de LCR impayé");
            _typeFichierTelbac.Add("Prélèvement", "Remise d'avis de prélèvement");
            _typeFichierTelbac.Add("Prélèvement impayés", "Relevé de prélèvement rejeté");
            _typeFichierTelbac.Add("Virements rejetés", "Relevé de virement rejeté");
            _typeFichierTelbac.Add("Avis de virement", "Relevé de virement reçu");
            _typeFichierTelbac.Add("Avis de prélèvement", "Relevé de prélèvement reçu");
            _typeFichierTelbac.Add("Virements internationaux", "Remise de virement international");
            _typeFichierTelbac.Add("Chèque reçu", "XXX");
            _typeFichierTelbac.Add("MCF", "Mouvement comptable futur");
            _typeFichierTelbac.Add("CRA", "Accusé de réception applicatif");
            _typeFichierTelbac.Add("CRPC", "Compte rendu de prise en charge");
            _typeFichierTelbac.Add("Relevé de Cartes affaires", "Relevé de cartes affaires");
            _typeFichierTelbac.Add("Relevé de Chèques impayés", "Relevé de chèque impayé"); 
            _typeFichierTelbac.Add("Avance sur factures", "XXX");
            _typeFichierTelbac.Add("Virements 320S", "Remise de virement domestique France (320 car.)");
            _typeFichierTelbac.Add("Divers", ""); 
        }


        /// <summary>
        /// Lookup is exact and case-sensitive, since the Hashtable uses its default comparer; a
        /// null argument makes Contains throw ArgumentNullException.
        /// </summary>
        public string GetEbicsName(string nomTelbac)
        {
            // Any label not in the table yields null, for example "Virements" (plural) returns
            // null while "Virement" returns the 160-character domestic transfer description.
            if (_typeFichierTelbac.Contains(nomTelbac))
            {
                return (string)_typeFichierTelbac[nomTelbac];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Decides from the first character alone, so "Axx" gives true and "Rxx" gives false.
        /// </summary>
        public bool IsServiceSend(string carteParametre)
        {
            // An empty string throws IndexOutOfRangeException here, and a null string throws
            // NullReferenceException.
            switch (carteParametre[0])
            {
                case 'A': return true;
                case 'R': return false;
                case '\u017E': return false;
                case '\u008D': return true;
            }
            // Any first character other than the cases listed above gives false.
            return false;
        }
    }

}
