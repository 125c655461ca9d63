/*
 * Builds chart data for the current VsxMuldeElt with the same volume and emptying-time formulas as
 * VsxMuldeCalcForm. Mode CM_GRAPH_4 gives one bar per pair of the chosen series. Modes 1 to 3 give
 * three curves over the kf table, for fz 1.1, the element's fz and 1.2, plotting volume, volume
 * per As, or emptying time in hours. processCalc drives everything. The pre, in and post helpers
 * act only in mode 4 and are called from inside calMaxEntleerzeit's scan.
 */
using System;
using System.Linq;

public class VsxMuldeCalcGraph : VsxBaseEltCalcGraph
{
  public VsxMuldeCalcGraph()
  {
  }

  ~VsxMuldeCalcGraph()
  {
  }

  /// <summary>
  /// Uses the same scan and strict-maximum rule as processCalcStatistik: it returns the emptying
  /// time of the largest volume, and out_maxVol stays -1 when every volume is 0. In mode 4, each
  /// call also rebuilds the chart's only curve.
  /// </summary>
  double calMaxEntleerzeit(VsxSubProject project, VsxRegenreihe Regenreihe, double Ared, double As, double kf, double fz, out double out_maxVol, int mode = 0)
  {
    double maxEntl = 0.0;
    out_maxVol = -1.0;
    double maxVs = 0.0;
    VsxChartSingleCurve singleCurve = new VsxChartSingleCurve();
    processGraph4_preLoop(mode, singleCurve);
    int numVals = Regenreihe.getNumVals();
    for (int i = 0; i < numVals; ++i)
    {
      double dblRegendauer = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(i));
      double dblRegenspende = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(i));
      double Vs = VsxMuldeCalcForm.calMuldenVol(Ared, As, dblRegenspende, dblRegendauer, kf, fz);
      double Entleerzeit = VsxMuldeCalcForm.calEntleerzeit(Vs, As, kf);
      if (Vs > maxVs)
      {
        maxVs = Vs;
        maxEntl = Entleerzeit;
        out_maxVol = Vs;
      }
      processGraph4_inLoop(mode, singleCurve, dblRegendauer, dblRegenspende, Vs);
    }
    processGraph4_postLoop(mode, singleCurve);

    return maxEntl;
  }

  void processGraph4_preLoop(int mode, VsxChartSingleCurve singleCurve)
  {
    if (mode == VsxBaseEltCalcGraph.CM_GRAPH_4)
    {
      // Clearing here means each mode-4 scan replaces whatever curves were there before.
      this.ChartData.removeAllCurves();

      singleCurve.VarTypeID = 0;
      singleCurve.XLabel = "Regendauer [min] / Regenspende [l/(s·ha)]";
      singleCurve.VarName = "Test";
      singleCurve.YLabel = "erf. Speichervolumen V";
      singleCurve.VarEinheit = "m³";
      singleCurve.LogX = false;
    }
  }
  static void processGraph4_inLoop(int mode, VsxChartSingleCurve singleCurve, double dblRegDauer, double dblRegSpende, double Vs)
  {
    if (mode == VsxBaseEltCalcGraph.CM_GRAPH_4)
    {
      singleCurve.addY(Math.Max(0.0, Vs));
      // The label truncates both values, so 15 and 133.7 give "15/133".
      singleCurve.addAnnoX( ((int) dblRegDauer).ToString() + "/" + ((int) dblRegSpende).ToString());
    }
  }
  void processGraph4_postLoop(int mode, VsxChartSingleCurve singleCurve)
  {
    if (mode == VsxBaseEltCalcGraph.CM_GRAPH_4)
    {
      ChartData.addSingleCurveData(singleCurve);
    }
  }

  public override bool processCalc(VsxSubProject project, int mode = 0)
  {
    string tagWhere = "Berechnung der Grafikdaten der Muldeversickerung: ";
    VsxMuldeElt eltMulde = null;
    if (project.ActualWorkElt is VsxMuldeElt)
    {
      eltMulde = (VsxMuldeElt)project.ActualWorkElt;
    }
    else
    {
      VsxSystem.logMsg(tagWhere + "das gegebene Element ist kein Muldenelement!", 0);
      return false;
    }
    VsxRegenDatenKostra regdat = project.RegenDatenKostra;

    VsxRegenreihe rgnRhe = regdat.findRegStat(eltMulde.HaeufRegStat.ToString());
    if (rgnRhe == null)
    {
      VsxSystem.logMsg(tagWhere + "Die Häufigkeit: <" + eltMulde.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!", 0);
      return false;
    }
    // A missing n = 1 series is logged but not fatal. The charts then draw from the chosen
    // frequency.
    VsxRegenreihe rgnRheN1 = regdat.findRegStat(1.0);
    if (rgnRheN1 == null)
    {
      VsxSystem.logMsg(tagWhere + "Die Häufigkeit: 1.0 kann nicht ausgewählt werden!", 0);
    }

    ChartData.Titel = "Muldenversickerung";

    // A mode outside 1 to 4 leaves the styles unset and ends with no curves, but the scans and the
    // n = 1 flag still run.
    if (mode == VsxBaseEltCalcGraph.CM_GRAPH_1 || mode == VsxBaseEltCalcGraph.CM_GRAPH_2 || mode == VsxBaseEltCalcGraph.CM_GRAPH_3)
    {
      ChartData.GraphStyle = VsxBaseEltCalcGraph.CX_GRAPH_XYSCATTERA_EX;
      ChartData.AxisStyle = VsxBaseEltCalcGraph.CX_AXIS_XYSCATTER;
    }
    else if (mode == VsxBaseEltCalcGraph.CM_GRAPH_4)
    {
      ChartData.GraphStyle = VsxBaseEltCalcGraph.CX_GRAPH_VBAR;
      ChartData.AxisStyle = VsxBaseEltCalcGraph.CX_AXIS_CLASSIC;
    }
    double Ared = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
    double fz = VsxSystem.ExStrtoDbl(eltMulde.Zuschlagsfaktor);
    double As = VsxSystem.ExStrtoDbl(eltMulde.Versickerungsflaeche);
    double kf = VsxSystem.ExStrtoDbl(eltMulde.DurchlaessigkeitKF);
    double Vs;
    // In modes 1 to 3 this scan only yields values. The plotted curves come from the loop below,
    // which also overwrites Vs.
    double maxEntleerzeit = this.calMaxEntleerzeit(project, rgnRhe, Ared, As, kf, fz, out Vs, mode);
    // The n = 1 pass is kept out of mode 4 because its scan would clear the bar curve and redraw
    // it from the n = 1 series. This pass also writes FlagEntleerDauer_N1 and EntleerDauer_N1 onto
    // the element.
    if (rgnRheN1 != null && mode != VsxBaseEltCalcGraph.CM_GRAPH_4)
    {
      eltMulde.FlagEntleerDauer_N1 = true;
      eltMulde.EntleerDauer_N1 = this.calMaxEntleerzeit(project, rgnRheN1, Ared, As, kf, fz, out Vs, mode);
    }
    if (mode == VsxBaseEltCalcGraph.CM_GRAPH_1 || mode == VsxBaseEltCalcGraph.CM_GRAPH_2 || mode == VsxBaseEltCalcGraph.CM_GRAPH_3)
    {
      // Adds three curves in the order 1.1, the element's fz, 1.2; setCurveLegend relies on that
      // index order.
      ChartData.removeAllCurves();
      double[] fzValues = {1.1, fz, 1.2};
      for (int i = 0; i < fzValues.Length; ++i)
      {
        VsxChartSingleCurve singleCurve = new VsxChartSingleCurve();
        singleCurve.VarTypeID = 0;

        double actAs = As;
        // As stays fixed and only kf varies over the table, so each outer curve gets one point per
        // table entry.
        for (int j = 0; j < VsxBaseEltCalcGraph.nArrBodendurchlbeiwKF; ++j)
        {
          double kf_j = VsxSystem.ExStrtoDbl(VsxBaseEltCalcGraph.strArrArrBodendurchlbeiwKF[j]);
          // The emptying-time chart is for n = 1 when that series exists, as its axis label says.
          VsxRegenreihe rgnRheJ = (mode == VsxBaseEltCalcGraph.CM_GRAPH_3 && rgnRheN1 != null) ? rgnRheN1 : rgnRhe;
          double TleerIST = this.calMaxEntleerzeit(project, rgnRheJ, Ared, actAs, kf_j, fzValues[i], out Vs, mode);

          // The middle curve gets a single point, at the table entry that matches the element's kf
          // within 1e-10. If no entry matches, that curve has no points.
          if (i == 1)
          {
            if (Math.Abs(kf - kf_j) < 0.0000000001)
            {
              addCurvePntXY(mode, TleerIST, singleCurve, actAs, kf_j, Vs);
            }
          }
          else
          {
            addCurvePntXY(mode, TleerIST, singleCurve, actAs, kf_j, Vs);
          }
        }
        setCurveLegend(fz, i, singleCurve);
        setCurveParameter(mode, eltMulde, rgnRheN1, singleCurve);
        ChartData.addSingleCurveData(singleCurve);
      }
    }

    return true;
  }

  private static void setCurveParameter(int mode, VsxMuldeElt eltMulde, VsxRegenreihe regenreihe_N1, VsxChartSingleCurve singleCurve)
  {
    // Mode 3's Y axis is fixed at 0 to 100 h. Its label names n = 1 when that series exists,
    // matching the series the curve loop uses. The X range runs from the first to the last kf
    // table entry.
    if (mode == VsxBaseEltCalcGraph.CM_GRAPH_1)
    {
      singleCurve.YLabel = "erf. Speichervolumen V";
      singleCurve.VarEinheit = "m³";
    }
    else if (mode == VsxBaseEltCalcGraph.CM_GRAPH_2)
    {
      singleCurve.YLabel = "Einstauhöhe z";
      singleCurve.VarEinheit = "cm";
    }
    else if (mode == VsxBaseEltCalcGraph.CM_GRAPH_3)
    {
      if (regenreihe_N1 != null)
      {
        singleCurve.YLabel = "erf. Entleerungszeit t_E für n = 1/a  ";
      }
      else
      {
        singleCurve.YLabel = "erf. Entleerungszeit t_E für n = " + eltMulde.HaeufRegStat.ToString() + "/a  ";
      }
      singleCurve.VarEinheit = "h";
      singleCurve.SetRangeY = true;
      singleCurve.RangeYMin = 0;
      singleCurve.RangeYMax = 100;
    }
    if (mode == VsxBaseEltCalcGraph.CM_GRAPH_1 || mode == VsxBaseEltCalcGraph.CM_GRAPH_2 || mode == VsxBaseEltCalcGraph.CM_GRAPH_3)
    {
      singleCurve.LogX = true;
      singleCurve.XLabel = "Durchlässigkeit k_f [m/s]";
      singleCurve.VarName = "Test";
      singleCurve.SetRangeX = true;
      singleCurve.RangeXMin = VsxSystem.ExStrtoDbl(VsxBaseEltCalcGraph.strArrArrBodendurchlbeiwKF[0]);
      singleCurve.RangeXMax = VsxSystem.ExStrtoDbl(VsxBaseEltCalcGraph.strArrArrBodendurchlbeiwKF[VsxBaseEltCalcGraph.nArrBodendurchlbeiwKF - 1]);
    }
  }

  static void setCurveLegend(double fz_gew, int i_fz, VsxChartSingleCurve singleCurve)
  {
    // The outer legends are fixed text with a decimal comma. The middle legend uses fz.ToString(),
    // so its format follows the current culture.
    if (i_fz == 0)
    {
      singleCurve.Legend = "fz = 1,1";
    }
    else if (i_fz == 1)
    {
      singleCurve.Legend = "fz = " + fz_gew.ToString();
    }
    else if (i_fz == 2)
    {
      singleCurve.Legend = "fz = 1,2";
    }
  }
  static void addCurvePntXY(int mode, double TleerIST, VsxChartSingleCurve singleCurve, double actAs, double kf_j, double Vs)
  {
    // In mode 2, Vs 7.56 and As 100 give 7.56 / 100 * 100 = 7.56 cm. Mode 3 turns 15120 into 4.2
    // h. Negative values plot as 0, and any other mode adds no point.
    if (mode == VsxBaseEltCalcGraph.CM_GRAPH_1)
    {
      singleCurve.ArrY.Add(Math.Max(0.0, Vs));
    }
    else if (mode == VsxBaseEltCalcGraph.CM_GRAPH_2)
    {
      singleCurve.ArrY.Add(Math.Max(0.0, Vs / actAs * 100));
    }
    else if (mode == VsxBaseEltCalcGraph.CM_GRAPH_3)
    {
      singleCurve.ArrY.Add(Math.Max(0.0, TleerIST / 3600));
    }
    if (mode == VsxBaseEltCalcGraph.CM_GRAPH_1 ||
        mode == VsxBaseEltCalcGraph.CM_GRAPH_2 ||
        mode == VsxBaseEltCalcGraph.CM_GRAPH_3)
    {
      singleCurve.ArrX.Add(kf_j);
    }
  }
}
