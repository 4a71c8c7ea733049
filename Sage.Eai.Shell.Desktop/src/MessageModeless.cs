/*
 * Shows a fixed-border window with a title and a message, and can be shown and closed from any
 * thread. `ShowModeless` displays it without blocking the caller. `StopModeless` disposes it,
 * after which it cannot be shown again.
 */
using System.Windows.Forms;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Window displaying a waiting message.
    /// </summary>
    public partial class MessageModeless : Form
    {
        public MessageModeless(string title, string text)
        {
            InitializeComponent();
            _labelText.Text = text;
            this.Text = title;
        }

        internal delegate void ShowDelegate();
        public void ShowModeless()
        {
            // `Invoke` runs `Show` on the thread that owns the window handle and waits for it to
            // finish.
            if (this.InvokeRequired)
            {
                this.Invoke((ShowDelegate)Show);
            }
            else
            {
                Show();
            }

        }

        internal delegate void DisposeDelegate();

        public void StopModeless()
        {
            // Skips a repeated stop once the form is already disposed.
            if (!this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((DisposeDelegate)Dispose);
                }
                else
                {
                    Dispose();
                }
            }
        }
    }
}
