/*
 * Prints the shaft design page for the active element. On page 2 it draws the input block (area,
 * diameters, kf, station, frequency, factor), a type A/B heading, and the table of duration, yield
 * and height rows with the maximum row in bold. It then prints the results z and V, and for type B
 * the required filter-layer kf, with a warning when that is above 1e-3 m/s. The values it prints
 * are the ones VsxSchachtCalcForm.processCalc writes: MaxWasserSt, Vol, IdxZiMax and the rows from
 * getSchachtCalcForm. All positions are offsets from the layout start point, passed through
 * XToLU/YToLU.
 */
using System;

namespace VersickerungsExpert
{  
    public class VsxSchachtDrawForm : VsxBaseEltDrawForm
    {
        public VsxSchachtDrawForm()
        {
        }
        ~VsxSchachtDrawForm()
        {
        }

        /// <summary>
        /// Returns false only when the active element is not a shaft. Other pages draw nothing but
        /// still return true.
        /// </summary>
        public override bool drawBemessung(VsxSubProject project)
        {
            m_MainProject = project.MainProject;
            string txtFehler = "Ausgabe/Druck der Formulardaten für das Schachtelement: ";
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

            // Zeichenkontext
            VsxDevContext _dc = m_MainProject.DevContext;


            // Anfangskoordinaten
            int xs = m_MainProject.PaperLayout.getStartPointX(_dc);
            int ys = m_MainProject.PaperLayout.getStartPointY(_dc);

            // Zeichenvariablen
            VsxPaperLayout _pl = m_MainProject.PaperLayout;
            if (_pl.getPageNumber() == 2)
            {
                drawBemessungSchacht(project, xs, ys);
            }
            return true;
        }

