/*
 * Builds small subprojects by hand and checks each facility's design against values worked out
 * from the inputs. createSubProject supplies the connected area and a statistic of two series, n =
 * 0.2 and n = 1.0, over the same six durations. Each set* helper makes one element the current
 * work element, fills its inputs as strings and returns it for further changes. The helpers are
 * internal because the chart, gutter and project-file tests reuse them.
 */
using VersickerungsExpert;
using Xunit;

public class FacilityCalcTests
{
    /// <summary>
    /// A subproject as the pages fill it: one connected area with psi 1.0 and the rain series of
    /// frequency 0.2 and 1.0.
    /// </summary>
    internal static VsxSubProject createSubProject(string ae)
    {
        VsxSubProject sp = new VsxSubProject();
        // Cleared before adding, so the one given area is the only one, however the new subproject
        // starts.
        sp.AngeschlFlaechenMgr.removeAngeschlFlaechen();
        sp.AngeschlFlaechenMgr.addNewAngeschlFlaeche(ae, "1.0", "Dach");
        // Emptied likewise, so only the two series below exist.
        sp.RegenDatenKostra.setEmpty();
        addSeries(sp, "0.2", new[] { "300", "200", "150", "100", "60", "35" });
        addSeries(sp, "1.0", new[] { "180", "120", "90", "60", "36", "21" });
        return sp;
    }

    private static void addSeries(VsxSubProject sp, string haeufigkeit, string[] spende)
    {
        VsxRegenreihe rr = sp.RegenDatenKostra.createNewRegStat(haeufigkeit);
        // Cleared so the series holds exactly the six duration and intensity pairs added below,
        // matched by index.
        rr.clearRegendauerSpende();
        string[] dauer = { "5", "10", "15", "30", "60", "120" };
        for (int i = 0; i < dauer.Length; i++)
        {
            rr.addRegendauer(dauer[i]);
            rr.addRegenspende(spende[i]);
        }
    }

    // The elements' inputs as their input dialogs write them.

    internal static VsxFlaecheElt setSurface(VsxSubProject sp)
    {
        sp.setActWorkEltFlaeche();
        VsxFlaecheElt flaeche = (VsxFlaecheElt)sp.ActualWorkElt;
        flaeche.HaeufRegStat = "0.2";
        flaeche.DurchlaessigkeitKF = "1e-4";
        flaeche.DauerBemRegenT = "15";
        return flaeche;
    }

    internal static VsxMuldeElt setSwale(VsxSubProject sp)
    {
        sp.setActWorkEltMulde();
        VsxMuldeElt mulde = (VsxMuldeElt)sp.ActualWorkElt;
        mulde.HaeufRegStat = "0.2";
        mulde.Versickerungsflaeche = "100";
        mulde.DurchlaessigkeitKF = "1e-5";
        mulde.Zuschlagsfaktor = "1.2";
        return mulde;
    }

    internal static VsxRigoleElt setTrench(VsxSubProject sp)
    {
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
        return rigole;
    }

    internal static VsxSchachtElt setShaft(VsxSubProject sp)
    {
        sp.setActWorkEltSchacht();
        VsxSchachtElt schacht = (VsxSchachtElt)sp.ActualWorkElt;
        schacht.HaeufRegStat = "0.2";
        schacht.DurchlaessigkeitKF = "5e-5";
        schacht.Zuschlagsfaktor = "1.2";
        schacht.Durchmesser = "1500";
        schacht.WStaerke = "100";
        schacht.Typ = 2;
        return schacht;
    }

    internal static VsxMuRiElt setSwaleTrench(VsxSubProject sp)
    {
        sp.setActWorkEltMuri();
        VsxMuRiElt muri = (VsxMuRiElt)sp.ActualWorkElt;
        muri.Typ = VsxMuRiElt.TYP_MURI_A_ZG_Laenge;
        muri.RHaeufMulStat = "0.2";
        muri.RHaeufRigStat = "0.2";
        muri.Zuschlagsfaktor = "1.2";
        muri.MulVorgeb = false;
        muri.AredMul = "200";
        muri.KfMul = "1e-5";
        muri.KfRig = "1e-5";
        muri.BreitRig = "1";
        muri.HoeheRig = "1";
        muri.PKiesRig = "0.35";
        muri.MitRohr = false;
        return muri;
    }

