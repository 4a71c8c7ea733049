using Eai.Shell.Bizlog.Shared;
using Eai.Shell.Model.Main;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Meta;

namespace Eai.Shell.Bizlog.Main
{
    /// <summary>
    /// Singleton model of the shell, holding the main manager and shared manager factories; it is reached through
    /// Instance and never built elsewhere.
    /// </summary>
    public sealed class EaiWorld : EaiModel
    {
        private readonly EaiSharedManagerObject.Factory _sharedManagerModel;
        private readonly EaiMainManagerObject.Factory _mainManagerModel;

        static EaiWorld()
        {
            Instance = new EaiWorld();
        }

        private EaiWorld()
        {
            _sharedManagerModel = new EaiSharedManagerObject.Factory(this);
            _mainManagerModel = new EaiMainManagerObject.Factory(this);
            // Stored schemas older than this version get the objects' schema patches.
            BizlogMetaModelVersion = 1;
            Verify();
        }

        protected override SbfBaseMainManager.Factory RootFactory
        {
            get { return _mainManagerModel; }
        }

        public override EaiMainManagerModel MainManagerModel
        {
            get { return _mainManagerModel; }
        }

        public override EaiSharedManagerModel SharedManagerModel
        {
            get { return _sharedManagerModel; }
        }

        public static new EaiWorld Instance
        {
            get { return (EaiWorld)EaiModel.Instance; }
            private set { EaiModel.Instance = value; }
        }
    }
}
