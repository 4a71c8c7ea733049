using System;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Archive
{
    /// <summary>
    /// A signature kept for an archive.
    /// </summary>
    [Serializable]
    public sealed class SignatureOfArchiveObject : ArchivesObject, ISignatureOfArchive
    {
        private SignatureOfArchiveObject(SignatureOfArchiveModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
        }

        private SignatureOfArchiveModel Model
        {
            get { return (SignatureOfArchiveModel)GetFactory(); }
        }

        public string Identifiant
        {
            get { return StringPropertyValue(Model.IdentifiantProperty); }
            set { SetStringPropertyValue(Model.IdentifiantProperty, value); }
        }

        public string IdentifiantArchive
        {
            get { return StringPropertyValue(Model.IdentifiantArchiveProperty); }
            set { SetStringPropertyValue(Model.IdentifiantArchiveProperty, value); }
        }

        public string Signature
        {
            get { return StringPropertyValue(Model.SignatureProperty); }
            set { SetStringPropertyValue(Model.SignatureProperty, value); }
        }

        [Serializable]
        public sealed class Factory : SignatureOfArchiveModel
        {
            internal Factory(ArchivesModel model)
                : base(model, typeof(SignatureOfArchiveObject), "ISignatureOfArchive")
            {
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new SignatureOfArchiveObject(this, mainManager);
            }
        }
    }
}
