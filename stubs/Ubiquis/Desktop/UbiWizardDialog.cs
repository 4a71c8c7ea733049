// Stand-in for the Ubiquis framework's wizard host: a dialog that shows the pages one at a time with
// Précédent / Suivant / Terminer / Annuler buttons. The pages are UserControls implementing
// IUbiNamedWizardPage; each names the page that follows it, and Précédent goes back through the pages seen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ubiquis.Desktop.Wizard
{
    /// <summary>A wizard page that names itself and the page after it.</summary>
    public interface IUbiNamedWizardPage
    {
        string PageName { get; }
        /// <summary>The PageName of the next page; empty on the last page.</summary>
        string NextPageName { get; }
        /// <summary>Called when Suivant or Terminer is clicked; false keeps the page.</summary>
        bool IsValid();
        bool AllowsFinish();
        bool AllowsPrevious();
        bool AllowsCancel();
        void PageEnter( bool forwardDirection );
        void PageLeave( bool forwardDirection );
    }

    /// <summary>What the wizard does when it ends.</summary>
    public interface IUbiWizardHandler
    {
        /// <summary>Called by Terminer; true closes the wizard with OK.</summary>
        bool Finish();
        /// <summary>Called by Annuler or the close box; true closes the wizard with Cancel.</summary>
        bool Cancel();
    }

    public class UbiWizardDialog : Form
    {
        readonly IUbiWizardHandler _handler;
        readonly Stack<IUbiNamedWizardPage> _history = new Stack<IUbiNamedWizardPage>();
        readonly Panel _pagePanel = new Panel { Dock = DockStyle.Fill };
        readonly FlowLayoutPanel _buttonBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding( 6 ) };
        readonly Button _buttonPrevious = new Button { Text = "< Précédent", Width = 90 };
        readonly Button _buttonNext = new Button { Text = "Suivant >", Width = 90 };
        readonly Button _buttonFinish = new Button { Text = "Terminer", Width = 90 };
        readonly Button _buttonCancel = new Button { Text = "Annuler", Width = 90 };
        IList _pages;
        IUbiNamedWizardPage _current;
        bool _finished;

        public UbiWizardDialog( IUbiWizardHandler handler )
        {
            _handler = handler;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            _buttonBar.Controls.AddRange( new Control[] { _buttonCancel, _buttonFinish, _buttonNext, _buttonPrevious } );
            Controls.Add( _pagePanel );
            Controls.Add( _buttonBar );
            ClientSize = new Size( 553, 388 + _buttonBar.Height );
            _buttonPrevious.Click += _previous;
            _buttonNext.Click += _next;
            _buttonFinish.Click += _finish;
            _buttonCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
        }

        /// <summary>The pages (UserControls implementing IUbiNamedWizardPage); the first one opens the wizard.</summary>
        public IList Pages
        {
            get { return _pages; }
            set
            {
                _pages = value;
                Size size = Size.Empty;
                foreach ( Control page in value )
                    size = new Size( Math.Max( size.Width, page.Width ), Math.Max( size.Height, page.Height ) );
                if ( !size.IsEmpty )
                    ClientSize = new Size( size.Width, size.Height + _buttonBar.Height );
            }
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            if ( _pages != null && _pages.Count > 0 )
                _show( (IUbiNamedWizardPage)_pages[0], true );
            else
                _updateButtons();
        }

        protected override void OnFormClosing( FormClosingEventArgs e )
        {
            // Any close that is not Terminer is a cancel, which the page and the handler may refuse.
            if ( !_finished && ( ( _current != null && !_current.AllowsCancel() ) || !_handler.Cancel() ) )
            {
                e.Cancel = true;
                DialogResult = DialogResult.None;
            }
            base.OnFormClosing( e );
        }

        IUbiNamedWizardPage _find( string name )
        {
            if ( string.IsNullOrEmpty( name ) || _pages == null )
                return null;
            foreach ( IUbiNamedWizardPage page in _pages )
                if ( page.PageName == name )
                    return page;
            return null;
        }

        void _show( IUbiNamedWizardPage page, bool forwardDirection )
        {
            Control control = (Control)page;
            control.Dock = DockStyle.Fill;
            _pagePanel.Controls.Clear();
            _pagePanel.Controls.Add( control );
            _current = page;
            page.PageEnter( forwardDirection );
            _updateButtons();
        }

        void _updateButtons()
        {
            _buttonPrevious.Enabled = _current != null && _history.Count > 0 && _current.AllowsPrevious();
            _buttonNext.Enabled = _current != null && _find( _current.NextPageName ) != null;
            _buttonFinish.Enabled = _current != null && _current.AllowsFinish();
            _buttonCancel.Enabled = _current == null || _current.AllowsCancel();
        }

        void _previous( object sender, EventArgs e )
        {
            _current.PageLeave( false );
            _show( _history.Pop(), false );
        }

        void _next( object sender, EventArgs e )
        {
            if ( !_current.IsValid() )
                return;
            IUbiNamedWizardPage next = _find( _current.NextPageName );
            if ( next == null )
                return;
            _current.PageLeave( true );
            _history.Push( _current );
            _show( next, true );
        }

        void _finish( object sender, EventArgs e )
        {
            if ( !_current.IsValid() )
                return;
            _current.PageLeave( true );
            if ( _handler.Finish() )
            {
                _finished = true;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
