/*
 * Data classes that together make up a saved declaration. DeclarationBackup pairs a header,
 * holding authentication and environment headers, with a body. The body carries the declaration
 * type, declaration and product info, the tax debtor, the covered period and the declaration as an
 * XML document. None of these classes contain logic or checks. TaxDebtor and PeriodInfo wrap
 * private fields in plain properties, while the others expose public fields.
 */
using System;
using System.Xml;

using Eai.Shell.Model.SagePortal;

namespace Eai.Services.Declarations.Bizlog.Backup
{
    public class TaxDebtor
    {
        private string _taxDebtorId;
        private string _taxDebtorName;
        public string TaxDebtorId
        {
            get
            {
                return _taxDebtorId;
            }
            set
            {
                _taxDebtorId = value;
            }
        }
        public string TaxDebtorName
        {
            get
            {
                return _taxDebtorName;
            }
            set
            {
                _taxDebtorName = value;
            }
        }

    }

    public class PeriodInfo
    {
        /// <summary>
        /// Begin and End are never compared here, so nothing requires Begin to fall before End.
        /// </summary>
        private DateTime _begin;
        private DateTime _end;

        public DateTime Begin
        {
            get
            {
                return _begin;
            }
            set
            {
                _begin = value;
            }
        }

        public DateTime End
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }

    }

    public class BackupHeader
    {
        public AuthenticationHeader AuthenticationHeader;
        public EnvironmentHeader EnvironmentHeader;
    }
    public class BackupBody
    {
        public ServiceTypeEnum DeclarationType;
        public DeclarationInfo DeclarationInfo;
        public ProductInfo ProductInfo;
        public TaxDebtor TaxDebtor;
        public PeriodInfo Period;
        public XmlDocument DeclarationDocument;
    }
    /// <summary>
    /// The Serializable attribute marks only this class; BackupHeader and BackupBody do not carry
    /// it.
    /// </summary>
    [Serializable]
   public class DeclarationBackup
    {
        public BackupHeader Header;
        public BackupBody Body;
    }
}
