// Stand-in for the shared Janus Windows Forms types: the UI enums, the visual style manager and colour schemes (no effect),
// the ribbon status bar over StatusStrip and the office form adorner (no effect).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.UI
{
    public enum InheritableBoolean
    {
        Default, True, False
    }

    public enum TriState
    {
        Empty, True, False
    }

    public enum OfficeColorScheme
    {
        Custom, Blue, Silver, Black, Green, ExplorerBar, System
    }

    public enum Appearance
    {
        Normal, Flat, FlatBorderless
    }

    public enum BorderStyle
    {
        None, Flat, Sunken, Raised, RaisedLight3D, SunkenLight3D
    }

    public enum DropDownAnimation
    {
        None, Fade, Slide, System
    }
}

namespace Janus.Windows.Common
{
    public enum OfficeColorScheme
    {
        Custom, Blue, Silver, Black, Green
    }

    public enum VisualStyle
    {
        Standard, Office2003, OfficeXP, Office2007, VS2005
    }

    public class VisualStyleManager : Component
    {
        public VisualStyleManager( IContainer container )
        {
            container?.Add( this );
        }

        public Collection<JanusColorScheme> ColorSchemes { get; } = new Collection<JanusColorScheme>();
    }

    public class JanusColorScheme
    {
        public string Name { get; set; }
        public Color HighlightTextColor { get; set; }
        public OfficeColorScheme OfficeColorScheme { get; set; }
        public Color OfficeCustomColor { get; set; }
        public VisualStyle VisualStyle { get; set; }
    }
}

namespace Janus.Windows.Ribbon
{
    public enum OfficeColorScheme
    {
        Custom, Blue, Silver, Black, Green, ExplorerBar
    }

    public enum VisualStyle
    {
        Office2007, Office2010
    }

    public enum CommandSizeStyle
    {
        Default, Small, Large, ImageAndText
    }

    public enum CommandStyle
    {
        Default, Label, ImageOnly, TextOnly
    }

    public abstract class CommandBase : Component
    {
        internal readonly ToolStripStatusLabel Item = new ToolStripStatusLabel();

        public string Key { get; set; }
        public string Name { get; set; }
        public CommandSizeStyle SizeStyle { get; set; }
        public CommandStyle Style { get; set; }
        public bool AllowAddToQuickAccessBar { get; set; }

        public string Text
        {
            get => Item.Text;
            set => Item.Text = value;
        }

        public bool Visible
        {
            get => Item.Available;
            set => Item.Available = value;
        }

        public Image Image
        {
            get => Item.Image;
            set => Item.Image = value;
        }

        public Rectangle Bounds => Item.Bounds;
    }

    public class LabelCommand : CommandBase
    {
    }

    public class CommandCollection : Collection<CommandBase>
    {
        private readonly Action<CommandBase> added;

        internal CommandCollection( Action<CommandBase> added )
        {
            this.added = added;
        }

        public void AddRange( CommandBase[] commands )
        {
            foreach (CommandBase c in commands)
            {
                Add( c );
            }
        }

        protected override void InsertItem( int index, CommandBase item )
        {
            base.InsertItem( index, item );
            added( item );
        }
    }

    public class SuperTipSettings
    {
        public int AutoPopDelay { get; set; }
        public ImageList ImageList { get; set; }
    }

    /// <summary>A status bar with commands on the left and on the right.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        private readonly ToolStripStatusLabel spring = new ToolStripStatusLabel { Spring = true };

        public RibbonStatusBar()
        {
            Items.Add( spring );
            LeftPanelCommands = new CommandCollection( c => Items.Insert( Items.IndexOf( spring ), c.Item ) );
            RightPanelCommands = new CommandCollection( c => Items.Add( c.Item ) );
        }

        public CommandCollection LeftPanelCommands { get; }
        public CommandCollection RightPanelCommands { get; }
        public SuperTipSettings SuperTipComponent { get; } = new SuperTipSettings();
        public bool UseCompatibleTextRendering { get; set; }

        public bool ShowToolTips
        {
            get => ShowItemToolTips;
            set => ShowItemToolTips = value;
        }
        public VisualStyle VisualStyle { get; set; }
        public OfficeColorScheme OfficeColorScheme { get; set; }
        public Color OfficeCustomColor { get; set; }
    }

    public class OfficeFormAdorner : Component, ISupportInitialize
    {
        public OfficeFormAdorner( IContainer container )
        {
            container?.Add( this );
        }

        public Form Form { get; set; }
        public OfficeColorScheme OfficeColorScheme { get; set; }
        public Color OfficeCustomColor { get; set; }
        public bool EnableGlassEffect { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