    internal static VsxBeckenElt setBasin(VsxSubProject sp)
    {
        sp.setActWorkEltBecken();
        VsxBeckenElt becken = (VsxBeckenElt)sp.ActualWorkElt;
        becken.HaeufRegStat = "0.2";
        becken.Zuschlagsfaktor = "1.2";
        becken.SpezVersickLeist = "4";
        becken.DurchlaessigkeitKF = "5e-5";
        becken.BoeschungKF = "5e-5";
        becken.Sohlbreite = "20";
        becken.Sohllaenge = "30";
        becken.Beckentiefe = "2.2";
        becken.Boeschungsneigung = "2";
        return becken;
    }

    [Fact]
    public void SurfaceDesignUsesTheChosenRainDuration()
    {
        VsxSubProject sp = createSubProject("1000");
        VsxFlaecheElt flaeche = setSurface(sp);

        Assert.True(flaeche.BaseEltCalc.processCalc(sp));

        // As = Au / (1e7 kf / (2 r) - 1) with r = 150 l/(s·ha) of the 15 min rain
        Assert.Equal(3000.0 / 7.0, flaeche.FlaechenVers, 3);
        Assert.Equal(2, flaeche.IdxAsMax);
    }

    [Fact]
    public void SwaleDesignTakesTheLargestVolume()
    {
        VsxSubProject sp = createSubProject("1000");
        VsxMuldeElt mulde = setSwale(sp);

        Assert.True(mulde.BaseEltCalc.processCalc(sp));

        // V = ((1000 + 100) m² · 1e-7 · r − 100 m² · 1e-5 / 2) · D · 60 s · 1.2. At D = 120 and r
        // = 35 this is (0.00385 − 0.0005) · 8640 = 28.944 m³, the largest of the six.
        Assert.Equal(28.944, mulde.MuldenVol, 3);
        Assert.Equal(120, mulde.DauerBemRegenT);
        // With z = 28.944 / 100 m² = 0.28944 m, 2 · z / kf = 0.57888 / 1e-5 = 57 888 s = 16.08 h.
        Assert.Equal(16.08, mulde.EntleerDauer / 3600.0, 3);
        // The n = 1.0 pass leaves the design and its table alone and only gives its emptying time.
        Assert.Equal(5, mulde.IdxMuldenVol);
        Assert.Equal(300, mulde.getMuldeCalcForm().getRegenspende(0));
        Assert.True(mulde.FlagEntleerDauer_N1);
        // The n = 1.0 volume peaks at D = 120, r = 21: (0.00231 − 0.0005) · 8640 = 15.638 m³. That
        // gives z = 0.15638 m and 2z / kf = 31 277 s = 8.688 h.
        Assert.Equal(8.688, mulde.EntleerDauer_N1 / 3600.0, 3);
    }

    [Fact]
    public void SwaleHasNoN1EmptyingTimeWithoutAnN1Series()
    {
        VsxSubProject sp = createSubProject("1000");
        VsxMuldeElt mulde = setSwale(sp);
        Assert.True(mulde.BaseEltCalc.processCalc(sp));

        // The first pass set the n = 1 result, so this checks that a pass without that series
        // clears it instead of keeping the old value.
        sp.RegenDatenKostra.delRegStat("1.0");
        Assert.True(mulde.BaseEltCalc.processCalc(sp));

        Assert.False(mulde.FlagEntleerDauer_N1);
        Assert.Equal(0.0, mulde.EntleerDauer_N1);
    }

    [Fact]
    public void DesignFailsForAFrequencyTheStatisticLacks()
    {
        VsxSubProject sp = createSubProject("1000");
        VsxMuldeElt mulde = setSwale(sp);
        mulde.HaeufRegStat = "0.5";

        // 0.5 matches no series, so the design fails rather than falling back to another
        // frequency.
        Assert.False(mulde.BaseEltCalc.processCalc(sp));
        // "0.20" is the same frequency as the series' "0.2".
        mulde.HaeufRegStat = "0.20";
        Assert.True(mulde.BaseEltCalc.processCalc(sp));
    }

    [Fact]
    public void TrenchDesignTakesTheLongestTrench()
    {
        VsxSubProject sp = createSubProject("1000");
        VsxRigoleElt rigole = setTrench(sp);

        Assert.True(rigole.BaseEltCalc.processCalc(sp));

        Assert.Equal(0.35, rigole.SpeicherKoeff, 6);
        // L = Au · 1e-7 · r / (b · h · s / (D · 60 · 1.2) + (b + h/2) · kf / 2). At D = 120 and r
        // = 35 this is 0.0035 / (0.35 / 8640 + 7.5e-6) = 72.9026 m, and the storage volume is L ·
        // 1 · 1 · 0.35.
        Assert.Equal(72.9026, rigole.Laenge, 4);
        Assert.Equal(25.5159, rigole.SpeicherVol, 4);
        Assert.Equal(5, rigole.IdxLMax);
    }

