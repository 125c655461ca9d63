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

    [Fact]
    public void DesignFailsForAFrequencyTheStatisticLacks()
    {
        VsxSubProject sp = createSwaleSubProject();
        VsxMuldeElt mulde = (VsxMuldeElt)sp.ActualWorkElt;
        mulde.HaeufRegStat = "0.5";

        Assert.False(mulde.BaseEltCalc.processCalc(sp));
        // "0.20" is the same frequency as the series' "0.2".
        mulde.HaeufRegStat = "0.20";
        Assert.True(mulde.BaseEltCalc.processCalc(sp));
    }

    [Fact]
    public void SurfaceDesignUsesTheChosenRainDuration()
    {
        VsxSubProject sp = createSubProject();
        sp.setActWorkEltFlaeche();
        VsxFlaecheElt flaeche = (VsxFlaecheElt)sp.ActualWorkElt;
        flaeche.HaeufRegStat = "0.2";
        flaeche.DurchlaessigkeitKF = "1e-4";
        flaeche.DauerBemRegenT = "10";

        Assert.True(flaeche.BaseEltCalc.processCalc(sp));

        // As = Au / (1e7 kf / (2 r) - 1) with r = 200 l/(s·ha) of the 10 min rain
        Assert.Equal(666.667, flaeche.FlaechenVers, 3);
        Assert.Equal(1, flaeche.IdxAsMax);
    }

    [Fact]
    public void TrenchDesignTakesTheLongestTrench()
    {
        VsxSubProject sp = createSubProject();
        sp.setActWorkEltRigole();
        VsxRigoleElt rigole = (VsxRigoleElt)sp.ActualWorkElt;
        rigole.HaeufRegStat = "0.2";
        rigole.DurchlaessigkeitKF = "1e-5";
        rigole.Zuschlagsfaktor = "1.2";
        rigole.Breite = "1";
        rigole.Hoehe = "1";
        rigole.PorKies = "0.35";
        rigole.Drosselabfluss = "0";
        rigole.MitRohr = false;

        Assert.True(rigole.BaseEltCalc.processCalc(sp));

        Assert.Equal(0.35, rigole.SpeicherKoeff, 6);
        Assert.Equal(72.903, rigole.Laenge, 3);
        Assert.Equal(25.516, rigole.SpeicherVol, 3);
        Assert.Equal(5, rigole.IdxLMax);
    }

    [Fact]
    public void ShaftDesignReadsDiameterAndWallInMillimetres()
    {
        VsxSubProject sp = createSubProject();
        sp.setActWorkEltSchacht();
        VsxSchachtElt schacht = (VsxSchachtElt)sp.ActualWorkElt;
        schacht.HaeufRegStat = "0.2";
        schacht.DurchlaessigkeitKF = "1e-5";
        schacht.Zuschlagsfaktor = "1.2";
        schacht.Durchmesser = "1500";
        schacht.WStaerke = "100";

        Assert.True(schacht.BaseEltCalc.processCalc(sp));

        Assert.Equal(16.012, schacht.MaxWasserSt, 3);
        Assert.Equal(28.295, schacht.Vol, 3);
        Assert.Equal(5, schacht.IdxZiMax);
    }

    [Fact]
    public void BasinDesignSubtractsTheInfiltrationRate()
    {
        VsxSubProject sp = createSubProject();
        sp.setActWorkEltBecken();
        VsxBeckenElt becken = (VsxBeckenElt)sp.ActualWorkElt;
        becken.HaeufRegStat = "0.2";
        becken.DurchlaessigkeitKF = "1e-5";
        becken.Zuschlagsfaktor = "1.2";
        becken.SpezVersickLeist = "5";

        Assert.True(becken.BaseEltCalc.processCalc(sp));

        // (0.1 ha * 35 l/(s·ha) - 0.1 ha * 5 l/(s·ha)) * 120 min * 1.2
        Assert.Equal(25.92, becken.Volumen, 3);
        Assert.Equal(5, becken.IdxVolMax);
    }

    [Fact]
    public void SwaleTrenchHeightIndexPointsAtTheGoverningRow()
    {
        VsxSubProject sp = createSubProject();
        sp.setActWorkEltMuri();
        VsxMuRiElt muri = (VsxMuRiElt)sp.ActualWorkElt;
        muri.Typ = VsxMuRiElt.TYP_MURI_B_ZG_Hoehe;
        muri.RHaeufMulStat = "0.2";
        muri.RHaeufRigStat = "0.2";
        muri.Zuschlagsfaktor = "1.2";
        muri.MulVorgeb = false;
        muri.AredMul = "100";
        muri.KfMul = "1e-5";
        muri.KfRig = "1e-5";
        muri.BreitRig = "1";
        muri.Laenge = "20";
        muri.PKiesRig = "0.35";
        muri.MitRohr = false;

        Assert.True(muri.BaseEltCalc.processCalc(sp));

        // The swale part is the swale design with the element's area.
        Assert.Equal(28.944, muri.MuldenVol, 3);
        VsxMuRiCalcForm form = muri.getMuRiCalcForm();
        form.setMuRiFormRes_RigHoehe();
        double highest = 0;
        for (int i = 0; i < form.getMuRiFormResNumVals(); i++)
        {
            highest = System.Math.Max(highest, form.getMuRiResult(i));
        }
        Assert.True(muri.RigolenHoehe > 0);
        Assert.Equal(highest, muri.RigolenHoehe);
        Assert.Equal(muri.RigolenHoehe, form.getMuRiResult(muri.IdxRigolenHoeheMax));
    }
}
