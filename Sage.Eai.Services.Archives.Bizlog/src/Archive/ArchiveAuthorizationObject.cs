using System;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Archive
{
    /// <summary>
    /// An authorization that the portal gave for an archive.
    /// </summary>
    [Serializable]
    public sealed class ArchiveAuthorizationObject : ArchivesObject, IArchiveAuthorization
    {
        private ArchiveAuthorizationObject(ArchiveAuthorizationModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
        }

        private ArchiveAuthorizationModel Model
        {
            get { return (ArchiveAuthorizationModel)GetFactory(); }
        }

        public string AuthorizationInfo
        {
            get { return StringPropertyValue(Model.AuthorizationInfoProperty); }
            set { SetStringPropertyValue(Model.AuthorizationInfoProperty, value); }
        }

        public string PortalLogin
        {
            get { return StringPropertyValue(Model.PortalLoginProperty); }
            set { SetStringPropertyValue(Model.PortalLoginProperty, value); }
        }

        public string OperationKey
        {
            get { return StringPropertyValue(Model.OperationKeyProperty); }
            set { SetStringPropertyValue(Model.OperationKeyProperty, value); }
        }

        public string Seed
        {
            get { return StringPropertyValue(Model.SeedProperty); }
            set { SetStringPropertyValue(Model.SeedProperty, value); }
        }

        public string AuthorizationStamp
        {
            get { return StringPropertyValue(Model.AuthorizationStampProperty); }
            set { SetStringPropertyValue(Model.AuthorizationStampProperty, value); }
        }

        public string ArchiveId
        {
            get { return StringPropertyValue(Model.ArchiveIdProperty); }
            set { SetStringPropertyValue(Model.ArchiveIdProperty, value); }
        }

        public string PortalName
        {
            get { return StringPropertyValue(Model.PortalNameProperty); }
            set { SetStringPropertyValue(Model.PortalNameProperty, value); }
        }

        public string ArchiveKey
        {
            get { return StringPropertyValue(Model.ArchiveKeyProperty); }
            set { SetStringPropertyValue(Model.ArchiveKeyProperty, value); }
        }

        public string Status
        {
            get { return StringPropertyValue(Model.StatusProperty); }
            set { SetStringPropertyValue(Model.StatusProperty, value); }
        }

        [Serializable]
        public sealed class Factory : ArchiveAuthorizationModel
        {
            internal Factory(ArchivesModel model)
                : base(model, typeof(ArchiveAuthorizationObject), "IArchiveAuthorization")
            {
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new ArchiveAuthorizationObject(this, mainManager);
            }
        }
    }
}
