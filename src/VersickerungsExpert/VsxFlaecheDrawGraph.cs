/*
 * Runs the surface-infiltration chart calculation and, only if it succeeds, passes its chart data
 * to the shared graph processing, returning the combined result.
 */
namespace VersickerungsExpert {
  public class VsxFlaecheDrawGraph : VsxBaseEltDrawGraph {
    public VsxFlaecheDrawGraph() {
    }

    ~VsxFlaecheDrawGraph() {
    }

    public static bool processGraph(VsxSubProject project, int mode) {
      VsxFlaecheCalcGraph calcGraph = new VsxFlaecheCalcGraph();

      bool ret = calcGraph.processCalc(project, mode);

      if (true == ret) {
        ret = VsxBaseEltCalcGraph.processGraph(calcGraph.ChartData);
      }

      return ret;
    }
  }
}
