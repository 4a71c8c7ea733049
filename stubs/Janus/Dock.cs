// Stand-in for the Janus Windows Forms docking panels: panel groups laid out as a navigator (one group shown at a time,
// chosen by buttons), as tabs, or stacked; panels holding an inner container. Docking-layout data and cosmetic settings
// are accepted and only the dock side and size of top-level panels are used.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.UI.Dock
{
    public enum ActiveCaptionMode
    {
        Default, None, ActiveSelectedTab, CaptionAndTabPages
    }

    public enum PanelCaptionDisplayMode
    {
        Default, ActiveOnly
    }

    public enum PanelCaptionStyle
    {
        Default, Normal, VSNet, CollapseAlways
    }

    public enum PanelImageAlignment
    {
        Default, MiddleLeft
    }

    public enum PanelTextAlignment
    {
        Default, Justify
    }

    public enum PanelGroupStyle
    {
        Default, Tab, OutlookNavigator, HorizontalTiles, VerticalTiles, Office2003
    }

    public enum PanelDockStyle
    {
        Left, Right, Top, Bottom, Fill
    }

    public enum PanelDockState
    {
        Docked, Floating, AutoHide
    }

    public enum PanelInnerAreaStyle
    {
        Default, ContainerPanel, ControlContainer, Group, VSNet, UseMargins, UseInheritedSkin, UseFormatStyle
    }

    public enum TabDisplayMode
    {
        Default, IconAndActiveText, Text, Icon
    }

    public enum TabAlignment
    {
        Top, Bottom
    }

    public enum TabGroupStyle
    {
        Default, Office2003
    }

    public enum CaptionDoubleClickAction
    {
        Default, TogglePanelGroupStyle
    }

    public enum PanelVisualStyle
    {
        Standard, Windows2003
    }

    public class PanelActionCancelEventArgs : CancelEventArgs
    {
        public PanelActionCancelEventArgs( UIPanelBase panel )
        {
            Panel = panel;
        }

        public UIPanelBase Panel { get; }
    }

    public delegate void PanelActionCancelEventHandler( object sender, PanelActionCancelEventArgs e );

    public class PanelFormatStyle
    {
        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public TriState FontBold { get; set; }
    }

    public class PanelPaddingSettings
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    public class PanelSettings
    {
        public PanelFormatStyle ActiveCaptionFormatStyle { get; } = new PanelFormatStyle();
        public PanelFormatStyle CaptionFormatStyle { get; } = new PanelFormatStyle();
        public CaptionDoubleClickAction CaptionDoubleClickAction { get; set; }
        public PanelCaptionStyle CaptionStyle { get; set; }
        public bool CloseButtonVisible { get; set; }
        public PanelInnerAreaStyle InnerAreaStyle { get; set; }
    }

    public class UIPanelCollection : Collection<UIPanelBase>
    {
        private readonly UIPanelGroup owner;

        internal UIPanelCollection( UIPanelGroup owner )
        {
            this.owner = owner;
        }

        protected override void InsertItem( int index, UIPanelBase item )
        {
            base.InsertItem( index, item );
            if (owner != null)
            {
                owner.Controls.Add( item );
                owner.Controls.SetChildIndex( item, index );
                owner.PerformLayout();
            }
        }

        protected override void RemoveItem( int index )
        {
            UIPanelBase item = this[index];
            base.RemoveItem( index );
            owner?.Controls.Remove( item );
            owner?.PerformLayout();
        }

        protected override void ClearItems()
        {
            foreach (UIPanelBase item in this.ToArray())
            {
                owner?.Controls.Remove( item );
            }
            base.ClearItems();
            owner?.PerformLayout();
        }
    }

    /// <summary>A panel or group, with an optional caption bar showing its Text.</summary>
    public abstract class UIPanelBase : Control, ISupportInitialize
    {
        internal const int CaptionHeight = 20;
        private bool visible = true, closed;
        private UIPanelGroup parentGroup;

        public new event EventHandler VisibleChanged;

        public Guid Id { get; set; }
        public Image Image { get; set; }
        public ActiveCaptionMode ActiveCaptionMode { get; set; }
        public InheritableBoolean AutoHideButtonVisible { get; set; }
        public InheritableBoolean CloseButtonVisible { get; set; }
        public InheritableBoolean BorderCaption { get; set; }
        public InheritableBoolean BorderPanel { get; set; }
        public InheritableBoolean AllowPanelDrop { get; set; }
        public InheritableBoolean AllowPanelDrag { get; set; }
        public InheritableBoolean AllowResize { get; set; }
        public PanelCaptionDisplayMode CaptionDisplayMode { get; set; }
        public PanelFormatStyle CaptionFormatStyle { get; } = new PanelFormatStyle();
        public PanelCaptionStyle CaptionStyle { get; set; }
        public PanelImageAlignment ImageAlignment { get; set; }
        public PanelTextAlignment InfoTextAlignment { get; set; }
        public PanelInnerAreaStyle InnerAreaStyle { get; set; }
        public PanelDockStyle DockStyle { get; set; }
        public PanelDockState DockState { get; set; }
        public TabDisplayMode AutoHideTabDisplay { get; set; }
        public TabDisplayMode TabDisplay { get; set; }
        public bool ShowOutlookNavigatorConfigureMenu { get; set; }

        private InheritableBoolean captionVisible;

        public InheritableBoolean CaptionVisible
        {
            get => captionVisible;
            set { captionVisible = value; PerformLayout(); Invalidate(); }
        }

        public UIPanelGroup ParentGroup
        {
            get => Parent as UIPanelGroup ?? parentGroup;
            set => parentGroup = value;
        }

        public new bool Visible
        {
            get => visible;
            set
            {
                if (visible != value)
                {
                    visible = value;
                    Relayout();
                    VisibleChanged?.Invoke( this, EventArgs.Empty );
                }
            }
        }

        public virtual bool Closed
        {
            get => closed;
            set
            {
                closed = value;
                Relayout();
            }
        }

        public bool IsActive
        {
            get
            {
                UIPanelGroup g = Parent as UIPanelGroup;
                return g == null || !g.ShowsOne || g.SelectedPanel == this;
            }
        }

        /// <summary>Makes this panel the one shown by its group, then gives it the focus.</summary>
        public void Activate()
        {
            if (Parent is UIPanelGroup g && g.ShowsOne)
            {
                g.SelectPanel( this, true );
            }
            Focus();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal bool Shown => visible && !closed;

        internal int Weight = 0;

        /// <summary>Whether a caption bar is drawn at the top.</summary>
        internal virtual bool ShowCaption => CaptionVisible == InheritableBoolean.True;

        private void Relayout()
        {
            if (Parent is UIPanelGroup g)
            {
                g.PerformLayout();
                g.Invalidate();
            }
            else
            {
                base.Visible = Shown;
            }
        }

        protected override void OnTextChanged( EventArgs e )
        {
            base.OnTextChanged( e );
            Invalidate();
            Parent?.Invalidate();
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            if (ShowCaption)
            {
                Rectangle r = new Rectangle( 0, 0, Width, CaptionHeight );
                e.Graphics.FillRectangle( SystemBrushes.ActiveCaption, r );
                string text = Text;
                if (string.IsNullOrEmpty( text ) && this is UIPanelGroup g)
                {
                    text = (g.SelectedPanel ?? g.Panels.FirstOrDefault( p => p.Shown ))?.Text;
                }
                TextRenderer.DrawText( e.Graphics, text, CaptionFormatStyle.Font ?? Font, r, SystemColors.ActiveCaptionText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis );
            }
        }
    }

    /// <summary>A panel whose content is its inner container.</summary>
    public class UIPanel : UIPanelBase
    {
        private UIPanelInnerContainer inner;

        public UIPanelInnerContainer InnerContainer
        {
            get => inner;
            set
            {
                if (inner != null)
                {
                    Controls.Remove( inner );
                }
                inner = value;
                if (value != null)
                {
                    value.Dock = System.Windows.Forms.DockStyle.Fill;
                    Controls.Add( value );
                }
            }
        }

        internal override bool ShowCaption => CaptionVisible == InheritableBoolean.True
            || CaptionVisible == InheritableBoolean.Default && Parent is UIPanelGroup g && !g.ShowsOne;

        protected override void OnLayout( LayoutEventArgs e )
        {
            Padding p = new Padding( 0, ShowCaption ? CaptionHeight : 0, 0, 0 );
            if (Padding != p)
            {
                Padding = p;
            }
            base.OnLayout( e );
        }
    }

    public class UIPanelInnerContainer : Panel
    {
    }

    /// <summary>
    /// A group of panels. As a navigator or tab group it shows its selected panel and one button per shown panel;
    /// otherwise it stacks its shown panels from top to bottom.
    /// </summary>
    public class UIPanelGroup : UIPanelBase
    {
        private const int ButtonHeight = 28, TabHeight = 22;
        private UIPanelBase selected;

        public UIPanelGroup()
        {
            Panels = new UIPanelCollection( this );
            SetStyle( ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
        }

        public event PanelActionCancelEventHandler SelectedPanelChanging;

        public UIPanelCollection Panels { get; }
        public PanelGroupStyle GroupStyle { get; set; }
        public TabAlignment TabAlignment { get; set; }
        public bool StaticGroup { get; set; }

        internal bool ShowsOne => GroupStyle == PanelGroupStyle.OutlookNavigator || GroupStyle == PanelGroupStyle.Tab;

        public UIPanelBase SelectedPanel
        {
            get => selected;
            set
            {
                if (selected != value)
                {
                    selected = value;
                    PerformLayout();
                    Invalidate();
                }
            }
        }

        /// <summary>Selects a panel unless a SelectedPanelChanging handler cancels.</summary>
        public void SelectPanel( UIPanelBase panel, bool raiseEvents )
        {
            if (panel == selected)
            {
                return;
            }
            PanelActionCancelEventArgs e = new PanelActionCancelEventArgs( panel );
            if (raiseEvents)
            {
                SelectedPanelChanging?.Invoke( this, e );
            }
            if (!e.Cancel)
            {
                SelectedPanel = panel;
            }
        }

        public void SelectPanel( UIPanelBase panel )
        {
            SelectPanel( panel, true );
        }

        private List<UIPanelBase> ShownPanels => Panels.Where( p => p.Shown ).ToList();

        private Rectangle Content
        {
            get
            {
                Rectangle r = ClientRectangle;
                if (ShowCaption)
                {
                    r.Y += CaptionHeight;
                    r.Height -= CaptionHeight;
                }
                return r;
            }
        }

        /// <summary>The buttons (navigator) or tabs that choose the shown panel.</summary>
        private List<Tuple<UIPanelBase, Rectangle>> Buttons()
        {
            var list = new List<Tuple<UIPanelBase, Rectangle>>();
            if (!ShowsOne)
            {
                return list;
            }
            List<UIPanelBase> shown = ShownPanels;
            Rectangle c = Content;
            if (GroupStyle == PanelGroupStyle.OutlookNavigator)
            {
                for (int i = 0; i < shown.Count; i++)
                {
                    list.Add( Tuple.Create( shown[i], new Rectangle( c.X, c.Bottom - (shown.Count - i) * ButtonHeight, c.Width, ButtonHeight ) ) );
                }
            }
            else if (shown.Count > 1)
            {
                int w = Math.Max( 1, c.Width / shown.Count );
                int y = TabAlignment == TabAlignment.Bottom ? c.Bottom - TabHeight : c.Y;
                for (int i = 0; i < shown.Count; i++)
                {
                    list.Add( Tuple.Create( shown[i], new Rectangle( c.X + i * w, y, w, TabHeight ) ) );
                }
            }
            return list;
        }

        protected override void OnLayout( LayoutEventArgs e )
        {
            List<UIPanelBase> shown = ShownPanels;
            Rectangle c = Content;
            if (ShowsOne)
            {
                if (selected == null || !shown.Contains( selected ))
                {
                    selected = shown.FirstOrDefault();
                }
                var buttons = Buttons();
                if (GroupStyle == PanelGroupStyle.OutlookNavigator)
                {
                    c.Height -= buttons.Count * ButtonHeight;
                }
                else if (buttons.Count > 0)
                {
                    c.Height -= TabHeight;
                    c.Y += TabAlignment == TabAlignment.Bottom ? 0 : TabHeight;
                }
                foreach (UIPanelBase p in Panels)
                {
                    SetVisible( p, p == selected );
                }
                selected?.SetBounds( c.X, c.Y, c.Width, Math.Max( 0, c.Height ) );
            }
            else
            {
                int total = shown.Sum( p => p.Weight > 0 ? p.Weight : 100 ), y = c.Y;
                for (int i = 0; i < shown.Count; i++)
                {
                    int w = shown[i].Weight > 0 ? shown[i].Weight : 100;
                    int h = i == shown.Count - 1 ? c.Bottom - y : c.Height * w / Math.Max( 1, total );
                    shown[i].SetBounds( c.X, y, c.Width, Math.Max( 0, h ) );
                    y += h;
                }
                foreach (UIPanelBase p in Panels)
                {
                    SetVisible( p, p.Shown );
                }
            }
        }

        private static void SetVisible( UIPanelBase p, bool v )
        {
            Control c = p;
            if (c.Visible != v)
            {
                c.Visible = v;
            }
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            foreach (var b in Buttons())
            {
                bool sel = b.Item1 == selected;
                Rectangle r = b.Item2;
                e.Graphics.FillRectangle( sel ? SystemBrushes.ControlLight : SystemBrushes.Control, r );
                ControlPaint.DrawBorder3D( e.Graphics, r, sel ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner );
                int x = r.X + 4;
                if (b.Item1.Image != null)
                {
                    e.Graphics.DrawImage( b.Item1.Image, x, r.Y + (r.Height - 16) / 2, 16, 16 );
                    x += 20;
                }
                TextRenderer.DrawText( e.Graphics, b.Item1.Text, sel ? new Font( Font, FontStyle.Bold ) : Font,
                    new Rectangle( x, r.Y, r.Right - x, r.Height ), SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis );
            }
        }

        protected override void OnMouseClick( MouseEventArgs e )
        {
            base.OnMouseClick( e );
            var hit = Buttons().FirstOrDefault( b => b.Item2.Contains( e.Location ) );
            if (hit != null)
            {
                SelectPanel( hit.Item1, true );
            }
        }
    }

    /// <summary>Places its top-level panels in the container by the dock side and size of the layout data.</summary>
    public class UIPanelManager : Component, ISupportInitialize
    {
        private readonly Dictionary<Guid, Tuple<PanelDockStyle, Size>> docks = new Dictionary<Guid, Tuple<PanelDockStyle, Size>>();
        private readonly Dictionary<Guid, bool> visibility = new Dictionary<Guid, bool>();
        private readonly Dictionary<Guid, int> weights = new Dictionary<Guid, int>();

        public UIPanelManager( IContainer container )
        {
            container?.Add( this );
        }

        public UIPanelCollection Panels { get; } = new UIPanelCollection( null );
        public Control ContainerControl { get; set; }
        public PanelPaddingSettings PanelPadding { get; } = new PanelPaddingSettings();
        public PanelSettings DefaultPanelSettings { get; } = new PanelSettings();
        public TabGroupStyle DefaultTabGroupStyle { get; set; }
        public OfficeColorScheme OfficeColorScheme { get; set; }
        public PanelVisualStyle VisualStyle { get; set; }
        public Janus.Windows.Common.VisualStyleManager VisualStyleManager { get; set; }
        public string SettingsKey { get; set; }
        public string BuiltInTextsData { get; set; }
        public int SplitterSize { get; set; }
        public bool AllowAutoHideAnimation { get; set; }
        public bool AllowPanelDrag { get; set; }
        public bool AllowPanelDrop { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            EndPanelInfo();
        }

        public void BeginPanelInfo()
        {
        }

        public void AddDockPanelInfo( Guid id, PanelGroupStyle style, PanelDockStyle dock, bool staticGroup, Size size, bool visible )
        {
            docks[id] = Tuple.Create( dock, size );
            visibility[id] = visible;
        }

        public void AddDockPanelInfo( Guid id, PanelDockStyle dock, Size size, bool visible )
        {
            docks[id] = Tuple.Create( dock, size );
            visibility[id] = visible;
        }

        public void AddDockPanelInfo( Guid id, Guid parentId, int size, bool visible )
        {
            weights[id] = size;
        }

        public void AddDockPanelInfo( Guid id, Guid parentId, PanelGroupStyle style, bool staticGroup, int size, bool visible )
        {
            weights[id] = size;
        }

        public void AddFloatingPanelInfo( Guid id, PanelGroupStyle style, bool staticGroup, Point location, Size size, bool visible )
        {
        }

        public void AddFloatingPanelInfo( Guid id, Point location, Size size, bool visible )
        {
        }

        /// <summary>Docks the top-level panels: a lone panel fills its container.</summary>
        public void EndPanelInfo()
        {
            foreach (UIPanelBase p in Panels)
            {
                Apply( p );
                if (visibility.TryGetValue( p.Id, out bool visible ))
                {
                    p.Visible = visible;
                }
                if (Panels.Count == 1)
                {
                    p.Dock = System.Windows.Forms.DockStyle.Fill;
                }
                else if (docks.TryGetValue( p.Id, out var d ))
                {
                    p.Dock = (System.Windows.Forms.DockStyle)Enum.Parse( typeof( System.Windows.Forms.DockStyle ), d.Item1.ToString() );
                    if (d.Item1 == PanelDockStyle.Left || d.Item1 == PanelDockStyle.Right)
                    {
                        p.Width = d.Item2.Width;
                    }
                    else if (d.Item1 != PanelDockStyle.Fill)
                    {
                        p.Height = d.Item2.Height;
                    }
                }
            }
        }

        private void Apply( UIPanelBase p )
        {
            if (weights.TryGetValue( p.Id, out int w ))
            {
                p.Weight = w;
            }
            if (p is UIPanelGroup g)
            {
                foreach (UIPanelBase c in g.Panels)
                {
                    Apply( c );
                }
            }
        }
    }

    public static class UIPanelCollectionExtensions
    {
        public static void AddRange( this Collection<UIPanelBase> panels, UIPanelBase[] items )
        {
            foreach (UIPanelBase p in items)
            {
                panels.Add( p );
            }
        }
    }
}
