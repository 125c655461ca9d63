/// <summary>
/// Produces the basin chart in two steps: VsxBeckenCalcGraph computes the chart data for the given
/// mode, and only if that succeeds is the data handed to the shared graph routine; the first
/// failure is returned as false.
/// </summary>
public class VsxBeckenDrawGraph : VsxBaseEltDrawGraph
{
    //====================================
    //  Klassen-Konstruktoren + Destructor

    public VsxBeckenDrawGraph()
    {
    } // Ende VsxBeckenDrawGraph Konstruktor

    // Destruktor
    ~VsxBeckenDrawGraph()
    {
    } // Ende VsxBeckenDrawGraph Destruktor

    //===================
    // public: processing

    public static bool processGraph(VsxSubProject project, int mode)
    {
        VsxBeckenCalcGraph c = new VsxBeckenCalcGraph();

        bool rValue = c.processCalc(project, mode);
        if (rValue)
        {
            rValue = VsxBaseEltCalcGraph.processGraph(c.ChartData);
        }

        return rValue;
    }
} // Ende VsxBeckenDrawGraph
