// Stand-in for the third-party WPF chart control C1.WPF.C1Chart, which cannot be had here and
// which no served package replaces. It keeps what VsxDrawGraphDlg sets and draws no chart.
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    /// <summary>
    /// Holds only the three chart types the program sets, while the library's ChartType has many
    /// more, so any other value does not compile against this stub.
    /// </summary>
    public enum ChartType { BarVertical, BarHorizontal, XYPlot }

    public enum RenderMode { Default }

    public enum Marker { Plus, Tri, Square }

    public enum ColorGeneration { MultipleColors }

    public class DataSeries
    {
        public IEnumerable ValuesSource { get; set; }
        public string Label { get; set; }
        public RenderMode RenderMode { get; set; }
    }

    public class XYDataSeries : DataSeries
    {
        public IEnumerable XValuesSource { get; set; }
        public Marker SymbolMarker { get; set; }
        public Size SymbolSize { get; set; }
    }

    public class ChartData
    {
        public List<DataSeries> Children { get; } = new List<DataSeries>();
        public IEnumerable ItemNames { get; set; }
    }

    public class Axis
    {
        public object Title { get; set; }
        public double AnnoAngle { get; set; }
        public double LogBase { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        public string AnnoFormat { get; set; }
        public double MinorUnit { get; set; }
        public Brush MinorGridStroke { get; set; }
        public Brush MajorGridStroke { get; set; }
        public double MinorGridStrokeThickness { get; set; }
        public DoubleCollection MajorGridStrokeDashes { get; set; }
        public double MajorTickHeight { get; set; }
        public double MinorTickHeight { get; set; }
    }

    public class ChartView
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class C1Chart : Control
    {
        public ChartData Data { get; } = new ChartData();
        public ChartView View { get; } = new ChartView();
        public ChartType ChartType { get; set; }
        public ColorGeneration Palette { get; set; }
        public IList<Brush> CustomPalette { get; set; }
    }
}

namespace C1.WPF.C1Chart.Animations
{
    /// <summary>
    /// Holds nothing; the namespace is imported by VsxRigoleCalcForm.cs.
    /// </summary>
    public static class ChartAnimations
    {
    }
}
