/*
 * Shows a chart of the VsxChartData set in ChartData, drawn once into the C1Chart control
 * c1chartMain when the window has loaded. drawChart picks a routine from GraphStyle: either XY
 * scatter style plots every curve as XY series, and the vertical bar style plots the first curve
 * as bars. Any other style draws nothing but still sets the title label. Each routine clears
 * existing series before adding its own, and OK closes the window with DialogResult true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VersickerungsExpert
{
    public partial class VsxDrawGraphDlg : Window
    {
        #region Member
        /// <summary>
        /// ChartData
        /// </summary>
        private VsxChartData m_ChartData;
        #endregion
        #region get/set
        /// <summary>
        /// Chart
        /// </summary>
        public VsxChartData ChartData
        {
            get { return m_ChartData; }
            set { m_ChartData = value; }
        }
        #endregion
        public VsxDrawGraphDlg()
        {
            InitializeComponent();
        }
        /// <summary>
        /// OnWindowLoaded
        /// </summary>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Drawing waits for Loaded, so ChartData must be set before the window is shown.
            // Assigning it later does not redraw.
            drawChart();
        }
        /// <summary>
        /// drawChart
        /// </summary>
        private void drawChart()
        {
            if (null == m_ChartData)
            {
                return;
            }
            // Both XY scatter constants lead to the same XY drawing.
            if (ChartData.GraphStyle == VsxBaseEltCalcGraph.CX_GRAPH_XYSCATTERA_EX ||
                ChartData.GraphStyle == VsxBaseEltCalcGraph.CX_GRAPH_XYSCATTERA)
            {
                drawXYGraph();
            }
            else if (ChartData.GraphStyle == VsxBaseEltCalcGraph.CX_GRAPH_VBAR)
            {
                drawVerBarGraph();
            }

            // The title is set for every non-null ChartData, including styles that match neither
            // branch.
            lbGraphTitel.Content = ChartData.Titel;
        }
        /// <summary>
        /// Draws only ListCurveData[0], so the list must hold at least one curve or the [0] index
        /// throws. Its Y values become the bars and ArrAnnoX supplies the category names on X.
        /// </summary>
        private void drawVerBarGraph()
        {
            if (null == m_ChartData)
            {
                return;
            }
            C1.WPF.C1Chart.C1Chart chartMain = c1chartMain;

            chartMain.Data.Children.Clear();

            C1.WPF.C1Chart.DataSeries dataSeries = new C1.WPF.C1Chart.DataSeries();
            VsxChartSingleCurve oneCurve = ChartData.ListCurveData[0];

            dataSeries.ValuesSource = oneCurve.ArrY;
            dataSeries.Label = oneCurve.YLabel;
            dataSeries.RenderMode = C1.WPF.C1Chart.RenderMode.Default;
            chartMain.Data.Children.Add(dataSeries);
            chartMain.Data.ItemNames = oneCurve.ArrAnnoX;
            chartMain.View.AxisX.Title = oneCurve.XLabel;
            // The Y title is the label plus the unit in brackets; for example, YLabel "q" with
            // VarEinheit "l/s" gives "q [l/s]".
            chartMain.View.AxisY.Title = oneCurve.YLabel + " [" + oneCurve.VarEinheit + "]";
            // 270 degrees sets the X category labels vertical. The single red brush colours all
            // bars alike.
            chartMain.View.AxisX.AnnoAngle = 270;

            Brush[] brushes = { Brushes.Red };
            chartMain.CustomPalette  = brushes;         
            chartMain.ChartType = C1.WPF.C1Chart.ChartType.BarVertical;
        }

        /// <summary>
        /// Same steps as drawVerBarGraph, but with horizontal bars, X labels at 90 degrees and no
        /// custom palette.
        /// </summary>
        private void drawHorBarGraph()
        {
            if (null == m_ChartData)
            {
                return;
            }
            C1.WPF.C1Chart.C1Chart chartMain = c1chartMain;

            chartMain.Data.Children.Clear();

            C1.WPF.C1Chart.DataSeries dataSeries = new C1.WPF.C1Chart.DataSeries();
            VsxChartSingleCurve oneCurve = ChartData.ListCurveData[0];

            dataSeries.ValuesSource = oneCurve.ArrY;
            dataSeries.Label = oneCurve.YLabel;
            dataSeries.RenderMode = C1.WPF.C1Chart.RenderMode.Default;
            chartMain.Data.Children.Add(dataSeries);
            chartMain.Data.ItemNames = oneCurve.ArrAnnoX;
            chartMain.View.AxisX.Title = oneCurve.XLabel;
            chartMain.View.AxisX.AnnoAngle = 90;

            chartMain.View.AxisY.Title = oneCurve.YLabel + " [" + oneCurve.VarEinheit + "]";
            chartMain.ChartType = C1.WPF.C1Chart.ChartType.BarHorizontal;
        }

        /// <summary>
        /// Adds one XY series per curve and picks markers by index: 0 plus, 1 a larger 12x12
        /// triangle, 2 square. Curves from index 3 on keep the chart's default marker. Axis titles
        /// and the log-X choice are taken from the first curve only.
        /// </summary>
        private void drawXYGraph()
        {
            if (null == m_ChartData)
            {
                return;
            }
            C1.WPF.C1Chart.C1Chart chartMain = c1chartMain;

            // hier die Kugeln
            chartMain.ChartType = C1.WPF.C1Chart.ChartType.XYPlot;

            // logarithmische X-Achse
            if (m_ChartData.ListCurveData[0].LogX)
            {
                // A base-10 X axis fixed to four decades, 1E-7 to 1E-3, with labels in exponent
                // form such as 1e-007. These settings are applied only when LogX is true.
                chartMain.View.AxisX.LogBase = 10;
                chartMain.View.AxisX.Min = 1E-7;
                chartMain.View.AxisX.Max = 1E-3;
                chartMain.View.AxisX.AnnoFormat = "0.###e+000";
            }

            // Opposite extremes as seeds, so the first real values replace them. For example,
            // curves with Y from 2 to 5 give a Y axis from 1 to 6 after the 1.0 margin below.
            double val_max = -10000;
            double val_min = 10000;

            // Clear damit nicht immer auf der selben Untergrafik gezeichnet wird.
            chartMain.Data.Children.Clear();
            
            for (int i = 0; i < m_ChartData.ListCurveData.Count; i++)
            {
                C1.WPF.C1Chart.XYDataSeries ds = new C1.WPF.C1Chart.XYDataSeries();

                // set marker and marker size
                
                // Regen
                if (i == 0 ) // regen
                {
                    ds.SymbolMarker = C1.WPF.C1Chart.Marker.Plus;
                    ds.SymbolSize = new Size(7, 7);
                }
                // Zufluss
                else if (i == 1)
                {
                    ds.SymbolMarker = C1.WPF.C1Chart.Marker.Tri;
                    ds.SymbolSize = new Size(12, 12);
                }
                // Gefundene Spitze
                else if (i == 2)
                {
                    ds.SymbolMarker = C1.WPF.C1Chart.Marker.Square;
                    ds.SymbolSize = new Size(7, 7);
                }

                // Kurve
                VsxChartSingleCurve oneCurve = m_ChartData.ListCurveData[i];
                ds.XValuesSource = oneCurve.ArrX;
                ds.ValuesSource = oneCurve.ArrY;
                // Bezeichnung der Kurve
                ds.Label = oneCurve.Legend;

                chartMain.Data.Children.Add(ds);

                // Passing the running value in lets the bounds accumulate over all curves rather
                // than per curve.
                val_max = getMaxYOfCurve(m_ChartData.ListCurveData[i], val_max);
                val_min = getMinYOfCurve(m_ChartData.ListCurveData[i], val_min);
            }
            chartMain.View.AxisY.Min = val_min - 1.0;
            chartMain.View.AxisY.Max = val_max + 1.0;

            // graue Hilfslinien
            chartMain.View.AxisX.MinorUnit = 1;
            // Light gray minor grid every 1 X unit at half thickness. A null dash array draws the
            // dark gray major grid lines solid on both axes.
            chartMain.View.AxisX.MinorGridStroke = new SolidColorBrush(Colors.LightGray);
            chartMain.View.AxisX.MinorGridStrokeThickness = 0.5;
            //
            // normale  X-Achse
            //
            chartMain.View.AxisX.MajorGridStroke = new SolidColorBrush(Colors.DarkGray);
            chartMain.View.AxisX.MajorGridStrokeDashes = null; // Durchgezogene Linie

            //
            // normale  Y-Achse
            //
            chartMain.View.AxisY.MajorGridStroke = new SolidColorBrush(Colors.DarkGray);
            chartMain.View.AxisY.MajorGridStrokeDashes = null;

            // TickHeight
            chartMain.View.AxisX.MajorTickHeight = 6;
            // Major ticks are drawn longer than minor ticks so the two can be told apart.
            chartMain.View.AxisX.MinorTickHeight = 4;
            chartMain.View.AxisY.MajorTickHeight = 6;
            chartMain.View.AxisY.MinorTickHeight = 4;

            // Axis-Beschreibung
            chartMain.View.AxisX.Title = m_ChartData.ListCurveData[0].XLabel;
            chartMain.View.AxisY.Title = m_ChartData.ListCurveData[0].YLabel + " [" + m_ChartData.ListCurveData[0].VarEinheit + "]";

            // MultipleColors gives each curve its own colour, unlike the single red brush of the
            // bar chart.
            chartMain.Palette = C1.WPF.C1Chart.ColorGeneration.MultipleColors;
        }

        /// <summary>
        /// getMaxYOfCurve
        /// </summary>
        /// <param name="singleCurve"></param>
        /// <param name="val_max"></param>
        /// <returns></returns>
        private static double getMaxYOfCurve(VsxChartSingleCurve singleCurve, double val_max)
        {
            // Returns the larger of val_max and the curve's greatest Y value. An empty ArrY
            // returns val_max unchanged.
            for (int j = 0; j < singleCurve.ArrY.Count; j++)
            {
                double tmp = singleCurve.ArrY[j];
                if (tmp > val_max)
                {
                    val_max = tmp;
                }
            }
            return val_max;
        }

        private static double getMinYOfCurve(VsxChartSingleCurve singleCurve, double val_min)
        {
            // Mirror of getMaxYOfCurve: returns the smaller of val_min and the curve's least Y
            // value.
            for (int j = 0; j < singleCurve.ArrY.Count; j++)
            {
                double tmp = singleCurve.ArrY[j];
                if (tmp < val_min)
                {
                    val_min = tmp;
                }
            }
            return val_min;
        }




        /// <summary>
        /// Hilfsmethode
        /// </summary>
        public static C1.WPF.C1Chart.XYDataSeries CreateDataSeries(double xmin, double xmax, int npts, Func<double, double> func, string label)
        {
            // create the required arrays of X and Y values
            var xval = new double[npts];
            // Samples func at npts evenly spaced X values from xmin to xmax inclusive; for
            // example, 0, 10 and 5 points give 0, 2.5, 5, 7.5, 10. With npts 1 the step is 0.0/0
            // in double arithmetic, so the only X value is NaN.
            var yval = new double[npts];
            for (var i = 0; i < npts; i++)
            {
                xval[i] = xmin + (xmax - xmin) * i / (npts - 1);
                yval[i] = func(xval[i]);
            }

            // and then return the series
            return new C1.WPF.C1Chart.XYDataSeries
            {
                ValuesSource = yval,
                XValuesSource = xval,
                Label = label
            };

        }
        /// <summary>
        /// OnClickOK
        /// </summary>
        private void OnClickOK(object sender, RoutedEventArgs e)
        {
            // ShowDialog returns this value to the caller; setting DialogResult is valid only on a
            // window shown with ShowDialog.
            DialogResult = true;
            Close();
        }
    }
}
