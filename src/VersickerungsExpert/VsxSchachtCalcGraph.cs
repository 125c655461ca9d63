/*
 * Fills the inherited ChartData for the active shaft element in one of three modes. CM_GRAPH_3
 * draws one bar curve of the fill height in cm for each rain row. CM_GRAPH_1 and CM_GRAPH_2 draw
 * three curves over the inherited kf table, one each for factors 1.1, the element's own factor and
 * 1.2. They plot the maximum fill height in cm or the storage volume in m³. Each point comes from
 * processCalcStatistik, which reruns the form's height formula with the given factor and kf and
 * keeps the maximum. For any other mode, the chart is left titled and empty, and true is returned.
 */
using System;
using System.Linq;

namespace VersickerungsExpert
{
    public class VsxSchachtCalcGraph : VsxBaseEltCalcGraph
    {
        public VsxSchachtCalcGraph()
        {
        }
        ~VsxSchachtCalcGraph()
        {
        }

        public override bool processCalc(VsxSubProject project, int mode = 0)
        {
            string txtFehler = "Berechnung der Formulardaten für die Schachtversickerung: ";
            VsxSchachtElt tmpSchacht = null;
            if (project.ActualWorkElt is VsxSchachtElt)
            {
                tmpSchacht = (VsxSchachtElt)project.ActualWorkElt;
            }
            else
            {
                VsxSystem.logMsg(txtFehler + "das gegebene Element ist kein Schachtelement!");
                return false;
            }

            // Regenstation
            VsxRegenreihe tmpRrStat = project.RegenDatenKostra.findRegStat(tmpSchacht.HaeufRegStat.ToString()); // Regenstation
            if (tmpRrStat == null)
            {
                VsxSystem.logMsg(txtFehler + "Die Häufigkeit: <" + tmpSchacht.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!");
                return false;
            }


            // CHART DATA
            ChartData.Titel = "Schachtversickerung";
            // Clearing first stops repeated calls from piling up curves from earlier runs.
            ChartData.removeAllCurves();

            // Modes 1 and 2 use a scatter graph over kf, and mode 3 uses vertical bars; other
            // modes leave the styles as they were.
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

            // Elementparameter 
            double flund = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();

            double tmp_elt_aussenRadius = VsxSystem.ExStrtoDbl(tmpSchacht.Durchmesser) / 1000.0 / 2.0;
            double tmp_elt_wandstaerkeSch = VsxSystem.ExStrtoDbl(tmpSchacht.WStaerke) / 1000.0;

            // Same mm-to-m conversion as in the form calculation: the outer diameter is the inner
            // diameter plus twice the wall thickness.
            double tmp_elt_innendurchm = VsxSystem.ExStrtoDbl(tmpSchacht.Durchmesser);
            double tmp_elt_aussendurchm = tmp_elt_innendurchm + (VsxSystem.ExStrtoDbl(tmpSchacht.WStaerke) * 2);
            tmp_elt_innendurchm /= 1000.0;
            tmp_elt_aussendurchm /= 1000.0;
            double elt_kf = VsxSystem.ExStrtoDbl(tmpSchacht.DurchlaessigkeitKF);
            double elt_zuschlagsfaktor = VsxSystem.ExStrtoDbl(tmpSchacht.Zuschlagsfaktor);


            if (mode == CM_GRAPH_3) // Schachtgraph
            {
                VsxChartSingleCurve singleCurve = new VsxChartSingleCurve();

                for (int i = 0; i < tmpRrStat.getNumVals(); i++)
                {
                    double regenE = VsxSystem.ExStrtoDbl(tmpRrStat.getRegendauerAt(i));
                    double regenSpende = VsxSystem.ExStrtoDbl(tmpRrStat.getRegenspendeAt(i));

                    // Restvolumen im Schacht
                    double tmpV = ((flund * 0.0000001 * regenSpende) - ((Math.PI * (tmp_elt_aussendurchm * tmp_elt_aussendurchm) / 4.0) * (elt_kf / 2.0))) /
                                (((Math.PI * tmp_elt_innendurchm * tmp_elt_innendurchm) / (4.0 * regenE * 60.0 * elt_zuschlagsfaktor)) + ((Math.PI * tmp_elt_aussendurchm * elt_kf) / 4.0));

                    // The height in m is scaled to cm and clamped at 0, which gives the same value
                    // as clamping before scaling.
                    singleCurve.addY(Math.Max(0.0, tmpV * 100));
                    // The casts truncate, so a row with 15.0 min and 132.26 l/(s·ha) is labelled
                    // "15/132".
                    string tmp_x = ((int)regenE).ToString() + "/" + ((int)regenSpende).ToString();
                    singleCurve.addAnnoX(tmp_x);
                }

                singleCurve.VarTypeID = 0;

                singleCurve.XLabel = "Regendauer [min] / Regenspende [l/(s·ha)]";
                singleCurve.VarName = "Test";
                singleCurve.YLabel = "max. Einstauhöhe z";
                singleCurve.VarEinheit = "cm";
                singleCurve.LogX = false;

                ChartData.addSingleCurveData(singleCurve);
            }
            else if (mode == CM_GRAPH_1 || mode == CM_GRAPH_2)
            {
                // The middle entry is the element's own factor. The index-1 branch below and
                // setCurveLegend both rely on that position.
                double[] tmpIterateThreeFlowFactors = { 1.1, elt_zuschlagsfaktor, 1.2 };
                for (int idxF = 0; idxF < tmpIterateThreeFlowFactors.Length; idxF++)
                {
                    VsxChartSingleCurve singleCurve = new VsxChartSingleCurve();
                    singleCurve.VarTypeID = 0;
                    double tmp_fz = tmpIterateThreeFlowFactors[idxF];
                    // Durchlässigkeit
                    for (int i = 0; i < nArrBodendurchlbeiwKF; i++)
                    {
                        // Each x value is an entry of the inherited kf table, read from index 0 to
                        // nArrBodendurchlbeiwKF − 1.
                        double tmp_Kf_for_x = VsxSystem.ExStrtoDbl(strArrArrBodendurchlbeiwKF[i]);
                        // The maximum height over all rain rows for this factor and kf, in metres
                        // and never below 0.
                        double maxEinstauhohe = processCalcStatistik(project, tmpRrStat, tmpSchacht, tmp_fz, tmp_Kf_for_x);

                        // Volumen = Radius² * PI * Höhe
                        double schachtsVol = (Math.PI) * (tmp_elt_innendurchm * tmp_elt_innendurchm / 4.0) * maxEinstauhohe;
                        // For the element's own factor, only table entries equal to the element's
                        // kf within 1e-10 become points. This marks the design point, and the
                        // curve stays empty if the element's kf is not in the table.
                        if (idxF == 1)  // fz = gew
                        {
                            // nur erster Grenzwert der für Chart-Stützpunkte
                            if (Math.Abs(elt_kf - tmp_Kf_for_x) < 0.0000000001)
                            {
                                if (mode == CM_GRAPH_1) singleCurve.addY((double)(Math.Max(0.0, maxEinstauhohe * 100.0)));
                                if (mode == CM_GRAPH_2) singleCurve.addY((double)(schachtsVol));
                                singleCurve.addX((double)tmp_Kf_for_x);
                            }
                        }
                        else
                        {
                            if (mode == CM_GRAPH_1) singleCurve.addY((double)(Math.Max(0.0, maxEinstauhohe * 100.0)));
                            if (mode == CM_GRAPH_2) singleCurve.addY((double)(schachtsVol));
                            singleCurve.addX((double)tmp_Kf_for_x);
                        }
                    }

                    // Sets the legend from the curve index, so the order of the factor array
                    // decides which label each curve gets.
                    setCurveLegend(elt_zuschlagsfaktor, idxF, singleCurve);

                    // The axis labels, units and kf range are set the same way for all three
                    // curves.
                    setCurveParameter(mode, tmpSchacht, singleCurve);

                    ChartData.addSingleCurveData(singleCurve);
                }
            }
            return true;
        }

        /// <summary>
        /// Index 0 gets "1,1" and index 2 gets "1,2" as fixed text. Index 1 shows the element's
        /// factor through ToString, so its decimal separator follows the current culture. Any other
        /// index leaves the legend unset.
        /// </summary>
        private static void setCurveLegend(double fz_gew, int i_fz, VsxChartSingleCurve singleCurve)
        {
            if (i_fz == 0)
            {
                singleCurve.Legend = "fz = " + "1,1";
            }
            else if (i_fz == 1)
            {
                singleCurve.Legend = "fz = " + fz_gew.ToString();
            }
            else if (i_fz == 2)
            {
                singleCurve.Legend = "fz = " + "1,2";
            }
        }

        /// <summary>
        /// Uses the same height formula as VsxSchachtCalcForm.processCalc, but with fz and kf taken
        /// from the parameters instead of the element. It returns the largest height in m. The
        /// result is 0 when the series is empty or every row gives a height of 0 or less, because
        /// the maximum starts at 0.
        /// </summary>
        private double processCalcStatistik(VsxSubProject project, 
                                      VsxRegenreihe Regenreihe, 
                                      VsxSchachtElt eltSchacht, 
                                      double fz, double kf)
        {
            // The connected impermeable area is recomputed on every call, so it runs once for each
            // factor and kf point.
            double flund = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
           
            double tmp_elt_innendurchm = VsxSystem.ExStrtoDbl(eltSchacht.Durchmesser);
            double tmp_elt_aussendurchm = tmp_elt_innendurchm + (VsxSystem.ExStrtoDbl(eltSchacht.WStaerke) * 2);
            tmp_elt_innendurchm /= 1000.0;
            tmp_elt_aussendurchm /= 1000.0;

            double maxEinstauhoehe = 0.0;
            // Regenreihe einlesen
            int _cnt = Regenreihe.getNumVals();
            for (int i=0;i<_cnt;i++)
            {
                double regenD = VsxSystem.ExStrtoDbl(Regenreihe.getRegendauerAt(i));
                double regenSpende = VsxSystem.ExStrtoDbl(Regenreihe.getRegenspendeAt(i));
                double erfV = 0.0; // Restvolumen im Schacht

            // V_Schacht
            erfV = ((flund * 0.0000001 * regenSpende) - ((Math.PI * (tmp_elt_aussendurchm * tmp_elt_aussendurchm) / 4.0) * (kf / 2.0))) /
                    (((Math.PI * tmp_elt_innendurchm * tmp_elt_innendurchm) / (4.0 * regenD* 60.0 * fz)) + ((Math.PI * tmp_elt_aussendurchm * kf) / 4.0));

                double volumen = (Math.PI) * (tmp_elt_innendurchm * tmp_elt_innendurchm / 4.0) * erfV;

                //Einstauhöhe Schacht: Max(Vorher gespeicherter Wert, aktueller Wert)
                if (erfV > maxEinstauhoehe)
                {
                    maxEinstauhoehe = erfV;
                }
            }

            return maxEinstauhoehe;
        }

        /// <summary>
        /// Mode 1 labels the y axis as height in cm and mode 2 as volume in m³. Both use a
        /// logarithmic kf axis fixed to the first and last table entries, so the table must have at
        /// least one entry.
        /// </summary>
        private static void setCurveParameter(int mode, 
            VsxSchachtElt eltSchacht, 
            VsxChartSingleCurve singleCurve)
        {
            // y-Achsenparameter
            if (mode == CM_GRAPH_1)
            {
                singleCurve.YLabel = "max. Einstauhöhe z";
                singleCurve.VarEinheit = "cm";
            }
            else if (mode == CM_GRAPH_2)
            {
                singleCurve.YLabel = "erf. Speichervolumen V";
                singleCurve.VarEinheit = "m³";
            }

            if (mode == CM_GRAPH_1 || mode == CM_GRAPH_2)
            {
                // x-Achsenparameter Kf-Wert
                singleCurve.LogX = true;
                singleCurve.XLabel = "Durchlässigkeit k_f [m/s]";
                singleCurve.VarName = "Test";
                singleCurve.SetRangeY = false;
                singleCurve.SetRangeX = true;
                singleCurve.RangeXMin = VsxSystem.ExStrtoDbl(strArrArrBodendurchlbeiwKF[0]);
                singleCurve.RangeXMax = VsxSystem.ExStrtoDbl(strArrArrBodendurchlbeiwKF[nArrBodendurchlbeiwKF - 1]);
            }
        }
    }
 }
