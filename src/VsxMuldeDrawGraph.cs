/// <summary>
/// Runs VsxMuldeCalcGraph for the given mode and passes its chart data on only if that calculation
/// succeeded. Otherwise it returns false.
/// </summary>
public class VsxMuldeDrawGraph : VsxBaseEltDrawGraph
{
  public VsxMuldeDrawGraph()
  {
  }

  ~VsxMuldeDrawGraph()
  {
  }

  public static bool processGraph(VsxSubProject project, int mode)
  {
    VsxMuldeCalcGraph graph = new VsxMuldeCalcGraph();
    bool retVal = graph.processCalc(project, mode);
    if (retVal == true)
    {
      retVal = VsxBaseEltCalcGraph.processGraph(graph.ChartData);
    }
    return retVal;
  }
}
