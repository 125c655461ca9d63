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
        Assert.Equal(28.944, curve.ArrY[5], 3);
        Assert.Equal("120/35", curve.ArrAnnoX[5]);
        Assert.Equal("m³", curve.VarEinheit);
    }
}
