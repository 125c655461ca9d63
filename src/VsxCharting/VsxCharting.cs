using System;

namespace VersickerungsExpert
{
    /// <summary>
    /// Shows the graph that the main program wrote to VsxChartDataExc.xml in the working directory;
    /// it ends when the graph window closes.
    /// </summary>
    public static class VsxCharting
    {
        [STAThread]
        public static void Main()
        {
            VsxChartDataXmlSer chartDataSer = VsxSerialization.Current.DeserializeChartData("VsxChartDataExc.xml");
            if (chartDataSer != null)
            {
                VsxDrawGraphDlg dlg = new VsxDrawGraphDlg();
                dlg.ChartData = chartDataSer.getObjFromXmlSer();
                dlg.ShowDialog();
            }
        }
    }
}
