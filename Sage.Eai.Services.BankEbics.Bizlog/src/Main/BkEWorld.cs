using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.BankEbics.Bizlog.Main
{
    /// <summary>
    /// Singleton model of the bank service, holding the main manager and bank manager factories; it
    /// is reached through Instance and never built elsewhere.
    /// </summary>
    public sealed class BkEWorld : BkEModel
    {
        #region logs--------------------------------------------------------------------------------
        #endregion

        #region fields ------------------------------------------------------------------------------
        private readonly Bank.BkEBankManagerObject.Factory _bankModel;
        private readonly BkEMainManagerObject.Factory _mainManagerModel;

        #endregion

        #region germinatedFields ----------------------

        //	This block contains fields built during Germination

        #endregion

        #region ConstructorsAndBuilders ------------------------------------------------------------
        static BkEWorld()
        {
            // Built once by the static constructor, so every reader of Instance gets the same
            // world after type initialization.
            Instance = new BkEWorld();
        }

        /// <summary>
        /// Captured while the object is built, so the shell world is initialized before this
        /// world's factories are created.
        /// </summary>
        public readonly Shell.Bizlog.Main.EaiWorld EaiWorld = Shell.Bizlog.Main.EaiWorld.Instance;

        private BkEWorld()
        {
            // Both factories must exist before Verify runs, since Verify checks the model they
            // make up.
            _bankModel = new Bank.BkEBankManagerObject.Factory(this);
            _mainManagerModel = new BkEMainManagerObject.Factory(this);
            // The metamodel version has to be set before Verify so that the check uses it.
            ConstructorUserCode();
            Verify();
        }

        /// <summary>
        /// The main manager factory is the root of the object model.
        /// </summary>
        protected override SbfBaseMainManager.Factory RootFactory
        {
            get { return _mainManagerModel; }
        }

        #endregion

        #region Properties --------------------------------------------------------------------------
        public override BkEBankManagerModel BankModel
        {
            get { return _bankModel; }
        }

        public override BkEMainManagerModel MainManagerModel
        {
            get { return _mainManagerModel; }
        }

        /// <summary>
        /// Hides the base Instance and casts it; the cast holds because only the static constructor
        /// ever sets it.
        /// </summary>
        public static new BkEWorld Instance
        {
            get { return (BkEWorld)BkEModel.Instance; }
            private set { BkEModel.Instance = value; }
        }
        #endregion

        #region UserCode ----------------------------------------------------------------------------
        //	This block of user code is not touched by the buildStart, buildEnd update process.

        /// <summary>
        /// This method is called by the constructor method during object initialization.
        /// It is intended to be used to pass additional context to the constructor method.
        /// </summary>
        private void ConstructorUserCode()
        {
            // Sets the expected metamodel version.
            BizlogMetaModelVersion = 2;
        }

        #endregion
    }
}
