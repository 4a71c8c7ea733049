/*
 * Wraps a Janus dock panel group so that closing it through the Closed property can be vetoed by
 * handlers of a Closing event.
 */
namespace Eai.Shell.Desktop
{
    internal class EaiUIPanelGroup : Janus.Windows.UI.Dock.UIPanelGroup
    {
        internal class ClosingEventArgs : System.EventArgs
        {
            /// <summary>
            /// Starts false; a handler sets it true to keep the group open.
            /// </summary>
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
            // Assigning true asks the listeners and then closes the group unless one
            // cancels; assigning false reopens it.
            set
            {
                if (!value)
                {
                    // Reopening raises no event, so handlers cannot block it.
                    base.Closed = false;
                    return;
                }
                ClosingEventArgs e = new ClosingEventArgs();
                if (Closing != null)
                {
                    Closing(this, e);
                    // All handlers share one args object, so a later handler can clear a cancel
                    // set by an earlier one.
                    base.Closed = !e.Cancel;
                }
                else
                    base.Closed = true;
            }
        }
    }
}
