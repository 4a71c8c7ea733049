/*
 * Keeps an editable, in-memory list of notification e-mail settings and writes the changes back
 * through IEaiSharedManager. Initialyze must run first: it loads the stored notifications that
 * have an empty or null IdentifiantRattachement as EaiEMail copies in state nothing. CreateMail,
 * ModifieMail and SupprimeMail then change the list and track each entry's State, and removed
 * entries that came from storage are kept as clones in a separate list. Save applies those
 * deletions first, then the creations and updates, and leaves entries still in state nothing
 * unwritten.
 */
using Eai.Shell.Kernel;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// A serializable copy of one notification setting, detached from storage; State tells Save
    /// which change to apply to it.
    /// </summary>
    [Serializable]
    public class EaiEMail
    {
        public enum StateNotificationEmail
        {
            nothing = 0,
            added = 1,
            modified = 2,
            deleted = 3,
        }

        private string _email;
        private ServiceTypeEnum _typeService;
        private bool _permanent;
        private Guid _instanceId;
        private string _sBMId;
        private StateNotificationEmail _state;

        public StateNotificationEmail State
        {
            get { return _state; }
            set { _state = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public ServiceTypeEnum Type
        {
            get { return _typeService; }
            set { _typeService = value; }
        }

        public string TypeLibelle
        {
            get { return EdiLaunchConfTools.TransformeServiceTypeEnumToLabel(_typeService); }
        }

        public bool Persistent
        {
            get { return _permanent; }
            set { _permanent = value; }
        }

        public Guid InstanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }

        public string SBMId
        {
            get { return _sBMId; }
            set { _sBMId = value; }
        }

        /// <summary>
        /// Copies every field into a new object, so the clone kept for deletion is not changed by
        /// later edits to the original entry.
        /// </summary>
        public EaiEMail Clone()
        {
            return new EaiEMail
            {
                Email = _email,
                InstanceId = _instanceId,
                Persistent = _permanent,
                SBMId = _sBMId,
                Type = _typeService,
                State = _state
            };
        }
    }

    public class EaiManageNotificationEMail
    {
        private List<EaiEMail> _dataSource;
        public List<EaiEMail> DataSource
        {
            get { return _dataSource; }

        }

        /// <summary>
        /// Clones of removed entries that already existed in storage; Save looks each one up by
        /// SBMId and deletes it.
        /// </summary>
        private List<EaiEMail> _dataSourceSupprimer;
        private IEaiSharedManager _shared;

        public void Initialyze(IEaiSharedManager shared)
        {
            _dataSource = new List<EaiEMail>();
            _dataSourceSupprimer = new List<EaiEMail>();
            _shared = shared;

            //chargement des parametres
            foreach (EaiNotificationEMail mailConfig in _shared.GetAllNotificationEMails().SuchThat("IdentifiantRattachement = '' or IdentifiantRattachement = null ").MakeWriteable())
            {
                // Each loaded notification starts in state nothing, so Save ignores it unless it
                // is edited or removed; its InstanceId is read through IUbiInstanceIdHolder.
                EaiEMail eaiEMail = new EaiEMail();
                eaiEMail.Email = mailConfig.EMail;
                eaiEMail.InstanceId = ((IUbiInstanceIdHolder)mailConfig).InstanceId;
                eaiEMail.Persistent = mailConfig.Persistent;
                eaiEMail.SBMId = mailConfig.SBMId;
                eaiEMail.Type = mailConfig.Type;
                eaiEMail.State = EaiEMail.StateNotificationEmail.nothing;

                _dataSource.Add(eaiEMail);
            }
        }


        public void SupprimeMail(EaiEMail mail)
        {
            // An entry in state added was never stored, so it is just dropped. Any other entry is
            // cloned into the deletion list first. Example: a loaded entry that is modified and
            // then removed is deleted by Save and not updated, because it is no longer in
            // _dataSource.
            if (mail.State != EaiEMail.StateNotificationEmail.added)
            {
                _dataSourceSupprimer.Add(mail.Clone());
            }
            _dataSource.Remove(mail);
        }

        public void ModifieMail(EaiEMail notificationEMail, ServiceTypeEnum type, string email, bool persistant)
        {
            notificationEMail.Type = type;
            notificationEMail.Email = email;
            notificationEMail.Persistent = persistant;
            // An added entry stays added, so Save still creates it, using the edited values; any
            // other entry becomes modified.
            if (notificationEMail.State != EaiEMail.StateNotificationEmail.added)
            {
                notificationEMail.State = EaiEMail.StateNotificationEmail.modified;
            }
        }

        public void CreateMail(ServiceTypeEnum type, string email, bool persistant)
        {
            // The generated GUID string only identifies the entry in memory; Save does not pass
            // SBMId to CreateNotificationEmail, and InstanceId keeps its default value.
            string sbmId = Guid.NewGuid().ToString();

            EaiEMail eaiEMail = new EaiEMail();
            eaiEMail.SBMId = sbmId;
            eaiEMail.Type = type;
            eaiEMail.Email = email;
            eaiEMail.Persistent = persistant;
            eaiEMail.State = EaiEMail.StateNotificationEmail.added;
            _dataSource.Add(eaiEMail);
        }

        public void Save()
        {
            // Only DeleteNotificationEMail receives this container.
            UbiErrorContainer errors = new UbiErrorContainer();

            // _shared is set only by Initialyze, so without that call Save writes nothing.
            if (_shared != null)
            {
                foreach (EaiEMail mail in _dataSourceSupprimer)
                {
                     EaiNotificationEMail mailConfig = _shared.GetNotificationEMail(mail.SBMId);
                    // A removed entry whose record can no longer be found by SBMId is skipped.
                    if (mailConfig !=null)
                    {
                        _shared.DeleteNotificationEMail(mailConfig, errors);
                    }
                }
                // Creations and updates run after all deletions; the creation call passes null as
                // its last argument.
                foreach (EaiEMail mail in _dataSource)
                {
                    if (mail.State == EaiEMail.StateNotificationEmail.added)
                    {
                        _shared.CreateNotificationEmail(mail.Type, mail.Email, mail.Persistent, null);
                    }
                    else if (mail.State == EaiEMail.StateNotificationEmail.modified)
                    {
                        // Updates look up the record by SBMId and send its service, address and
                        // persistence flag.
                        _shared.UpdateNotificationEmail(mail.SBMId, mail.Type, mail.Email, mail.Persistent);
                    }

                }
            }
        }
    }
}
