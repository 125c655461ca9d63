/*
 * Runs the shaft chart calculation for the given mode on a new VsxSchachtCalcGraph. Only if that
 * succeeds does it pass the resulting ChartData to the base class's processGraph, and it returns
 * the combined result.
 */
namespace VersickerungsExpert
{
    public class VsxSchachtDrawGraph : VsxBaseEltDrawGraph
    {
        public VsxSchachtDrawGraph()
        {
        }
        ~VsxSchachtDrawGraph()
        {
        }

        public static bool processGraph(VsxSubProject project, int mode)
        {
            VsxSchachtCalcGraph tmpChartData = new VsxSchachtCalcGraph();
            bool bRetVal = tmpChartData.processCalc(project,mode);
            if (bRetVal)
            {
                bRetVal = VsxBaseEltCalcGraph.processGraph(tmpChartData.ChartData);
            }
            return bRetVal;
        }
    }
}
