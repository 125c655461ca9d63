/*
 * Checks the kerb, valley, swale-gutter and road-swale designs, which look for the first width or
 * depth that carries the design flow. setDesignRain puts each gutter into computed-flow mode with
 * the same rain, so only the reduced area, roughness and geometry differ. An empty Breite or Tiefe
 * leaves that size to the search.
 */
using VersickerungsExpert;
using Xunit;

public class GutterCalcTests
{
    /// <summary>
    /// The design flow inputs as the gutter pages write them: r15 100 l/(s·ha), T 10 min, n 1.
    /// </summary>
    private static void setDesignRain(RinBaseElt rinne, string ared, string rau)
    {
        // QBEM_BER works the flow out from these rain inputs, while QBEM_VORGEB uses the given
        // QBem instead.
        rinne.QBemMode = RinBaseElt.QBEM_BER;
        rinne.TBemRegen = "10";
        rinne.RHaeuf = "1";
        rinne.RSpende = "100";
        rinne.Ared = ared;
        rinne.PsiS = "0.9";
        rinne.Rau = rau;
    }

    internal static RinBSRinne setKerbGutter(VsxSubProject sp)
    {
        sp.setActWorkEltBordRinne();
        RinBSRinne rinne = (RinBSRinne)sp.ActualWorkElt;
        setDesignRain(rinne, "60", "70");
        rinne.LGefaelle = "2";
        rinne.QGefaelle = "2.5";
        rinne.Breite = "";
        return rinne;
    }

    internal static RinBSRinne setValleyGutter(VsxSubProject sp)
    {
        sp.setActWorkEltSpitzRinne();
        RinBSRinne rinne = (RinBSRinne)sp.ActualWorkElt;
        setDesignRain(rinne, "90", "70");
        rinne.LGefaelle = "0.5";
        rinne.QGefaelle = "2";
        rinne.Breite = "0.4";
        return rinne;
    }

    internal static RinMuRinne setSwaleGutter(VsxSubProject sp)
    {
        sp.setActWorkEltMuldenrinne();
        RinMuRinne rinne = (RinMuRinne)sp.ActualWorkElt;
        setDesignRain(rinne, "200", "50");
        rinne.LGefaelle = "0.5";
        rinne.Breite = "0.5";
        rinne.Tiefe = "";
        return rinne;
    }

    internal static RinMuRinne setRoadSwale(VsxSubProject sp)
    {
        sp.setActWorkEltStrassenMulde();
        RinMuRinne rinne = (RinMuRinne)sp.ActualWorkElt;
        setDesignRain(rinne, "2000", "40");
        rinne.LGefaelle = "0.5";
        rinne.Breite = "1.0";
        rinne.Tiefe = "";
        return rinne;
    }

    [Fact]
    public void KerbGutterTakesTheFirstWidthThatCarriesTheFlow()
    {
        VsxSubProject sp = new VsxSubProject();
        RinBSRinne rinne = setKerbGutter(sp);

        Assert.True(rinne.BaseEltCalc.processCalc(sp));

        // r = 38/(10+9) * (1 - 0.369) * 100; Q = 60 m² * 1e-4 * r * 0.9. 0.40 m does not carry
        // it, 0.45 m does.
        Assert.Equal(0.68148, rinne.QBemBer, 5);
        Assert.Equal(0.45, rinne.BreiteErg, 6);
    }

    [Fact]
    public void KerbGutterWithAGivenFlowKeepsAWidthThatCarriesIt()
    {
        VsxSubProject sp = new VsxSubProject();
        RinBSRinne rinne = setKerbGutter(sp);
        rinne.QBemMode = RinBaseElt.QBEM_VORGEB;
        // The comma is read as a decimal sign, so this is 0.7 l/s, and it replaces the computed
        // flow.
        rinne.QBem = "0,7";
        rinne.Breite = "0.5";

        Assert.True(rinne.BaseEltCalc.processCalc(sp));

        Assert.Equal(0.7, rinne.QBemBer, 6);
        Assert.Equal(0.5, rinne.BreiteErg, 6);
        // The given 0.5 m carries 1.04973 ≥ 0.7, so it is kept as the result.
        Assert.Equal(1.04973, rinne.QRinne, 5);
    }

    [Fact]
    public void ValleyGutterSearchesFromHalfAMetre()
    {
        VsxSubProject sp = new VsxSubProject();
        RinBSRinne rinne = setValleyGutter(sp);

        Assert.True(rinne.BaseEltCalc.processCalc(sp));

        // The same r = 126.2 as the kerb gutter, over 90 m²: 0.009 · 126.2 · 0.9 = 1.02222.
        Assert.Equal(1.02222, rinne.QBemBer, 5);
        Assert.Equal(0.75, rinne.BreiteErg, 6);
        Assert.Equal(1.06686, rinne.QRinne, 5);
    }

    [Fact]
    public void SwaleGutterDeepensUntilTheFlowIsCarried()
    {
        VsxSubProject sp = new VsxSubProject();
        RinMuRinne rinne = setSwaleGutter(sp);

        Assert.True(rinne.BaseEltCalc.processCalc(sp));

        // 200 m² gives 0.02 ha · 126.2 · 0.9 = 2.2716, and a depth of 0.03 m already carries
        // 2.56014.
        Assert.Equal(2.2716, rinne.QBemBer, 4);
        Assert.Equal(0.03, rinne.TiefeErg, 6);
        Assert.Equal(2.56014, rinne.QRinne, 5);
    }

    [Fact]
    public void RoadSwaleStartsAtTwentyCentimetres()
    {
        VsxSubProject sp = new VsxSubProject();
        RinMuRinne rinne = setRoadSwale(sp);

        Assert.True(rinne.BaseEltCalc.processCalc(sp));

        Assert.Equal(22.716, rinne.QBemBer, 3);
        // 2000 m² gives ten times the swale gutter's flow, and the 0.2 m starting depth carries it
        // at once with 96.7308.
        Assert.Equal(0.2, rinne.TiefeErg, 6);
        Assert.Equal(96.7308, rinne.QRinne, 4);
    }
}
