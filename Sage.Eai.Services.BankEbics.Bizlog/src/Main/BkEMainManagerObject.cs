using System;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Sql;

namespace Eai.Services.BankEbics.Bizlog.Main
{
    /// <summary>
    /// Root main manager of the bank service; it owns the shell sub manager and the bank manager.
    /// </summary>
    [Serializable]
    public sealed class BkEMainManagerObject : SbfBaseMainManager,
                                        Eai.Services.BankEbics.Model.Main.IBkEMainManager

    {
        #region logs--------------------------------------------------------------------------------
        #endregion

        #region fields ------------------------------------------------------------------------------
        private Shell.Bizlog.Main.EaiMainManagerObject _importedEaiMainManagerObject = null;
        
        private BkEBankManagerObject _bankManager;

        #endregion

        #region germinatedFields ----------------------

        //	This block contains fields built during Germination

        #endregion

        #region ConstructorsAndBuilders ------------------------------------------------------------

        private BkEMainManagerObject(BkEMainManagerObject.Factory factory, UbiMainManager mainManager)
            : base(factory, mainManager)
        {
        }

        /// <summary>
        /// Sub managers have to exist before the base initialization runs, because it may reach
        /// them.
        /// </summary>
        public override void InitMainManager()
        {
            // The shell manager is registered as a sub manager and is created only through the
            // delegate when needed.
            _importedEaiMainManagerObject = RegisterSubMainManager<Shell.Bizlog.Main.EaiMainManagerObject>(delegate { return (Shell.Bizlog.Main.EaiMainManagerObject)World.EaiWorld.MainManagerModel.NewInstance(this); });
            // Passing this makes the bank manager belong to this root.
            _bankManager = (Eai.Services.BankEbics.Bizlog.Bank.BkEBankManagerObject)World.BankModel.NewInstance(this);

            ConstructorUserCode();
            base.InitMainManager();
        }

        #endregion

        #region Properties --------------------------------------------------------------------------
        /// <summary>
        /// Returns the BankManager.
        /// </summary>
        public IBkEBankManager BankManager
        {
            get { return _bankManager; }
        }

        public BkEBankManagerObject BankManagerObject
        {
            get { return _bankManager; }
        }

        /// <summary>
        /// Null until InitMainManager has run.
        /// </summary>
        public Shell.Model.Main.IEaiMainManager EaiMainManager
        {
            get { return _importedEaiMainManagerObject; }
        }

        /// <summary>
        /// Returns the World reference.
        /// </summary>
        internal BkEWorld World
        {
            get { return (BkEWorld)base.World; }
        }
        #endregion

        #region Methods -----------------------------------------------------------------------------

        /// <summary>
        /// Releases the memory consumed by this object and its bank manager.
        /// </summary>
        public override void ReleaseMemory()
        {
            // The bank manager is released after this object, and it must have been created by
            // InitMainManager first.
            base.ReleaseMemory();
            _bankManager.ReleaseMemory();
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

        }

        #endregion

        #region Inner Class ------------------
        [Serializable]
        public new sealed class Factory : BkEMainManagerModel
        {
            public Factory(BkEModel model)
                : base(model, typeof(BkEMainManagerObject), "IBkEMainManager")
            {
                // Marks this factory as the root of the model.
                SetIsRoot();
                ConstructorUserCode();
            }

            public override UbiBaseObject NewInstance(Ubiquis.Kernel.Meta.UbiMainManager mainManager)
            {
                return (new BkEMainManagerObject(this, mainManager));
            }

            #region UserCode ---------------------------------------------------------------------------
            //	This block of user code is not touched by the buildStart, buildEnd update process.

            private void ConstructorUserCode()
            {
            }

            #endregion
        }
        #endregion

    }
}