        /// <summary>
        /// The unchecked cast relies on drawBemessung having confirmed that the element is a shaft.
        /// It returns false before drawing anything when no series matches the element's frequency.
        /// </summary>
        private bool drawBemessungSchacht(VsxSubProject project, int xs, int ys)
        {
            m_MainProject = project.MainProject;
            string txtFehler = "Ausgabe/Druck der Formulardaten für die Schachtversickerung: ";

            VsxRegenDatenKostra _vsxRegenKostra = project.RegenDatenKostra;
            VsxSchachtElt tmpSchacht = (VsxSchachtElt)project.ActualWorkElt;

            // Regenstation
            VsxRegenreihe tmpRrStat = _vsxRegenKostra.findRegStat(tmpSchacht.HaeufRegStat.ToString()); // Regenstation
            if (tmpRrStat == null)
            {
                VsxSystem.logMsg(txtFehler + "Die Häufigkeit: <" + tmpSchacht.HaeufRegStat.ToString() + "> kann nicht ausgewählt werden!");
                return false;
            }

            // Zeichenkontext
            VsxDevContext _dc = m_MainProject.DevContext;

            // Parameter Zeichnen
            VsxPaperLayout _pl = m_MainProject.PaperLayout;

            int myfontheightsmall = _pl.FontSizeNormal;
            int myfontheightbig = _pl.FontSizeTitel;

            // A single font object is reused for the whole page. Every change to it in this method
            // is followed by assigning it to _dc.SelFont again.
            VsxSelFont tmpFnt = new VsxSelFont();
            tmpFnt.Init();
            tmpFnt.SetFont(VsxSelFont.FN_ARIAL, myfontheightbig, VsxSelFont.FW_NORMAL);
            _dc.SelFont = tmpFnt;

            VsxRect tfl = new VsxRect();
            ///////////////////////////////////////////
            // Überschrift Formularwerte für Schacht
            tfl.SetRect(XToLU(xs), YToLU(ys + 65), XToLU(xs + 178), YToLU(ys + 72));
            _dc.DrawRectangle(tfl);

            _dc.SetTextAlign(VsxDevContext.TA_LEFT);
            tfl.Left = XToLU(xs + 2);
            string tmpoutstr = "Eingangsdaten";
            _dc.DrawText(tmpoutstr, tmpoutstr.Length, tfl);


            // Frame-Ergebnisdaten
            tfl.SetRect(XToLU(xs), YToLU(ys + 72), XToLU(xs + 178), YToLU(ys + 120));
            _dc.DrawRectangle(tfl);

            ///////////////////////
            // Eingangsdaten Werte
            ///////////////////////
            tmpFnt.SetFont(VsxSelFont.FN_ARIAL, myfontheightsmall, VsxSelFont.FW_NORMAL);
            _dc.SelFont = tmpFnt;

            // Rows are 5 units apart. Labels use rows 0–3 and 6–8, leaving rows 4 and 5 empty as a
            // gap.
            int tmpLineHgt = 5;

            // Beschriftungsspalte
            _dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + 1), "angeschlossene undurchlässige Fläche");
            _dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + tmpLineHgt + 1), "Schachtinnendurchmesser");
            _dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + tmpLineHgt * 2 + 1), "Schachtaussendurchmesser");
            _dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + tmpLineHgt * 3 + 1), "wassergesättigte Bodendurchlässigkeit");

            _dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + tmpLineHgt * 6 + 1), "Niederschlagsbelastung");
            _dc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + tmpLineHgt * 8 + 1), "Zuschlagsfaktor");
            //---------

            // vorhandene Werte
            _dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + 1), "A_u");
            _dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + tmpLineHgt + 1), "d_i");
            _dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + tmpLineHgt * 2 + 1), "d_a");
            _dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + tmpLineHgt * 3 + 1), "k_f");

            _dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + tmpLineHgt * 6 + 1), "Station");
            _dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + tmpLineHgt * 7 + 1), "n");
            _dc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + tmpLineHgt * 8 + 1), "f_z");

            // vorhandene Daten Einheiten
            _dc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + 1), "m²");
            _dc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + tmpLineHgt + 1), "m");
            _dc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + tmpLineHgt * 2 + 1), "m");
            _dc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + tmpLineHgt * 3 + 1), "m/s");

            _dc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + tmpLineHgt * 7 + 1), "1/a");

            //---
            _dc.SetTextAlign(VsxDevContext.TA_RIGHT);

            double flund = project.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
            // The area is printed with no decimals.
            _dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + 1), flund.ToString("f0"));

            // Same mm-to-m conversion as the calculation, so the printed diameters match the ones
            // used for z.
            double tmp_elt_innendurchm = VsxSystem.ExStrtoDbl(tmpSchacht.Durchmesser);
            double tmp_elt_aussendurchm = tmp_elt_innendurchm + (VsxSystem.ExStrtoDbl(tmpSchacht.WStaerke) * 2);
            tmp_elt_innendurchm /= 1000.0;
            tmp_elt_aussendurchm /= 1000.0;

            _dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + tmpLineHgt + 1), VsxSystem.FormatDblComma2repDecPnt(tmp_elt_innendurchm.ToString()));
            _dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + tmpLineHgt * 2 + 1), VsxSystem.FormatDblComma2repDecPnt(tmp_elt_aussendurchm.ToString()));
            _dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + tmpLineHgt * 3 + 1), tmpSchacht.DurchlaessigkeitKF.ToString());

            _dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + tmpLineHgt * 6 + 1), _vsxRegenKostra.Station.ToString());
            _dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + tmpLineHgt * 7 + 1), tmpSchacht.HaeufRegStat.ToString());
            _dc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + tmpLineHgt * 8 + 1), tmpSchacht.Zuschlagsfaktor.ToString());

            // Schacht
            //---
            _dc.SetTextAlign(VsxDevContext.TA_LEFT);

            tmpFnt.SetFont(VsxSelFont.FN_ARIAL, myfontheightbig, VsxSelFont.FW_NORMAL);
            _dc.SelFont = tmpFnt;

            tfl.SetRect(XToLU(xs), YToLU(ys + 128), XToLU(xs + 178), YToLU(ys + 135));
            _dc.DrawRectangle(tfl);

            // Schacht           
            tfl.Left = XToLU(xs + 2);
           
            // Any Typ other than 1 or 2 keeps the type A heading.
            tmpoutstr = "Bemessung der Versickerungsschachtes Typ A";

            if (tmpSchacht.Typ == 1)
            {
                tmpoutstr = "Bemessung des Versickerungsschachtes Typ A";
            }
            else if (tmpSchacht.Typ == 2)
            {
                tmpoutstr = "Bemessung des Versickerungsschachtes Typ B";
            }
          _dc.DrawText(tmpoutstr, tmpoutstr.Length, tfl);
   
            // Frame-Regenrelevant
            tfl.SetRect(XToLU(xs), YToLU(ys + 135), XToLU(xs + 178), YToLU(ys + 244));
            _dc.DrawRectangle(tfl);

            tmpFnt.SetFont(VsxSelFont.FN_ARIAL, myfontheightsmall, VsxSelFont.FW_NORMAL);
            tmpFnt.setUnderline(true);
            _dc.SelFont = tmpFnt;

            // The horizontal line at ys + 150 separates the table heading. The three vertical
            // lines make 22-unit columns for D, r and z, and the text on the right starts at xs +
            // 68.
            _dc.DrawLine(XToLU(xs), YToLU(ys + 150), XToLU(xs + 178), YToLU(ys + 150));
            /* 3 Spaltentrenner */
            _dc.DrawLine(XToLU(xs + 22), YToLU(ys + 135), XToLU(xs + 22), YToLU(ys + 244));
            _dc.DrawLine(XToLU(xs + 44), YToLU(ys + 135), XToLU(xs + 44), YToLU(ys + 244));
            _dc.DrawLine(XToLU(xs + 66), YToLU(ys + 135), XToLU(xs + 66), YToLU(ys + 244));

            /* Regenstation Var */
            _dc.TextOut(XToLU(xs + 68), YToLU(ys + 155), "Einstauhöhe im Schacht");
            _dc.TextOut(XToLU(xs + 68), YToLU(ys + 177), "erforderliches Speichervolumen");

            // The filter-layer label, like its value and warning below, appears only for type B
            // shafts.
            if (tmpSchacht.Typ == 2)
            {
                _dc.TextOut(XToLU(xs + 68), YToLU(ys + 217), "erforderliche Durchlässigkeit der Filterschicht");
            }

            /* 2.Schritt Werte */
            tmpFnt.setUnderline(false);
            tmpFnt.SetFont(VsxSelFont.FN_ARIAL, myfontheightsmall, VsxSelFont.FW_BOLD);

            _dc.SelFont = tmpFnt;

            // z is the maximum height the calculation stored on the element, in metres.
            string tmpStr = "z = " + VsxSystem.FormatDblComma2repDecPnt((tmpSchacht.MaxWasserSt).ToString())+" m";
            _dc.TextOut(XToLU(xs + 68), YToLU(ys + 160), tmpStr);
            
            tmpStr = "V = " + VsxSystem.FormatDblComma1repDecPnt(tmpSchacht.Vol.ToString())+ " m³";
            _dc.TextOut(XToLU(xs + 68), YToLU(ys + 182), tmpStr);

            // The required filter kf is ((d_a² + 2·z·d_a) / d_i²) × kf. When d_i is essentially
            // zero it stays 0. For example, d_a = 1.2, d_i = 1.0, z = 12.1 and kf = 1e-4 give
            // 30.48 × 1e-4, about 3.0e-3 m/s, which triggers the warning below.
            double kf_wert = VsxSystem.ExStrtoDbl(tmpSchacht.DurchlaessigkeitKF.ToString());
            double erfkf = 0.0;
            if(Math.Abs(tmp_elt_innendurchm)>10e-10)
            erfkf = (((tmp_elt_aussendurchm * tmp_elt_aussendurchm) + (2 * (tmpSchacht.MaxWasserSt) * tmp_elt_aussendurchm)) / (tmp_elt_innendurchm * tmp_elt_innendurchm)) * kf_wert;
            tmpStr = "erf. k_f,Filterschicht >= " + VsxSystem.FormatDblComma1Exp(erfkf.ToString()) + " m/s";
            if (tmpSchacht.Typ == 2)
            {
                _dc.TextOut(XToLU(xs + 68), YToLU(ys + 222), tmpStr);
                // The warning threshold is 1e-3 m/s.
                if (erfkf > 0.001)
                {
                    _dc.TextOut(XToLU(xs + 68), YToLU(ys + 227), "Achtung: erf. k_f der Filterschicht > 1.e-3 ");
                    _dc.TextOut(XToLU(xs + 68), YToLU(ys + 232), "Schachtdurchmesser erhöhen!");
                }
            }

            /* Schachttabelle spaltenweise ausgeben */
            tmpFnt.SetFont(VsxSelFont.FN_ARIAL, myfontheightsmall, VsxSelFont.FW_NORMAL);

            // The table headings and cells are centred on the column middles: 11, 33 and 55.
            _dc.SetTextAlign(VsxDevContext.TA_CENTER);
            _dc.SelFont = tmpFnt;
            _dc.TextOut(XToLU(xs + 122), YToLU(ys + 140), "Erforderliche Größe der Anlage");

            _dc.TextOut(XToLU(xs + 11), YToLU(ys + 138), "D");
            _dc.TextOut(XToLU(xs + 33), YToLU(ys + 138), "r_D(n)");
            _dc.TextOut(XToLU(xs + 55), YToLU(ys + 138), "z");

            _dc.TextOut(XToLU(xs + 11), YToLU(ys + 143), "[min]");
            _dc.TextOut(XToLU(xs + 33), YToLU(ys + 143), "[l/(s·ha)]");
            _dc.TextOut(XToLU(xs + 55), YToLU(ys + 143), "[m]");

            VsxSchachtCalcForm _vsxSchachtCalcForm = tmpSchacht.getSchachtCalcForm();
            // Row i is drawn at ys + 152 + 5·i + 1, so row 3 sits at ys + 168.
            int idy = 152;
            int num_of_vals_2print = _vsxSchachtCalcForm.getNumVals();
            for (int i = 0; i < num_of_vals_2print; i++)
            {
                // The row holding the stored maximum is switched to bold and set back to normal
                // after its three cells.
                if(i==tmpSchacht.IdxZiMax)
                {
                        tmpFnt.SetFont(VsxSelFont.FN_ARIAL, myfontheightsmall, VsxSelFont.FW_BOLD);
                    _dc.SelFont = tmpFnt;
                }

                double out_Rd =  _vsxSchachtCalcForm.getRegendauer(i);
                double out_Rs =  _vsxSchachtCalcForm.getRegenspende(i);
                double out_z = _vsxSchachtCalcForm.getSchachtHoehe(i);

                // The duration uses the default ToString; the yield and height use one decimal.
                _dc.TextOut(XToLU(xs + 11), YToLU(ys + idy + i * 5 + 1), out_Rd.ToString()+"");
                _dc.TextOut(XToLU(xs + 33), YToLU(ys + idy + i * 5 + 1), out_Rs.ToString("f1")+"");
                _dc.TextOut(XToLU(xs + 55), YToLU(ys + idy + i * 5 + 1), out_z.ToString("f1")+"");

                if (i == tmpSchacht.IdxZiMax)
                {
                    tmpFnt.SetFont(VsxSelFont.FN_ARIAL, myfontheightsmall, VsxSelFont.FW_NORMAL);
                    _dc.SelFont = tmpFnt;
                }
            }

            // The formula images are placed beside the z and V results, at the same heights as
            // their text.
            VsxRect tempSrcRect = new VsxRect();

            //Formelbilder
            tempSrcRect.SetRect(XToLU(xs + 118), YToLU(ys + 153), XToLU(xs + 118 + 45), YToLU(ys + 153 + 19));
            _dc.DrawBitmap(tempSrcRect, VersickerungsExpert.Properties.Resources.Frml_Schacht_z);

            tempSrcRect.SetRect(XToLU(xs + 118), YToLU(ys + 179), XToLU(xs + 118 + 20), YToLU(ys + 179 + 10));
            _dc.DrawBitmap(tempSrcRect, VersickerungsExpert.Properties.Resources.Frml_Schacht_V);

            return true;
        }
    }
}
