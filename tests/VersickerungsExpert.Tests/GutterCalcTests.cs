using VersickerungsExpert;
using Xunit;

public class GutterCalcTests
{
    [Fact]
    public void KerbGutterTakesTheFirstWidthThatCarriesTheFlow()
    {
        VsxSubProject sp = new VsxSubProject();
        sp.setActWorkEltBordRinne();
        RinBSRinne rinne = (RinBSRinne)sp.ActualWorkElt;
        rinne.QBemMode = RinBaseElt.QBEM_BER;
        rinne.TBemRegen = "10";
        rinne.RHaeuf = "1";
        rinne.RSpende = "100";
        rinne.Ared = "90";
        rinne.PsiS = "1";
        rinne.Rau = "70";
        rinne.Breite = "0.1";
        rinne.QGefaelle = "5";
        rinne.LGefaelle = "0.5";

        Assert.True(rinne.BaseEltCalc.processCalc(sp));

        // r = 38/(10+9) * (1 - 0.369) * 100; Q = 90 m² * 1e-4 * r = 1.136 l/s, which 0.40 m
        // (0.92 l/s) does not carry and 0.45 m (1.26 l/s) does.
        Assert.Equal(1.136, rinne.QBemBer, 3);
        Assert.Equal(0.45, rinne.BreiteErg, 6);
        Assert.Equal(1.258, rinne.QRinne, 3);
    }

    [Fact]
    public void RoadSwaleDeepensUntilTheGivenFlowIsCarried()
    {
        VsxSubProject sp = new VsxSubProject();
        sp.setActWorkEltStrassenMulde();
        RinMuRinne mulde = (RinMuRinne)sp.ActualWorkElt;
        mulde.QBemMode = RinBaseElt.QBEM_VORGEB;
        mulde.QBem = "240";
        mulde.Rau = "30";
        mulde.Breite = "2";
        mulde.Tiefe = "";
        mulde.LGefaelle = "1";

        Assert.True(mulde.BaseEltCalc.processCalc(sp));

        // Depths from 0.2 m in 0.025 m steps: 0.2 m carries 205 l/s, 0.225 m 250 l/s.
        Assert.Equal(0.225, mulde.TiefeErg, 6);
        Assert.Equal(249.704, mulde.QRinne, 3);
    }
}
