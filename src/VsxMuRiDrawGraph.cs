/*
 * Runs the MuRi calculation for a subproject in the given mode and, only when that succeeds, hands
 * its ChartData to VsxBaseEltCalcGraph.processGraph.
 */
using System.Windows;

public class VsxMuRiDrawGraph : VsxBaseEltDrawGraph
{
    public VsxMuRiDrawGraph()
    {
    }

    ~VsxMuRiDrawGraph()
    {
    }

    public static bool processGraph(VsxSubProject project, int mode)
    {
        bool bOk;	
        VsxMuRiCalcGraph graphCalc = new VsxMuRiCalcGraph();

		bOk = graphCalc.processCalc(project, mode);
		if (bOk)
		{
			bOk = VsxBaseEltCalcGraph.processGraph(graphCalc.ChartData);
		} 
		return bOk;
    }

}
