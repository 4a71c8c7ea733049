namespace Eai.Shell.Desktop
{
    internal class EaiUIPanelGroup : Janus.Windows.UI.Dock.UIPanelGroup
    {
        internal class ClosingEventArgs : System.EventArgs
        {
            internal bool Cancel;
        }

        internal delegate void ClosingEventHandler(object sender, ClosingEventArgs e);

        internal event ClosingEventHandler Closing;

        public override bool Closed
        {
            get
            {
                return base.Closed;
            }
            // Any assignment, even false, asks the listeners and then closes the group unless one
            // cancels.
            set
            {
                ClosingEventArgs e = new ClosingEventArgs();
                if (Closing != null)
                {
                    Closing(this, e);
                    // Every listener shares one args object, so a later handler can overwrite an
                    // earlier handler's Cancel.
                    base.Closed = !e.Cancel;
                }
                else
                    base.Closed = true;
            }
        }
    }
}