    [Fact]
    public void TrenchPipeRaisesTheStorageAndTheThrottleShortensTheTrench()
    {
        VsxSubProject sp = createSubProject("1000");
        VsxRigoleElt rigole = setTrench(sp);
        rigole.MitRohr = true;
        rigole.AnzRohre = 1;
        rigole.Durchmesser = "200";
        rigole.RohrWStaerke = "10";
        rigole.Drosselabfluss = "1";

        Assert.True(rigole.BaseEltCalc.processCalc(sp));

        // The 200 mm pipe with a 10 mm wall has an outer area of π · 0.22² / 4 = 0.038013 and an
        // inner area of π · 0.2² / 4 = 0.031416 in the 1 m² section, so (1 − 0.038013) · 0.35 +
        // 0.031416 = 0.368111.
        Assert.Equal(0.368111, rigole.SpeicherKoeff, 6);
        // The 1 l/s throttle is taken from the inflow, which moves the longest trench to D = 60, r
        // = 60: 0.005 / (0.368111 / 4320 + 7.5e-6) = 53.931 m.
        Assert.Equal(53.931, rigole.Laenge, 3);
    }

    [Fact]
    public void ShaftDesignReadsDiameterAndWallInMillimetres()
    {
        VsxSubProject sp = createSubProject("200");
        VsxSchachtElt schacht = setShaft(sp);

        Assert.True(schacht.BaseEltCalc.processCalc(sp));

        Assert.Equal(2.40270, schacht.MaxWasserSt, 5);
        // The volume is the water level times the inner cross-section of the 1.5 m shaft: π · 1.5²
        // / 4 · 2.40270 = 4.24593 m³.
        Assert.Equal(4.24593, schacht.Vol, 5);
    }

    [Fact]
    public void SwaleTrenchTypeAGivesTheTrenchLength()
    {
        VsxSubProject sp = createSubProject("1000");
        VsxMuRiElt muri = setSwaleTrench(sp);

        Assert.True(muri.BaseEltCalc.processCalc(sp));

        // The swale part takes the 1000 m² plus its own 200 m²: (1200 · 1e-7 · 35 − 200 · 1e-5 /
        // 2) · 8640 = 27.648 m³.
        Assert.Equal(27.648, muri.MuldenVol, 3);
        Assert.Equal(20.8293, muri.LaengeRig, 4);
        Assert.Equal(34.938, muri.MuldenVol + muri.VolRig, 3);
    }

    [Fact]
    public void SwaleTrenchTypeBGivesTheTrenchHeight()
    {
        VsxSubProject sp = createSubProject("1000");
        VsxMuRiElt muri = setSwaleTrench(sp);
        muri.Typ = VsxMuRiElt.TYP_MURI_B_ZG_Hoehe;
        muri.Laenge = "20";

        Assert.True(muri.BaseEltCalc.processCalc(sp));

        Assert.Equal(1.05, muri.RigolenHoehe, 6);
        VsxMuRiCalcForm form = muri.getMuRiCalcForm();
        form.setMuRiFormRes_RigHoehe();
        // Once filled for the height, the result table must hold the design height at the index
        // the element marks as the maximum.
        Assert.Equal(muri.RigolenHoehe, form.getMuRiResult(muri.IdxRigolenHoeheMax));
    }

    [Fact]
    public void BasinDesignSubtractsTheInfiltrationRate()
    {
        VsxSubProject sp = createSubProject("10000");
        VsxBeckenElt becken = setBasin(sp);

        Assert.True(becken.BaseEltCalc.processCalc(sp));

        // (1 ha * 35 l/(s·ha) - 1 ha * 4 l/(s·ha)) * 120 min * 1.2
        Assert.Equal(267.84, becken.Volumen, 3);
        Assert.Equal(5, becken.IdxVolMax);

        // A rate above every rain intensity needs no volume; the earlier result is not kept.
        becken.SpezVersickLeist = "400";
        Assert.True(becken.BaseEltCalc.processCalc(sp));
        Assert.Equal(0.0, becken.Volumen);
        // ErfordlVol, the text form of the volume, is reset as well.
        Assert.Equal(0.0, VsxSystem.ExStrtoDbl(becken.ErfordlVol));
    }
}
