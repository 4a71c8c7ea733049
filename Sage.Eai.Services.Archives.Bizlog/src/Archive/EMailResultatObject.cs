using System;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Archive
{
    /// <summary>
    /// An address that receives the archiving results of an application.
    /// </summary>
    [Serializable]
    public sealed class EMailResultatObject : ArchivesObject, IEMailResultat
    {
        private EMailResultatObject(EMailResultatModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
        }

        private EMailResultatModel Model
        {
            get { return (EMailResultatModel)GetFactory(); }
        }

        public string Identifiant
        {
            get { return StringPropertyValue(Model.IdentifiantProperty); }
            set { SetStringPropertyValue(Model.IdentifiantProperty, value); }
        }

        public string Email
        {
            get { return StringPropertyValue(Model.EmailProperty); }
            set { SetStringPropertyValue(Model.EmailProperty, value); }
        }

        public TypeEmail Type
        {
            get { return (TypeEmail)EnumPropertyValue(Model.TypeProperty); }
            set { SetEnumPropertyValue(Model.TypeProperty, value); }
        }

        public string ApplicationCode
        {
            get { return StringPropertyValue(Model.ApplicationCodeProperty); }
            set { SetStringPropertyValue(Model.ApplicationCodeProperty, value); }
        }

        public string LibelleApplication
        {
            get { return StringPropertyValue(Model.LibelleApplicationProperty); }
            set { SetStringPropertyValue(Model.LibelleApplicationProperty, value); }
        }

        /// <summary>
        /// The notification type says whether a failure is notified.
        /// </summary>
        public bool OnError
        {
            get { return Type == TypeEmail.OnException || Type == TypeEmail.OnAll; }
            set { Type = _type(value, OnSucces); }
        }

        /// <summary>
        /// The notification type says whether a success is notified.
        /// </summary>
        public bool OnSucces
        {
            get { return Type == TypeEmail.OnOk || Type == TypeEmail.OnAll; }
            set { Type = _type(OnError, value); }
        }

        private static TypeEmail _type(bool onError, bool onSucces)
        {
            return onError ? (onSucces ? TypeEmail.OnAll : TypeEmail.OnException) : (onSucces ? TypeEmail.OnOk : TypeEmail.None);
        }

        [Serializable]
        public sealed class Factory : EMailResultatModel
        {
            internal Factory(ArchivesModel model)
                : base(model, typeof(EMailResultatObject), "IEMailResultat")
            {
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new EMailResultatObject(this, mainManager);
            }
        }
    }
}
