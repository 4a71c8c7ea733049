using System;
using System.ComponentModel;
using System.Collections;
using System.Text;
using Eai.Shell.Desktop;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Row object for a notification-address grid; IEditableObject and IDataErrorInfo let grid
    /// binding drive editing and error display.
    /// </summary>
    [Serializable]
    public class NotificationEMail : IEditableObject, IDataErrorInfo
    {
        /// <summary>
        /// Never filled in the shown code, so the indexer returns null and Error returns an empty
        /// string.
        /// </summary>
        private readonly Hashtable errors = new Hashtable();
        /// <summary>
        /// Only ever false, so IsNew is always false.
        /// </summary>
        private bool _newState = false;
        private string _sBMId;
        private string _eMail;
        private bool _persistent;
        private string _type;

        public NotificationEMail()
        {
        }
        public NotificationEMail(string sbmid,string email,bool persistent,string type)
        {
            _sBMId = sbmid;
            _eMail = email;
            _persistent = persistent;
            _type = type;
        }

        [Bindable(true)]
        public string SBMId
        {
            get
            {
                return _sBMId;
            }
            set
            {
                _sBMId = value;
            }
        }

        [Bindable(true)]
        public string EMail
        {
            get
            {
                return _eMail;
            }
            set
            {
                _eMail = value;
            }
        }

        [Bindable(true)]
        public bool Persistent
        {
            get
            {
                return _persistent;
            }
            set
            {
                _persistent = value;
            }
        }

        [Bindable(true)]
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }


        [System.ComponentModel.Browsable(false)]
        public bool IsNew
        {
            get
            {
                return this._newState;
            }
          }

        /// <summary>
        /// Nothing is snapshotted, so CancelEdit cannot roll back and edits made through the
        /// setters stay in place.
        /// </summary>
        public void BeginEdit()
        {
            this._newState = false;
        }

        public void EndEdit()
        {
        }

        public void CancelEdit()
        {
        }

        /// <summary>
        /// Returns the error text for one column, or null when there is none, which binding shows
        /// as no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string columnError = this.errors[columnName] as string;
                if (columnError != null)
                    return columnError;

                return null;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string Error
        {
            get
            {
                // Lists the columns with errors, for example "EMail, Have errors"; an empty string
                // means the row is valid.
                if (errors.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string k in errors.Keys)
                    {
                        sb.Append(k);
                        sb.Append(", ");
                    }
                    sb.Append("Have errors");
                    return sb.ToString();
                }
                else return "";
            }
        }
    }

}
