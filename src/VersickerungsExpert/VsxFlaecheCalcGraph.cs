/*
 * Builds chart data for surface infiltration. It takes the rain intensity at the current element's
 * design duration and plots the required area against soil permeability on a logarithmic x axis.
 * The permeability values come from the base class's strArrArrBodendurchlbeiwKF and
 * nArrBodendurchlbeiwKF. The curve goes into the base class's ChartData, which is cleared first.
 * VsxFlaecheDrawGraph.processGraph runs this and then hands ChartData on for drawing.
 */
using System;
using System.Windows;

namespace VersickerungsExpert {
  public class VsxFlaecheCalcGraph : VsxBaseEltCalcGraph {
    public VsxFlaecheCalcGraph() {
    }

    ~VsxFlaecheCalcGraph() {
    }

    public override bool processCalc(VsxSubProject project, int mode = 0) {
      VsxRegenDatenKostra regenkostra = project.RegenDatenKostra;
      String strLog = "Berechnung der Grafik für die Flächenversickerung: ";

      VsxFlaecheElt flaecheElt = null;
      if (project.ActualWorkElt is VsxFlaecheElt) {
        flaecheElt = (VsxFlaecheElt)project.ActualWorkElt;
      }
      else {
        VsxSystem.logMsg(strLog + "das gegebene Element ist kein Versickerungselement!", 0);
        return false;
      }

      VsxRegenreihe regstat = regenkostra.findRegStat(flaecheElt.HaeufRegStat.ToString());

      if (regstat == null) {
        VsxSystem.logMsg(strLog + "Die Häufigkeit: <" + flaecheElt.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!", 0);
        return false;
      }

      //ich brauche die Regendauer und Regenspende fuer die T Regendauer
      double Bemess_dauer = VsxSystem.ExStrtoDbl(flaecheElt.DauerBemRegenT);
      // A negative index means the design duration is not in the series; this case returns false
      // without a log entry.
      int iRegDauer = regstat.getIndexFromRegendauer(Bemess_dauer);
      if (iRegDauer < 0) { return false; }

      double dblRegendauer = VsxSystem.ExStrtoDbl(regstat.getRegendauerAt(iRegDauer));
      double dblRegenspende = VsxSystem.ExStrtoDbl(regstat.getRegenspendeAt(iRegDauer));

      //Formeldaten holen
      double dblAngeschlFlaechenAus = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
      VsxChartData chartData = ChartData;

      chartData.setEmpty();
      chartData.Titel = "Flächenversickerung";

      //XYScatter plot
      chartData.GraphStyle = VsxBaseEltCalcGraph.CX_GRAPH_XYSCATTERA_EX;
      chartData.AxisStyle = VsxBaseEltCalcGraph.CX_AXIS_XYSCATTER;
      VsxChartSingleCurve curve = chartData.addSingleCurveData();

      //Ich berechne  alle Durchlaessigkeitsbeiwerte
      for (int i = 0; i < nArrBodendurchlbeiwKF; i++) {
        double dblFalueDurchlbeiwertKF = VsxSystem.ExStrtoDbl(strArrArrBodendurchlbeiwKF[i]);
        // Same formula as the form calculation, with r fixed and k_f varying. Points with zero or
        // negative area are skipped, so the curve can hold fewer points than the array.
        double erfFlaecheAs = dblAngeschlFlaechenAus /
                      (1.0E+7 * dblFalueDurchlbeiwertKF / (2.0 * dblRegenspende) - 1.0);

        if (erfFlaecheAs > 0.0) {
          curve.addX(dblFalueDurchlbeiwertKF);
          curve.addY(Math.Max(0.0, erfFlaecheAs));
        }
      }

      //Variablen einstellen
      curve.LogX = true;
      curve.Legend = "T = " + dblRegendauer.ToString() + " min";
      curve.YLabel = "erf. Fläche A_S";
      curve.XLabel = "Durchlässigkeit k_f [m/s]";
      curve.VarName = "Test";
      curve.VarEinheit = "m²";

      curve.SetRangeY = true;
      curve.RangeYMin = 0.0;
      curve.RangeYMax = 1000.0;

      // The first array entry is taken as the x minimum and the last as the maximum, so the array
      // must be non-empty.
      curve.SetRangeX = true;
      curve.RangeXMin = VsxSystem.ExStrtoDbl(strArrArrBodendurchlbeiwKF[0]);
      curve.RangeXMax = VsxSystem.ExStrtoDbl(strArrArrBodendurchlbeiwKF[nArrBodendurchlbeiwKF - 1]);

      return true;
    }
    //end of class VsxFlaecheCalcGraph
  }
}
