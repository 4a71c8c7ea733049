// Stand-in for the Janus Windows Forms command bars: commands, menus, toolbars and context menus over ToolStrip,
// ToolStripMenuItem and ContextMenuStrip. Base commands live in the manager's Commands; bars and menus hold link objects
// with the same Key, and a click on a link raises the link's Click, the base command's Click and the manager's CommandClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
    public enum CommandType
    {
        Command, Separator, ToggleButton, ControlContainer
    }

    public enum CommandStyle
    {
        Default, Image, Text, TextImage
    }

    public enum CommandBarType
    {
        ToolBar, Menu, MenuBar
    }

    public delegate void CommandEventHandler( object sender, CommandEventArgs e );

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs( UICommand command )
        {
            Command = command;
        }

        public UICommand Command { get; }
    }

    public class UICommandCollection : Collection<UICommand>
    {
        public UICommand this[string key] => this.FirstOrDefault( c => c.Key == key );

        public void AddRange( UICommand[] commands )
        {
            foreach (UICommand c in commands)
            {
                Add( c );
            }
        }

        internal Action Changed;
        internal UICommandManager Manager;

        protected override void InsertItem( int index, UICommand item )
        {
            base.InsertItem( index, item );
            if (Manager != null)
            {
                item.CommandManager = Manager;
            }
            Changed?.Invoke();
        }

        protected override void RemoveItem( int index )
        {
            base.RemoveItem( index );
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    public class UICommand
    {
        private string text;
        private Image image;
        private InheritableBoolean enabled, visible, isChecked;
        private string toolTip;

        // A command made with its key alone has no text of its own: a link shows its base command's.
        public UICommand( string key )
            : this( key, null )
        {
        }

        public UICommand( string key, string text )
            : this( key, text, -1 )
        {
        }

        public UICommand( string key, string text, CommandType type )
            : this( key, text )
        {
            CommandType = type;
        }

        public UICommand( string key, string text, int imageIndex )
        {
            Key = key;
            this.text = text;
            ImageIndex = imageIndex;
            Commands.Changed = () => UICommandManager.Sync( Key, true );
        }

        public UICommand( string key, string text, int imageIndex, Shortcut shortcut )
            : this( key, text, imageIndex )
        {
            Shortcut = shortcut;
        }

        public event CommandEventHandler Click;

        public string Key { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; }
        public Shortcut Shortcut { get; set; }
        public CommandType CommandType { get; set; }
        public CommandStyle CommandStyle { get; set; }
        public UICommandManager CommandManager { get; set; }
        public UICommandCollection Commands { get; } = new UICommandCollection();

        public string Text
        {
            get => text;
            set { text = value; Changed(); }
        }

        public Image Image
        {
            get => image;
            set { image = value; Changed(); }
        }

        public string ToolTipText
        {
            get => toolTip;
            set { toolTip = value; Changed(); }
        }

        public InheritableBoolean Enabled
        {
            get => enabled;
            set { enabled = value; Changed(); }
        }

        public InheritableBoolean Visible
        {
            get => visible;
            set { visible = value; Changed(); }
        }

        public InheritableBoolean Checked
        {
            get => isChecked;
            set { isChecked = value; Changed(); }
        }

        public void PerformClick()
        {
            OnClick( this );
        }

        internal void OnClick( UICommand command )
        {
            Click?.Invoke( this, new CommandEventArgs( command ) );
        }

        private void Changed()
        {
            UICommandManager.Sync( Key, false );
        }

        public override string ToString()
        {
            return Key;
        }
    }

    /// <summary>Holds the base commands and raises their Click when any link with the same key is clicked.</summary>
    public class UICommandManager : Component, ISupportInitialize
    {
        private static readonly List<UICommandManager> All = new List<UICommandManager>();
        private Control container;

        public UICommandManager()
        {
            Commands.Manager = this;
            lock (All)
            {
                All.Add( this );
            }
        }

        public UICommandManager( IContainer container )
            : this()
        {
            container?.Add( this );
        }

        public event CommandEventHandler CommandClick;

        public UICommandCollection Commands { get; } = new UICommandCollection();
        public UICommandBarCollection CommandBars { get; } = new UICommandBarCollection();
        public UIContextMenuCollection ContextMenus { get; } = new UIContextMenuCollection();
        public UIContextMenu EditContextMenu { get; } = new UIContextMenu();
        public ImageList ImageList { get; set; }
        public UIRebar TopRebar { get; set; }
        public UIRebar BottomRebar { get; set; }
        public UIRebar LeftRebar { get; set; }
        public UIRebar RightRebar { get; set; }
        public Guid Id { get; set; }
        public string BuiltInTextsData { get; set; }
        public InheritableBoolean AllowCustomize { get; set; }
        public InheritableBoolean ShowAddRemoveButton { get; set; }
        public InheritableBoolean ShowCustomizeButton { get; set; }
        public bool ShowQuickCustomizeMenu { get; set; }
        public bool ShowToolTipOnMenus { get; set; }
        public bool ShowToolTips { get; set; }
        public OfficeColorScheme OfficeColorScheme { get; set; }
        public Janus.Windows.Common.VisualStyleManager VisualStyleManager { get; set; }

        /// <summary>The form whose keys trigger the commands' shortcuts.</summary>
        public Control ContainerControl
        {
            get => container;
            set
            {
                container = value;
                if (value is Form form)
                {
                    form.KeyPreview = true;
                    form.KeyDown += OnFormKeyDown;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Sync( null, true );
        }

        protected override void Dispose( bool disposing )
        {
            lock (All)
            {
                All.Remove( this );
            }
            base.Dispose( disposing );
        }

        internal UICommand Base( UICommand link )
        {
            return Commands.Contains( link ) ? link : Commands[link.Key];
        }

        internal bool IsEnabled( UICommand link )
        {
            return Effective( link.Enabled, Base( link )?.Enabled );
        }

        internal bool IsVisible( UICommand link )
        {
            return Effective( link.Visible, Base( link )?.Visible );
        }

        private static bool Effective( InheritableBoolean own, InheritableBoolean? inherited )
        {
            return own != InheritableBoolean.Default ? own == InheritableBoolean.True : inherited != InheritableBoolean.False;
        }

        /// <summary>Raises the link's Click, the base command's Click and CommandClick.</summary>
        internal void Raise( UICommand link )
        {
            UICommand command = Base( link ) ?? link;
            if (command != link)
            {
                link.OnClick( command );
            }
            command.OnClick( command );
            CommandClick?.Invoke( this, new CommandEventArgs( command ) );
        }

        private void OnFormKeyDown( object sender, KeyEventArgs e )
        {
            Keys keys = e.KeyData;
            bool plain = (keys & (Keys.Control | Keys.Alt)) == 0 && (keys & Keys.KeyCode) < Keys.F1;
            if (keys == Keys.None || plain && ((Form)sender).ActiveControl is TextBoxBase)
            {
                return;
            }
            UICommand command = Commands.FirstOrDefault( c => c.Shortcut != Shortcut.None && (Keys)c.Shortcut == keys );
            if (command != null && IsEnabled( command ) && IsVisible( command ))
            {
                e.Handled = true;
                Raise( command );
            }
        }

        /// <summary>Brings the rendered items of every manager up to date with the commands of the given key (null: all).</summary>
        internal static void Sync( string key, bool children )
        {
            UICommandManager[] managers;
            lock (All)
            {
                managers = All.ToArray();
            }
            foreach (UICommandManager m in managers)
            {
                foreach (UICommandBar bar in m.CommandBars)
                {
                    m.Sync( bar.Items, key, children );
                }
            }
        }

        private void Sync( ToolStripItemCollection items, string key, bool children )
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Tag is UICommand link && (key == null || link.Key == key))
                {
                    Apply( item, link, children );
                }
                else if (item is ToolStripDropDownItem dd && dd.DropDown.Visible)
                {
                    Sync( dd.DropDownItems, key, children );
                }
            }
        }

        internal ToolStripItem Render( UICommand link, bool inMenu )
        {
            if (link.CommandType == CommandType.Separator)
            {
                return new ToolStripSeparator { Tag = link, Available = IsVisible( link ) };
            }
            ToolStripItem item;
            if (inMenu)
            {
                item = new ToolStripMenuItem();
            }
            else if (Children( link ).Count > 0)
            {
                item = new ToolStripDropDownButton();
            }
            else
            {
                item = new ToolStripButton();
            }
            item.Tag = link;
            if (item is ToolStripDropDownItem dd)
            {
                dd.DropDownOpening += ( s, e ) => Fill( dd, link );
            }
            item.Click += ( s, e ) =>
            {
                if (!(item is ToolStripDropDownItem d) || d.DropDownItems.Count == 0)
                {
                    Raise( link );
                }
            };
            Apply( item, link, true );
            return item;
        }

        private UICommandCollection Children( UICommand link )
        {
            UICommand b = Base( link );
            return link.Commands.Count > 0 || b == null ? link.Commands : b.Commands;
        }

        private void Fill( ToolStripDropDownItem dd, UICommand link )
        {
            dd.DropDownItems.Clear();
            foreach (UICommand child in Children( link ))
            {
                dd.DropDownItems.Add( Render( child, true ) );
            }
        }

        private void Apply( ToolStripItem item, UICommand link, bool children )
        {
            UICommand b = Base( link );
            item.Available = IsVisible( link );
            if (item is ToolStripSeparator)
            {
                return;
            }
            item.Enabled = IsEnabled( link );
            item.Text = link.Text ?? b?.Text;
            Image image = link.Image ?? b?.Image;
            int index = link.ImageIndex >= 0 ? link.ImageIndex : b?.ImageIndex ?? -1;
            if (image == null && ImageList != null && index >= 0 && index < ImageList.Images.Count)
            {
                image = ImageList.Images[index];
            }
            item.Image = image;
            item.ToolTipText = link.ToolTipText ?? b?.ToolTipText ?? item.Text?.Replace( "&", "" );
            CommandStyle style = link.CommandStyle != CommandStyle.Default ? link.CommandStyle : b?.CommandStyle ?? CommandStyle.Default;
            if (item is ToolStripMenuItem mi)
            {
                Shortcut sc = link.Shortcut != Shortcut.None ? link.Shortcut : b?.Shortcut ?? Shortcut.None;
                mi.ShortcutKeyDisplayString = sc == Shortcut.None ? null : TypeDescriptor.GetConverter( typeof( Keys ) ).ConvertToString( (Keys)sc );
                mi.Checked = (link.Checked != InheritableBoolean.Default ? link.Checked : b?.Checked) == InheritableBoolean.True;
            }
            else
            {
                item.DisplayStyle = image == null || style == CommandStyle.Text ? ToolStripItemDisplayStyle.Text
                    : style == CommandStyle.TextImage ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            }
            if (children && item is ToolStripDropDownItem dd && !dd.DropDown.Visible)
            {
                Fill( dd, link );
            }
        }
    }

    /// <summary>A menu bar or toolbar showing the links of its Commands.</summary>
    public class UICommandBar : ToolStrip, ISupportInitialize
    {
        private UICommandManager manager;

        public UICommandBar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Commands.Changed = Rebuild;
        }

        public UICommandCollection Commands { get; } = new UICommandCollection();
        public string Key { get; set; }
        public CommandBarType CommandBarType { get; set; }
        public int RowIndex { get; set; }
        public bool FullRow { get; set; }
        public InheritableBoolean AllowClose { get; set; }
        public InheritableBoolean AllowCustomize { get; set; }
        public InheritableBoolean LockCommandBar { get; set; }
        public InheritableBoolean ShowAddRemoveButton { get; set; }
        public InheritableBoolean ShowCustomizeButton { get; set; }
        public InheritableBoolean ShowToolTips { get; set; }
        public OfficeColorScheme OfficeColorScheme { get; set; }

        public UICommandManager CommandManager
        {
            get => manager;
            set
            {
                manager = value;
                if (!value.CommandBars.Contains( this ))
                {
                    value.CommandBars.Add( this );
                }
                Rebuild();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void Rebuild()
        {
            Items.Clear();
            if (manager == null)
            {
                return;
            }
            bool menu = CommandBarType != CommandBarType.ToolBar;
            foreach (UICommand link in Commands)
            {
                Items.Add( manager.Render( link, menu ) );
            }
        }
    }

    public class UICommandBarCollection : Collection<UICommandBar>
    {
        public void AddRange( UICommandBar[] bars )
        {
            foreach (UICommandBar b in bars)
            {
                if (!Contains( b ))
                {
                    Add( b );
                }
            }
        }
    }

    public class UIContextMenuCollection : Collection<UIContextMenu>
    {
        public void AddRange( UIContextMenu[] menus )
        {
            foreach (UIContextMenu m in menus)
            {
                Add( m );
            }
        }
    }

    /// <summary>A context menu built from its Commands each time it is shown.</summary>
    public class UIContextMenu : Component, ISupportInitialize
    {
        private static UICommandManager detached;
        private readonly ContextMenuStrip strip = new ContextMenuStrip();

        public UICommandCollection Commands { get; } = new UICommandCollection();
        public UICommandManager CommandManager { get; set; }
        public string Key { get; set; }
        public DropDownAnimation Animation { get; set; }

        public void Show( Control control, Point point )
        {
            UICommandManager m = CommandManager ?? (detached ?? (detached = new UICommandManager()));
            strip.Items.Clear();
            foreach (UICommand link in Commands)
            {
                strip.Items.Add( m.Render( link, true ) );
            }
            strip.Show( control, point );
        }

        public void Show( Control control )
        {
            Show( control, control.PointToClient( Cursor.Position ) );
        }

        public void BeginInit() {}

        public void EndInit() {}

        protected override void Dispose( bool disposing )
        {
            strip.Dispose();
            base.Dispose( disposing );
        }
    }

    /// <summary>A docked strip that stacks its command bars one under the other.</summary>
    public class UIRebar : Panel, ISupportInitialize
    {
        public UIRebar()
        {
            CommandBars = new UIRebarBars( this );
        }

        public UIRebarBars CommandBars { get; }
        public UICommandManager CommandManager { get; set; }
        public OfficeColorScheme OfficeColorScheme { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnLayout( LayoutEventArgs e )
        {
            int y = 0;
            foreach (Control c in Controls)
            {
                if (c.Visible)
                {
                    c.SetBounds( 0, y, ClientSize.Width, c.PreferredSize.Height );
                    y += c.Height;
                }
            }
        }

        public class UIRebarBars : Collection<UICommandBar>
        {
            private readonly UIRebar owner;

            internal UIRebarBars( UIRebar owner )
            {
                this.owner = owner;
            }

            public void AddRange( UICommandBar[] bars )
            {
                foreach (UICommandBar b in bars)
                {
                    Add( b );
                    if (!owner.Controls.Contains( b ))
                    {
                        owner.Controls.Add( b );
                    }
                }
            }
        }
    }
}
