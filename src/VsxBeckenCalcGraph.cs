/*
 * Builds the chart data for an infiltration basin: required storage volume plotted against
 * infiltration rate. It first checks that the project's work element is a VsxBeckenElt and that
 * its rain statistic exists; if not, it logs and returns false. For CM_GRAPH_1 it clears the
 * curves and adds three, for surcharge factors 1.1, the element's own factor, and 1.2. Each curve
 * samples Q_s from 2 to 10 and gets its volumes from VsxBeckenCalcForm.CalcErfSpeichVol. Any other
 * mode only sets the title and returns true.
 */
using System;
using System.Linq;


using System.Windows.Controls;
using System.Windows.Controls.Primitives;    // DragStartedEventArgs

// Die Klasse implementiert die Berechnung des erforderlichen Speichervolumn
// eines VW-Beckens u. setzt mit hilfe der Methode von VsxBeckenCalcForm die
// Ergebnisse in die Grafikdaten
//
// Grafik Speichervolumn vs. Versickerungsrate

public class VsxBeckenCalcGraph : VsxBaseEltCalcGraph
{
    // Konstruktor
    public VsxBeckenCalcGraph()
        : base() { }


    // Destruktor
    ~VsxBeckenCalcGraph() { }



    // overriden Methode
    public override bool processCalc(VsxSubProject project, int mode = 0)
    {

        // decl
        string prefix = "Berechnung der Grafikdaten des Versickerungsbeckens: ";
        VsxBeckenElt eltBecken = null;

        if (project.ActualWorkElt is VsxBeckenElt)
        {
            eltBecken = (VsxBeckenElt)project.ActualWorkElt;
        }
        else
        {
            VsxSystem.logMsg(prefix + "das gegebene Element ist kein Versickerungsbecken!", 0);
            return false;
        }


        // Speicher Regenreihe bzgl. Statistik 2/3/4/5 --> auf Undurchl. Flaeche bezogen 
        VsxRegenreihe Regenreihe = project.RegenDatenKostra.findRegStat(eltBecken.HaeufRegStat.ToString());
        if (Regenreihe == null)
        {
            VsxSystem.logMsg(prefix + "Die Häufigkeit: <" + eltBecken.HaeufRegStat.ToString() +
                     "> kann nicht ausgewählt werden!", 0);
            return false;
        }

        //-----------------



        ChartData.Titel = "Versickerungsbecken";     // NB: wird Ueberschrift fuer ChartData

        // Graph and axis styles are set only for CM_GRAPH_1; other modes keep whatever styles
        // ChartData already held.
        if (mode == CM_GRAPH_1)
        {
            ChartData.GraphStyle = VsxBaseEltCalcGraph.CX_GRAPH_XYSCATTERA;
            ChartData.AxisStyle = VsxBaseEltCalcGraph.CX_AXIS_XYSCATTER;
        }



        // Diagramm Stauraumberechnung
        if (mode == CM_GRAPH_1)
        {
            ChartData.removeAllCurves();
            // Despite the name, this is the element's specific infiltration rate, in the same unit
            // as Q_s, and it is compared against Q_s below; it is not the permeability kf.
            double kf = VsxSystem.ExStrtoDbl(eltBecken.SpezVersickLeist);
            // gibt als Setting
            double fz_gew = VsxSystem.ExStrtoDbl(eltBecken.Zuschlagsfaktor);
            //
            // hier geandert, sonst wird die fz_gew nicht gerrechnet 
            double[] fzArr = {1.1, fz_gew, 1.2};


            // Index 1 is the element's own factor; indices 0 and 2 are the fixed factors 1.1 and
            // 1.2.
            for (int fflaeche = 0; fflaeche < fzArr.Length; fflaeche++)
            {
                VsxChartSingleCurve cur = new VsxChartSingleCurve();
                cur.VarTypeID = 0;

                // einzelnder fz
                double fz = fzArr[fflaeche];

                // Einheit (mie urspr. Prog. bzgl. Grafikdarsall. identisch)
                double Qs_min = 2.0;
                double Qs_max = 10.0;

                // The +0.01 lets the step-by-1.0 loop still reach 10.0, which gives nine points:
                // 2, 3, …, 10.
                for (double Q_s = Qs_min; Q_s <= Qs_max + 0.01; Q_s += 1.0)
                {
                    double preV;

                    // The statistic was already found above, so the -1 not-found result is not
                    // expected here. The returned maximum starts at 0, so the Math.Max clamp below
                    // is only a guard.
                    double vol_erf = VsxBeckenCalcForm.CalcErfSpeichVol(project, eltBecken.getHaeufRegStat(), Q_s, fz, out preV);

                    // falls nur System optimiert
                    if (fflaeche == 1)
                    {
                        // The curve for the element's own factor gets at most one point, and only
                        // when its rate equals a sampled whole value from 2 to 10; for example, a
                        // rate of 5 plots just Q_s = 5.
                        if (Math.Abs(kf - Q_s) < 1E-10)
                        {
                            if (mode == CM_GRAPH_1)
                            { cur.addY(Math.Max(0, vol_erf)); }

                            // X is the outflow preV = Au/10000 · Q_s/1000 in m³/s; for example, Au
                            // = 20000 m² and Q_s = 5 give 0.01.
                            cur.addX(preV);
                        }
                    }
                    else
                    {
                        if (mode == CM_GRAPH_1)
                        { cur.addY(Math.Max(0, vol_erf)); }

                        cur.addX(preV);
                    }
                }

                // Sets the legend by curve index, so it must run with the same index used to pick
                // fz.
                setCurveLegend(fz_gew, fflaeche, cur);

                setCurveParameter(project, mode, eltBecken, cur, Qs_min, Qs_max);


                ChartData.addSingleCurveData(cur);  
            }// end for fflaeche
        }// endif mode

        return true;
    }// end methode



    // Grafikdaten für C1Chart platzieren
    private static void setCurveParameter(VsxSubProject project, int mode, VsxBeckenElt eltBecken, VsxChartSingleCurve singleCurve, double qs_min, double qs_max)
    {
        if (mode == CM_GRAPH_1)
        {
            singleCurve.YLabel =  "erf. Speichervolumen V"; 
            singleCurve.VarEinheit = "m³";
            //
            singleCurve.XLabel = "Versickerungsrate Q_S [m³/s]";
            singleCurve.VarName = "Test";
            singleCurve.SetRangeY = false;
            //
            singleCurve.SetRangeX = true;
            singleCurve.LogX = false;
            //
            double undurchFlaeche = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
            // The X range uses the same preV formula at qs_min and qs_max, so the plotted points
            // exactly span the axis.
            singleCurve.RangeXMin = undurchFlaeche / 10000.0 * qs_min / 1000.0;
            singleCurve.RangeXMax = undurchFlaeche / 10000.0 * qs_max / 1000.0;
        }// endif
    }



    // methode mit den Zeichenaren
    private static void setCurveLegend(double fz_gew, int i_fz, VsxChartSingleCurve singleCurve)
    {
        // Legend
        if (i_fz == 0)
        {
            singleCurve.Legend = "fz = 1,1";
        }
        else if (i_fz == 1)
        {
            // fz_gew.ToString() follows the current culture, so the decimal separator may differ
            // from the fixed "1,1" and "1,2" labels.
            singleCurve.Legend = "fz = " + fz_gew.ToString();
        }
        else if (i_fz == 2)
        {
            singleCurve.Legend = "fz = 1,2";
        }//endif
    }


}// end class
