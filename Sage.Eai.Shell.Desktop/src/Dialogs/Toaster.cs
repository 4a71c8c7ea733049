using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Eai.Shell.Model.Services;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Notification window shown for a few seconds in the lower right corner of the screen, without
    /// taking the focus. One instance serves the whole application. A click on the window raises its
    /// Click event; the title is a link (_labelSplashTitle) that the main form follows to the item.
    /// </summary>
    public class Toaster : Form
    {
        private const int DisplayMilliseconds = 8000;

        private static Toaster _instance;

        internal LinkLabel _labelSplashTitle;
        private Label _labelMessage;
        private Timer _timer;

        private Toaster()
        {
            InitializeComponent();
        }

        public static Toaster Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                    _instance = new Toaster();
                return _instance;
            }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// strTab (eight entries): [0] the type of the item, shown as the title; [1] to [6] the
        /// message lines, empty ones skipped; [7] the item's id, which only the main form reads.
        /// </summary>
        public void ShowSplash(string[] strTab)
        {
            _labelSplashTitle.Text = string.IsNullOrEmpty(strTab[0]) ? ServiceCapabilities.Instance.FullApplicationName : strTab[0];
            _labelMessage.Text = string.Join(Environment.NewLine, strTab.Skip(1).Take(6).Where(line => !string.IsNullOrEmpty(line)).ToArray());
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 8, area.Bottom - Height - 8);
            _timer.Stop();
            if (!Visible)
                Show();
            _timer.Start();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
            Hide();
        }

        private void InitializeComponent()
        {
            _labelSplashTitle = new LinkLabel { Location = new Point(8, 6), Size = new Size(284, 20), Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold) };
            _labelMessage = new Label { Location = new Point(8, 30), Size = new Size(284, 72) };
            // A click anywhere on the message counts as a click on the window.
            _labelMessage.Click += delegate(object sender, EventArgs e) { OnClick(e); };
            _timer = new Timer { Interval = DisplayMilliseconds };
            _timer.Tick += _timer_Tick;
            BackColor = Color.White;
            ClientSize = new Size(300, 110);
            Controls.AddRange(new Control[] { _labelSplashTitle, _labelMessage });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
        }
    }
}
