// Stand-in for the Syncfusion chart control that the archives save dialog keeps hidden and disabled, and for the flow
// layout manager that the pages' designer code attaches to their button panels: the settings are kept and have no effect.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Syncfusion.Drawing
{
    public class BrushInfo
    {
        public BrushInfo( Color color )
        {
            BackColor = color;
        }

        public Color BackColor { get; }
    }
}

namespace Syncfusion.Windows.Forms.Chart
{
    using Syncfusion.Drawing;

    public enum ChartOrientation
    {
        Horizontal, Vertical
    }

    public enum ChartDock
    {
        Top, Bottom, Left, Right, Floating
    }

    public enum ChartLegendRepresentationType
    {
        None, SeriesImage, Rectangle, Circle
    }

    public enum ChartSeriesType
    {
        Line, Bar, Column, Pie
    }

    public class ChartArea
    {
        public BrushInfo BackInterior { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
    }

    public class ChartLegend
    {
        public int TabIndex { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public bool IsWindowLess { get; set; }
        public Point Location { get; set; }
        public ChartOrientation Orientation { get; set; }
        public ChartDock Position { get; set; }
        public ChartLegendRepresentationType RepresentationType { get; set; }
        public bool Visible { get; set; }
    }

    public class ChartTitle
    {
        public string Name { get; set; }
        public Size Size { get; set; }
        public int TabIndex { get; set; }
        public bool Visible { get; set; }
    }

    public class ChartAxis
    {
        public object ScrollBar { get; set; }
    }

    public class ChartPointCollection : List<PointF>
    {
        public void Add( double x, double y )
        {
            Add( new PointF( (float)x, (float)y ) );
        }
    }

    public class ChartSeries
    {
        public ChartSeries( string name, ChartSeriesType type )
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public ChartSeriesType Type { get; }
        public ChartPointCollection Points { get; } = new ChartPointCollection();
    }

    public class ChartModel
    {
        public ChartSeries NewSeries( string name, ChartSeriesType type )
        {
            return new ChartSeries( name, type );
        }
    }

    /// <summary>A chart that keeps its series and settings and draws nothing.</summary>
    public class ChartControl : Control
    {
        public ChartArea ChartArea { get; } = new ChartArea();
        public ChartLegend Legend { get; } = new ChartLegend();
        public List<ChartLegend> Legends { get; } = new List<ChartLegend>();
        public ChartTitle Title { get; } = new ChartTitle();
        public List<ChartTitle> Titles { get; } = new List<ChartTitle>();
        public ChartAxis PrimaryXAxis { get; } = new ChartAxis();
        public ChartAxis PrimaryYAxis { get; } = new ChartAxis();
        public ChartModel Model { get; } = new ChartModel();
        public List<ChartSeries> Series { get; } = new List<ChartSeries>();
        public BrushInfo BackInterior { get; set; }
        public BrushInfo ShadowColor { get; set; }
        public ChartDock LegendPosition { get; set; }
        public float Depth { get; set; }
        public float Rotation { get; set; }
        public bool AutoHighlight { get; set; }
        public bool DisplayChartContextMenu { get; set; }
        public bool DisplaySeriesContextMenu { get; set; }
        public bool KeyZoom { get; set; }
        public bool RealMode3D { get; set; }
        public bool Series3D { get; set; }
        public bool ShowLegend { get; set; }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    public class LayoutManager : Component, ISupportInitialize
    {
        public Control ContainerControl { get; set; }
        public int TopMargin { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class FlowLayout : LayoutManager
    {
        public FlowLayout()
        {
        }

        public FlowLayout( IContainer container )
        {
            container?.Add( this );
        }
    }
}
