using VersickerungsExpert;
using Xunit;

public class FacilityCalcTests
{
    /// <summary>
    /// A subproject as the pages fill it: one connected area and one rain series of frequency 0.2.
    /// </summary>
    internal static VsxSubProject createSubProject()
    {
        VsxSubProject sp = new VsxSubProject();
        sp.AngeschlFlaechenMgr.removeAngeschlFlaechen();
        sp.AngeschlFlaechenMgr.addNewAngeschlFlaeche("1000", "1.0", "Dach");
        sp.RegenDatenKostra.setEmpty();
        VsxRegenreihe rr = sp.RegenDatenKostra.createNewRegStat("0.2");
        rr.clearRegendauerSpende();
        string[] dauer = { "5", "10", "15", "30", "60", "120" };
        string[] spende = { "300", "200", "150", "100", "60", "35" };
        for (int i = 0; i < dauer.Length; i++)
        {
            rr.addRegendauer(dauer[i]);
            rr.addRegenspende(spende[i]);
        }
        return sp;
    }

    /// <summary>
    /// The subproject with the swale as the swale page sets it.
    /// </summary>
    internal static VsxSubProject createSwaleSubProject()
    {
        VsxSubProject sp = createSubProject();
        sp.setActWorkEltMulde();
        VsxMuldeElt mulde = (VsxMuldeElt)sp.ActualWorkElt;
        mulde.HaeufRegStat = "0.2";
        mulde.Versickerungsflaeche = "100";
        mulde.DurchlaessigkeitKF = "1e-5";
        mulde.Zuschlagsfaktor = "1.2";
        return sp;
    }

    [Fact]
    public void SwaleDesignTakesTheLargestVolume()
    {
        VsxSubProject sp = createSwaleSubProject();
        VsxMuldeElt mulde = (VsxMuldeElt)sp.ActualWorkElt;

        Assert.True(mulde.BaseEltCalc.processCalc(sp));

        Assert.Equal(28.944, mulde.MuldenVol, 3);
        Assert.Equal(120, mulde.DauerBemRegenT);
    }
}
