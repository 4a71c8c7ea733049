/*
 * Provides the "Administration" desktop service, whose UI adds a "Droits" rights page to the main
 * window. RegisterUI calls DisplayUI, which runs _displayUI on the main form's thread, queuing it
 * with BeginInvoke when called from another thread. _displayUI asks the desktop manager for a
 * group bar item, builds a group view item around a new EaiRightsPage and adds it while the form's
 * layout is suspended. The service returns null for its shared manager, and its configuration,
 * refresh and dispose members have empty bodies.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Services;
using System;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.GridEX;
using System.Linq;
using Janus.Windows.UI.Dock;
using Eai.Shell.Kernel;


namespace Eai.Shell.Desktop
{
    public class EaiRightsService : EaiDesktopService, IDisposable
    {        
        public override string Name 
        {
           get { return "Administration"; }
        }

        public override string Version
        {
           get { return "1"; }
        }

        public override string Description
        {
            get { return "Administration"; }
       }

        /// <summary>
        /// Holds the page built by the latest run of _displayUI; each run replaces it with a new
        /// instance.
        /// </summary>
        private EaiRightsPage _page;

        protected void InitializeWorld()
        {
        }






        public EaiRightsService(EaiDesktopManager desktopManager)
            : base(desktopManager)
        {
        }


        protected void InitializeMainManager()
        {
        }

        public override void RegisterUI()
        {
            DisplayUI();
        }



        public override Eai.Shell.Model.Shared.IEaiSharedManager SharedManager
        {
            get
            {
                return null;
            }
        }



        #region Methodes / Fonctions

        /// <summary>
        /// Definition d'un delegue de méthode <see cref="DisplayUI"/>
        /// </summary>
        public delegate void DisplayUIDelegate();



        #endregion


        public override void ConfigurationWindow()
        {
        }



        public override void RefreshAllPages(object from)
        {
        }

        /// <summary>
        /// Adds an "Administration" group bar item, passing false and 0, and returns the int that
        /// AddGroupBarItem gives back; _displayUI passes that value as the first argument of the
        /// group view item.
        /// </summary>
        public int GetDeclarationsTag(EaiDesktopManager desktopManager)
        {
            EaiGroupBarItemInfo item = new EaiGroupBarItemInfo("Administration");
            return desktopManager.AddGroupBarItem(item, false, 0);
        }

        #region EaiService Membres

        /// <summary>
        /// Affiche l'interface utilisateur du service
        /// </summary>
        public override void DisplayUI()
        {           
            // Off the UI thread, BeginInvoke queues _displayUI and returns without waiting, so the
            // page may not exist yet when DisplayUI returns.
            if (DesktopManager.MainForm.InvokeRequired)
            {
                DesktopManager.MainForm.BeginInvoke(new DisplayUIDelegate(_displayUI));
            }
            else
            {
                _displayUI();
            }
        }

        /// <summary>
        /// [INTERNAL] Affiche l'interface du service
        /// </summary>
        private void _displayUI()
        {
            // The layout is suspended while the group is added and resumed afterwards.
            DesktopManager.MainForm.SuspendLayout();
            // Both image lists come from this resources object, and ImageIndex 0 below selects the
            // first image in them.
            DesktopResources resources = new DesktopResources();

            _page = new EaiRightsPage();
            EaiGroupViewItemInfo groupViewItemInfo = null;
            // GetDeclarationsTag runs on every display, so the group bar item is requested again
            // each time DisplayUI is called.
            groupViewItemInfo = new EaiGroupViewItemInfo(GetDeclarationsTag(DesktopManager), "Droits");
            groupViewItemInfo.LargeImageList = resources.LargeImageList;
            groupViewItemInfo.SmallImageList = resources.SmallImageList;
            groupViewItemInfo.ImageIndex = 0;
            // The new page is the control the group view item shows, and the item is added before
            // ResumeLayout so the form lays out once.
            groupViewItemInfo.Control = _page;
            groupViewItemInfo.Tag = "dROITS";
            DesktopManager.AddGroupViewItem(groupViewItemInfo, true);
            DesktopManager.MainForm.ResumeLayout();
        }

        #endregion


        #region IDisposable Membres
        public void Dispose()
        {
        }
        #endregion
    }

   
}
