using System;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Archive
{
    /// <summary>
    /// An accounting application known to the archives, shown in the page's tree once visible.
    /// </summary>
    [Serializable]
    public sealed class ApplicationLaunchObject : ArchivesObject, IApplicationLaunch
    {
        private ApplicationLaunchObject(ApplicationLaunchModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
        }

        private ApplicationLaunchModel Model
        {
            get { return (ApplicationLaunchModel)GetFactory(); }
        }

        public string Identifiant
        {
            get { return StringPropertyValue(Model.IdentifiantProperty); }
            set { SetStringPropertyValue(Model.IdentifiantProperty, value); }
        }

        public string ApplicationName
        {
            get { return StringPropertyValue(Model.ApplicationNameProperty); }
            set { SetStringPropertyValue(Model.ApplicationNameProperty, value); }
        }

        public string ArchiveFolder
        {
            get { return StringPropertyValue(Model.ArchiveFolderProperty); }
            set { SetStringPropertyValue(Model.ArchiveFolderProperty, value); }
        }

        public string ArchiveGraveur
        {
            get { return StringPropertyValue(Model.ArchiveGraveurProperty); }
            set { SetStringPropertyValue(Model.ArchiveGraveurProperty, value); }
        }

        public string CodeApplication
        {
            get { return StringPropertyValue(Model.CodeApplicationProperty); }
            set { SetStringPropertyValue(Model.CodeApplicationProperty, value); }
        }

        public string Version
        {
            get { return StringPropertyValue(Model.VersionProperty); }
            set { SetStringPropertyValue(Model.VersionProperty, value); }
        }

        public bool IsVisible
        {
            get { return BooleanPropertyValue(Model.IsVisibleProperty); }
            set { SetBooleanPropertyValue(Model.IsVisibleProperty, value); }
        }

        public void UpdateApplicationLaunchVisibleState(bool state)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                IsVisible = state;
                scope.Commit();
            }
        }

        [Serializable]
        public sealed class Factory : ApplicationLaunchModel
        {
            internal Factory(ArchivesModel model)
                : base(model, typeof(ApplicationLaunchObject), "IApplicationLaunch")
            {
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new ApplicationLaunchObject(this, mainManager);
            }
        }
    }
}
