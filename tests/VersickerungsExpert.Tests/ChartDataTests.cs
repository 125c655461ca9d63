/*
 * Checks the chart data built by the swale and swale-trench graph classes. A swale chart must keep
 * its style, title, values, labels and unit after a write and read through its XmlSer wrapper, and
 * a swale-trench chart must give zero lengths when the throttle takes the whole inflow.
 */
using VersickerungsExpert;
using Xunit;

public class ChartDataTests
{
    [Fact]
    public void SwaleGraphSurvivesTheExchangeFile()
    {
        VsxSubProject sp = FacilityCalcTests.createSubProject("1000");
        FacilityCalcTests.setSwale(sp);
        VsxMuldeCalcGraph graph = new VsxMuldeCalcGraph();
        Assert.True(graph.processCalc(sp, VsxBaseEltCalcGraph.CM_GRAPH_4));

        VsxChartData read = RegenDatenTests.roundTrip(new VsxChartDataXmlSer(graph.ChartData)).getObjFromXmlSer();

        Assert.Equal(VsxBaseEltCalcGraph.CX_GRAPH_VBAR, read.GraphStyle);
        Assert.Equal("Muldenversickerung", read.Titel);
        VsxChartSingleCurve curve = Assert.Single(read.ListCurveData);
        Assert.Equal(6, curve.ArrY.Count);
        // 28.944 m³ is the volume of the 120 min rain, the last of the six durations and the same
        // value the swale design test reaches.
        Assert.Equal(28.944, curve.ArrY[5], 3);
        // The label joins the duration in minutes and the rain intensity of that point.
        Assert.Equal("120/35", curve.ArrAnnoX[5]);
        Assert.Equal("m³", curve.VarEinheit);

        // The emptying-time chart marks the n = 1 emptying time at the element's kf.
        Assert.True(graph.processCalc(sp, VsxBaseEltCalcGraph.CM_GRAPH_3));
        // 8.688 h is the n = 1.0 emptying time traced in the swale design test, held as the single
        // point of the second curve.
        Assert.Equal(8.688, Assert.Single(graph.ChartData.ListCurveData[1].ArrY), 3);
    }

    [Fact]
    public void SwaleTrenchChartNeedsNoLengthWhenTheThrottleTakesTheInflow()
    {
        VsxSubProject sp = FacilityCalcTests.createSubProject("1000");
        VsxMuRiElt muri = FacilityCalcTests.setSwaleTrench(sp);
        muri.MitRohr = true;
        muri.DurchmRig = "200";
        muri.RWStaerkeRig = "10";
        // 10 l/s is more than the 4.2 l/s of the heaviest rain.
        muri.DrosselRig = "10";
        VsxMuRiCalcGraph graph = new VsxMuRiCalcGraph();

        Assert.True(graph.processCalc(sp, VsxBaseEltCalcGraph.CM_GRAPH_2));

        Assert.All(graph.ChartData.ListCurveData, curve => Assert.All(curve.ArrY, laenge => Assert.Equal(0.0, laenge)));
    }
}
