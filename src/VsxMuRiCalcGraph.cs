/*
 * Builds chart data for a swale-trench infiltration element from KOSTRA rain statistics.
 * processCalc checks the element and its rain series, then fixes the swale volume: either the
 * preset value or the largest value over the swale series from calMuldenVolMax. It then fills
 * ChartData. In bar mode it plots the required trench length per rain duration. In the two scatter
 * modes it sweeps the permeability table for the factors 1.1, the element's chosen factor and 1.2.
 * CalcRigStatistikGraph does the per-duration balance of inflow, throttle and infiltration against
 * storage, and the three small helpers only turn its results into labelled curve points.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

public class VsxMuRiCalcGraph : VsxBaseEltCalcGraph
{
    //-----------------------------------
    public VsxMuRiCalcGraph()
    {
    }
    //-------------------------------
    ~VsxMuRiCalcGraph()
    {
    }

    //------------------------
    // berechnet die Versickerungsanlage
    public override bool processCalc(VsxSubProject project, int mode = 0)
    {
        // Prefix for every log message below; each failing check logs a reason and returns false
        // before ChartData is touched.
        string s1 = "Berechnung der Formulardaten für die Mulden Rigolenversickerung: ";

        var eltMuRi = default(VsxMuRiElt);
        if (project.ActualWorkElt is VsxMuRiElt)
            eltMuRi = (VsxMuRiElt)project.ActualWorkElt;
        else
        {
            VsxSystem.logMsg(s1 + "das gegebene Element ist kein Mulden Rigolen Element!");
            return false;
        }

        var mgrKOSTRA = project.RegenDatenKostra;
        // Trench and swale each use their own rain frequency, looked up by its string form.
        var Regenreihe_Rig = mgrKOSTRA.findRegStat(eltMuRi.RHaeufRigStat.ToString());
        if (Regenreihe_Rig == null)
        {
            VsxSystem.logMsg(s1 + "Mulde-Rigolen Element: Rigole: Die Häufigkeit: <" + eltMuRi.RHaeufRigStat + "> kann nicht ausgewählt werden!");
            return false;
        }

        var RegenreiheMulde = mgrKOSTRA.findRegStat(eltMuRi.RHaeufMulStat.ToString());
        if (RegenreiheMulde == null)
        {
            VsxSystem.logMsg(s1 + "Mulde-Rigolen Element: Mulde:Die Häufigkeit: <" + eltMuRi.RHaeufMulStat + "> kann nicht ausgewählt werden!");
            return false;
        }

        VsxRegenreihe fs_1 = mgrKOSTRA.findRegStat(1.0);
        if (fs_1 == null)
        {
            // Unlike the two series above, a missing 1.0 series is only logged and the calculation
            // goes on.
            VsxSystem.logMsg(s1 + "Die Häufigkeit: 1.0 kann nicht ausgewählt werden!");
        }

        ChartData.Titel = "Mulden-Rigolen-Element";
        ChartData.removeAllCurves();
        // Modes 1 and 2 plot over the permeability axis as XY scatter and mode 3 is a bar chart
        // over rain durations; any other mode keeps the previous styles, adds no curve after the
        // clear above, and still returns true.
        if (mode == CM_GRAPH_1 || mode == CM_GRAPH_2)
        {
            ChartData.GraphStyle = CX_GRAPH_XYSCATTERA_EX;
            ChartData.AxisStyle = CX_AXIS_XYSCATTER;
        }
        else if (mode == CM_GRAPH_3)
        {
            ChartData.GraphStyle = CX_GRAPH_VBAR;
            ChartData.AxisStyle = CX_AXIS_CLASSIC;
        }

        project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();

        // Dividing by 1000 puts the throttle into the same per-second volume unit as the inflow
        // terms. Without a pipe there is no throttle, so it is forced to 0.
        double _QDrossel_in_Mu_Ri = VsxSystem.ExStrtoDbl(eltMuRi.DrosselRig) / 1000.0;
        if (eltMuRi.MitRohr == false)
            _QDrossel_in_Mu_Ri = 0.0;

        double kf_Rig = VsxSystem.ExStrtoDbl(eltMuRi.KfRig);
        double fz_Gew = eltMuRi.getZuschlagsfaktorAsDbl();
        double kfMulde = VsxSystem.ExStrtoDbl(eltMuRi.KfMul);
        double AredMul = VsxSystem.ExStrtoDbl(eltMuRi.AredMul);

        double MuldenVol = 0.0;
        // A preset swale volume is used as is; otherwise the largest swale volume over all
        // durations is taken, and that one value feeds every trench calculation below.
        if (eltMuRi.MulVorgeb)
        {
            MuldenVol = VsxMuRiCalcForm.GetMulVol(eltMuRi);
        }
        else
        {
            MuldenVol = calMuldenVolMax(project, RegenreiheMulde, AredMul, fz_Gew, kfMulde);
        }

        // Mode 3 uses the element's own factor and permeability. CalcRigStatistikGraph fills the
        // curve itself with one bar per duration, but only for length-type elements, and the out
        // values are not used here.
        if (mode == CM_GRAPH_3)
        {
            var singleCurve = new VsxChartSingleCurve();
            double TmpRigolenLaengeMax = 0.0;
            double TmpRigolenHoeheMax = 0.0;
            double TmpRigolenVolumen = 0.0;
            CalcRigStatistikGraph(project, singleCurve, eltMuRi, fz_Gew, Regenreihe_Rig, _QDrossel_in_Mu_Ri, kf_Rig, mode, MuldenVol, out TmpRigolenLaengeMax, out TmpRigolenHoeheMax, out TmpRigolenVolumen);

            singleCurve.VarTypeID = 0;
            singleCurve.XLabel = "Regendauer [min] / Regenspende [l/(s·ha)]";
            singleCurve.VarName = "Test";
            singleCurve.YLabel = "erf. Länge l";
            singleCurve.VarEinheit = "m";
            singleCurve.LogX = false;
            ChartData.addSingleCurveData(singleCurve);

        }
        else if (mode == CM_GRAPH_1 || mode == CM_GRAPH_2)
        {
            double kfCalc = kf_Rig;
            // Three curves, with the element's chosen factor at index 1 between the fixed factors
            // 1.1 and 1.2.
            double[] arrFz = { 1.1, fz_Gew, 1.2 };
            for (int idxFz = 0; idxFz < arrFz.Length; idxFz++)
            {
                VsxChartSingleCurve singleCurve = new VsxChartSingleCurve();
                singleCurve.VarTypeID = 0;
                double fz_j = arrFz[idxFz];
                // Each curve is evaluated at every permeability table entry, which becomes the X
                // axis; in these modes CalcRigStatistikGraph adds no points itself.
                for (int i_kf = 0; i_kf < nArrBodendurchlbeiwKF; i_kf++)
                {
                    double kf_j = VsxSystem.ExStrtoDbl(strArrArrBodendurchlbeiwKF[i_kf]);
                    //Rigoleninhalt für Fz=1.1, 1.2 und Fz gew. abhängig von der Durchlässigkeit erf. wird. Daraus resultierend
                    //wird die Länge der Rigole errechnet Bzw.
                    double RigolenLaengeMax_j = 0.0;
                    double RigolenHoeheMax_j = 0.0;
                    double RigolenVolumen_j = 0.0;
                    double curFT_j = CalcRigStatistikGraph(project, singleCurve, eltMuRi, fz_j, Regenreihe_Rig, _QDrossel_in_Mu_Ri, kf_j,
                          mode, MuldenVol, out RigolenLaengeMax_j, out RigolenHoeheMax_j, out RigolenVolumen_j);

                    // For length-type elements the returned value stays -1, so the plotted volume
                    // becomes swale volume plus the trench volume of the governing duration.
                    if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge) curFT_j = MuldenVol + RigolenVolumen_j;

                    if (idxFz != 1)
                    {
                        addCurvePntXY(mode, eltMuRi, singleCurve, kf_j, RigolenLaengeMax_j, RigolenHoeheMax_j, curFT_j);
                    }
                    else
                    {
                        // The chosen-factor curve gets only the point whose table permeability
                        // equals the element's kf within 1E-10. It therefore shows a single point,
                        // or none if that kf is not in the table.
                        if (Math.Abs(kfCalc - kf_j) < 1.0E-10)
                        {
                            //ok für die Werte, der aktls. Bodendurchlaessigkeit=kfcalc
                            addCurvePntXY(mode, eltMuRi, singleCurve, kf_j, RigolenLaengeMax_j, RigolenHoeheMax_j, curFT_j);
                        }
                    }
                }
                // The legend index follows the order of arrFz.
                setCurveLegend(fz_Gew, idxFz, singleCurve);
                setCurveParameter(mode, eltMuRi, singleCurve);
                ChartData.addSingleCurveData(singleCurve);
            }  //Ende fz
        }

        return true;
    }

    //--------------------------------------
    private static void setCurveParameter(int mode, VsxMuRiElt eltMuRi, VsxChartSingleCurve singleCurve)
    {
        if (mode == CM_GRAPH_1)
        {
            singleCurve.YLabel = "erf. Speichervolumen V_MR";
            singleCurve.VarEinheit = "m³";
        }
        else if (mode == CM_GRAPH_2)
        {
            if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
            {
                singleCurve.YLabel = "erf. Länge l";
            }
            else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
            {
                singleCurve.YLabel = "erf. Höhe h_R";
            }
            singleCurve.VarEinheit = "m";
        }

        if (mode == CM_GRAPH_1 || mode == CM_GRAPH_2)
        {
            singleCurve.XLabel = "Durchlässigkeit k_f [m/s]";
            singleCurve.VarName = "Test";
            singleCurve.SetRangeY = false;
            singleCurve.SetRangeX = true;
            // The X range runs from the first to the last table entry, on a logarithmic axis.
            singleCurve.RangeXMin = VsxSystem.ExStrtoDbl(strArrArrBodendurchlbeiwKF[0]);
            singleCurve.RangeXMax = VsxSystem.ExStrtoDbl(strArrArrBodendurchlbeiwKF[nArrBodendurchlbeiwKF - 1]);
            singleCurve.LogX = true;
        }
    }

    //------------------------------
    private static void addCurvePntXY(int mode, VsxMuRiElt eltMuRi, VsxChartSingleCurve singleCurve, double kf_j,
                         double RigolenLaenge, double RigolenHoehe, double MuRiVol)
    {
        // Y depends on mode and element type; X is always the permeability of this table entry.
        if (mode == CM_GRAPH_1)
        {
            singleCurve.addY(MuRiVol);
        }
        else if (mode == CM_GRAPH_2)
        {
            if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
            {
                singleCurve.addY(RigolenLaenge);
            }
            else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
            {
                singleCurve.addY(RigolenHoehe);
            }
        }
        singleCurve.addX(kf_j);
    }

    //-------------------------
    private double CalcRigStatistikGraph(VsxSubProject project, VsxChartSingleCurve singleCurve, VsxMuRiElt eltMuRi, double fz, VsxRegenreihe Regenreihe,
                                        double _QDrossel_in, double Rigkf, int mode,
                                        double MuldenVol, out double RigolenLaengeMax, out double RigolenHoeheMax, out double RigolenVolumen)
    {
        double RigolenR, RigolenRwTetKS, Rigkorr;
        if (eltMuRi.MitRohr)
        {
            // Pipe diameter and wall thickness are scaled by 1/1000 into the metre units used with
            // width and height.
            RigolenR = VsxSystem.ExStrtoDbl(eltMuRi.DurchmRig) / 1000.0;
            RigolenRwTetKS = VsxSystem.ExStrtoDbl(eltMuRi.RWStaerkeRig) / 1000.0;
            Rigkorr = _QDrossel_in;
        }
        else
        {
            RigolenR = 0.0;
            RigolenRwTetKS = 0.0;
            Rigkorr = 0.0;
        }
        double RigolenLaenge = VsxSystem.ExStrtoDbl(eltMuRi.Laenge);
        double RigolenBreit = VsxSystem.ExStrtoDbl(eltMuRi.BreitRig);
        double RigolenPorenvol = VsxSystem.ExStrtoDbl(eltMuRi.PKiesRig);
        double AEU_Ges = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
        double kfMulde = VsxSystem.ExStrtoDbl(eltMuRi.KfMul);
        double AredMul = VsxSystem.ExStrtoDbl(eltMuRi.AredMul);


        // ri and ra are the pipe's inner and outer diameters in metres. Example: diameter 300 and
        // wall 20 give ri = 0.3 and ra = 0.34.
        double ri = RigolenR * 1000.0;
        double ra = ri + 2.0 * VsxSystem.ExStrtoDbl(eltMuRi.RWStaerkeRig);
        ri = ri / 1000.0;
        ra = ra / 1000.0;
        double HMM;

        double hRMittel = (VsxSystem.ExStrtoDbl(eltMuRi.HoeheRig));
        // hMittel is read from the width field, so in the formulas below it acts as the trench
        // width.
        double hMittel = (VsxSystem.ExStrtoDbl(eltMuRi.BreitRig));
        if (RigolenR > 0.0)
        { //mit Rohr
            // Effective storage coefficient: gravel pores in width times height minus the pipe's
            // outer circle, plus the full inner circle, over the gross area. Example: width 1,
            // height 1, porosity 0.35, ri 0.3, ra 0.34 give (0.35·(1 − 0.0908) + 0.0707)/1 ≈
            // 0.389.
            HMM = (RigolenPorenvol / (hMittel * hRMittel)) * ((hMittel * hRMittel) + ((Math.PI / 4.0) * ((1.0 / RigolenPorenvol) * ri * ri - ra * ra)));
        }
        else
        {
            HMM = RigolenPorenvol;
        }
        double Rdurch_in = Rigkorr;
        double Rdurch_mit_Mulde_in;
        // Length and volume start at 0: when throttle and swale take the inflow for every
        // duration, no trench is needed.
        RigolenLaengeMax = 0.0;
        // Starting at -1 makes the first duration's height the maximum. y_max also starts at -1
        // and is never updated for length-type elements, so they get -1 back.
        RigolenHoeheMax = -1.0;
        RigolenVolumen = 0.0;

        double AREM = AredMul;

        double y2 = 0.0;
        double y2_max = 0.0;
        double y_max = -1;
        for (int idxRvals = 0; idxRvals < Regenreihe.getNumVals(); idxRvals++)
        {
            // Reset per duration. The length formula subtracts the swale volume from the inflow;
            // the height search overwrites the value with trench plus swale storage.
            Rdurch_mit_Mulde_in = MuldenVol;

            double Regendauer_min = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(idxRvals));
            double RSpende_l_s_ha = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(idxRvals));

            // Required length per duration comes from a volume balance. The numerator is the
            // inflow rate from connected plus swale area (1E-7 turns l/(s·ha) times m² into m³/s),
            // minus throttle, minus swale volume spread over duration times fz. The denominator is
            // storage per metre spread over the same time plus infiltration per metre at kf/2
            // through width plus half the height. A negative result means no trench is needed.
            if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
            {
                //berechne erfoderliche Rigolenlaenge
                y2 = ((AEU_Ges + AREM) * 1E-7 * RSpende_l_s_ha - Rdurch_in - Rdurch_mit_Mulde_in / (Regendauer_min * 60.0 * fz))
                       / (RigolenBreit * hRMittel * HMM / (Regendauer_min * 60.0 * fz) + (RigolenBreit + hRMittel / 2.0) * Rigkf / 2.0);
                if (y2 < 0.0) y2 = 0.0;

                // Volume uses the same storage coefficient HMM, so the kept length and volume
                // always come from the same duration.
                double Iax1 = RigolenBreit * hRMittel * y2 * HMM;

                if (y2 > y2_max)
                {
                    y2_max = y2;
                    RigolenLaengeMax = y2;
                    RigolenVolumen = Iax1;
                }
                if (mode == CM_GRAPH_3)
                {
                    singleCurve.addY(Math.Max(0.0, y2));
                    // Bar label is duration/intensity truncated to integers, e.g. 15 and 133.3
                    // give "15/133".
                    string sAnno = ((int)Regendauer_min).ToString() + "/" + ((int)RSpende_l_s_ha).ToString();
                    singleCurve.addAnnoX(sAnno);
                }
            }
            else if (eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
            {
                //Berechne erforderliche Rigolenhöhe
                bool breakPt = false;
                // The search starts at the pipe's outer diameter, or at 0 without a pipe, and
                // climbs in steps of 0.01.
                double RigolenHoehe_j = RigolenR + 2.0 * RigolenRwTetKS;
                // Without swale volume the swale area adds no inflow; AREM then stays 0 for all
                // later durations too.
                if (MuldenVol <= 0.0)
                { //ohne Mulde
                    AREM = 0.0;
                }

                //*********************** Anfang Iterationsschleife j *************************************
                for (int j = 0; j < 10000; j++)
                {

                    // The stop flag is tested only on the next pass, after the height has already
                    // been raised once more, which is why one step is taken off after the loop.
                    if (breakPt == true)
                        break;

                    //Ringoberfläche/Speicher-Volumen j-ter Iterationsschritt
                    double f1_j = 0.0;
                    // Same storage coefficient as HMM, but evaluated at the current trial height.
                    if (RigolenR > 0.0)
                    {
                        f1_j = (RigolenR * RigolenR * Math.PI / 4.0 + (RigolenPorenvol * (hMittel * RigolenHoehe_j - (RigolenR + 2.0 * RigolenRwTetKS) * (RigolenR + 2.0 * RigolenRwTetKS) * Math.PI / 4.0))) / (hMittel * RigolenHoehe_j);
                    }
                    else
                    {
                        f1_j = RigolenPorenvol;
                    }

                    //Volumen im Rigolenkörper j-ter Iterationsschritt
                    double q_ausRig_j = hMittel * RigolenHoehe_j * f1_j;
                    // Overwritten on every pass and duration, so the caller gets the value from
                    // the last pass of the last duration.
                    RigolenVolumen = q_ausRig_j * RigolenLaenge;


                    //erf. Fläche der Mulde plus Rigole
                    Rdurch_mit_Mulde_in = q_ausRig_j * RigolenLaenge + MuldenVol;
                    // Outflow over the whole duration: infiltration per metre at kf/2 through
                    // width plus half the height, times length, plus throttle, times seconds.
                    double Rdurch_aus_j = ((Rigkf / 2.0) * RigolenLaenge * (hMittel + RigolenHoehe_j / 2.0) + Rigkorr) * Regendauer_min * 60.0;
                    double Rdurch_in_j = 1E-7 * RSpende_l_s_ha * (AEU_Ges + AREM) * Regendauer_min * 60.0;
                    // Volume to be held, scaled by fz. The search stops at the first height whose
                    // trench plus swale storage reaches it; the negated comparison also stops on
                    // NaN.
                    double zielfunktion_j = (Rdurch_in_j - Rdurch_aus_j) * fz;
                    if (!(zielfunktion_j > Rdurch_mit_Mulde_in))
                    {
                        breakPt = true;//Funktion kreuzt die x-Achse
                    }
                    RigolenHoehe_j = RigolenHoehe_j + 0.01;
                }  //*********************** Ende Iterationsschleife j *************************************
                RigolenHoehe_j = RigolenHoehe_j - 0.01;
                // Keeps the largest height and the largest total storage over all durations; the
                // total storage is what gets returned.
                if (RigolenHoehe_j > RigolenHoeheMax)
                {
                    RigolenHoeheMax = RigolenHoehe_j;
                }
                if (Rdurch_mit_Mulde_in > y_max)
                {
                    y_max = Rdurch_mit_Mulde_in;
                }
            }  //Ende TYP_ZG_Hoehe
        }  //Ende erf. ger_speicher
        return y_max;
    }

    //----------------------------
    private static void setCurveLegend(double fz_gew, int i_fz, VsxChartSingleCurve singleCurve)
    {
        // The chosen factor uses the default number format, while 1,1 and 1,2 are fixed texts.
        if (i_fz == 0) singleCurve.Legend = "fz = 1,1";
        else if (i_fz == 1) singleCurve.Legend = "fz = " + fz_gew.ToString();
        else if (i_fz == 2) singleCurve.Legend = "fz = 1,2";
    }

    //---------------------------
    private static double calMuldenVolMax(VsxSubProject project, VsxRegenreihe regenreiheMul, double MuldeAs, double fz, double kf)
    {
        double FlaecheUndGes = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes(); // m²
        double Mulden_Vol_max = 0.0;
        for (int i_r = 0; i_r < regenreiheMul.getNumVals(); i_r++)
        {
            double r_j = VsxSystem.ExStrtoDbl(regenreiheMul.getRegendauerAt(i_r));
            double rs_j = VsxSystem.ExStrtoDbl(regenreiheMul.getRegenspendeAt(i_r));
            // Swale volume per duration: inflow from connected plus swale area minus swale
            // infiltration at kf/2, times seconds and fz. Example: 1000 m², 100 m² swale, 100
            // l/(s·ha), kf 1E-5, 10 min, fz 1.2 give (0.011 − 0.0005)·600·1.2 = 7.56 m³.
            double VolMuldeCurr_j = (1E-7 * (FlaecheUndGes + MuldeAs) * rs_j - MuldeAs * kf * 0.5) * r_j * 60.0 * fz;
            // Negative volumes clamp to 0, so with no positive duration the result is 0.
            VolMuldeCurr_j = Math.Max(0.0, VolMuldeCurr_j);
            if (VolMuldeCurr_j > Mulden_Vol_max)
            {
                Mulden_Vol_max = VolMuldeCurr_j;
            }
        }
        return Mulden_Vol_max;
    }
}  //Ende class
