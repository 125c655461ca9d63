/*
 * Prints the design sheet for a Muldenrinne or Straßenmulde element on the first page of the paper
 * layout. drawBemessung checks the type of the project's work element and reads the layout's start
 * point. It then hands both to drawBemessungMuRinne, which draws two framed sections: the inputs,
 * and the results with a picture. QBemMode selects one of two layouts: computed mode also lists
 * the rain inputs, while given mode lists only the design flow. Inputs are printed as the strings
 * stored on the element, and results are the doubles left on the element by the calculation form's
 * GetQRinne.
 */
using System.Collections.Generic; // für Liste
using VersickerungsExpert.Properties;

namespace VersickerungsExpert
{
    public class RinMuRinneDrawForm : RinBaseEltDrawForm
    {
        public RinMuRinneDrawForm()
            : base()
        {

        }
        ~RinMuRinneDrawForm()
        {
        }


        public override bool drawBemessung(VsxSubProject project)
        {
            // Stores the main project in the inherited field; the device context and paper layout
            // below are read from it.
            m_MainProject = project.MainProject;
            string StrError = "Ausgabe/Druck der Formulardaten für das Bord / Spitzrinnennelement: ";

            //zugeordnetes Element anholen
            RinMuRinne eltRinne = null;
            if (project.ActualWorkElt is RinMuRinne)
            {
                eltRinne = (RinMuRinne)project.ActualWorkElt;
            }
            else
            {
                VsxSystem.logMsg(StrError + "das gegebene Element ist keine Muldenrinne/Strassenmulde!", 0);
                return false;
            }

            VsxDevContext devc = m_MainProject.DevContext;
            int xs = m_MainProject.PaperLayout.getStartPointX(devc);
            int ys = m_MainProject.PaperLayout.getStartPointY(devc);
            VsxPaperLayout layout = m_MainProject.PaperLayout;

            // Only page 1 gets content. On any other page nothing is drawn, but true is still
            // returned.
            if (layout.getPageNumber() == 1)
            {
                drawBemessungMuRinne(project, xs, ys);
            }

            return true;
        }

        /// <summary>
        /// Relies on drawBemessung's type check, because the direct cast throws
        /// InvalidCastException if the work element is not a RinMuRinne. All positions are offsets
        /// from (xs, ys) passed through XToLU and YToLU.
        /// </summary>
        bool drawBemessungMuRinne(VsxSubProject project, int xs, int ys)
        {
            m_MainProject = project.MainProject;
            //zugeordnetes Element anholen
            RinMuRinne eltRinne = null;
            eltRinne = (RinMuRinne)project.ActualWorkElt;

            VsxDevContext devc = m_MainProject.DevContext;

            VsxPaperLayout layout = m_MainProject.PaperLayout;

            // fs is the body size and fs2 the heading size. The one font object is reused, and
            // after each change the code assigns it to SelFont again.
            int fs = layout.FontSizeNormal;
            int fs2 = layout.FontSizeTitel;
            int stepy = layout.DYLines;

            VsxSelFont font = new VsxSelFont();
            font.Init();
            font.SetFont(VsxSelFont.FN_ARIAL, fs2, VsxSelFont.FW_NORMAL);
            devc.SelFont = font;

            VsxRect rect = new VsxRect();

            // Computed mode uses an input box 62 high for rows 0 to 10, and a result section that
            // starts at 143 below it.
            if (eltRinne.QBemMode == RinBaseElt.QBEM_BER)
            {

                //EINGABEDATEN
                rect.SetRect(XToLU(xs + 0), YToLU(ys + 65), XToLU(xs + 178), YToLU(ys + 65 + 7));
                devc.DrawRectangle(rect);

                devc.SetTextAlign(VsxDevContext.TA_LEFT);
                rect.Left = XToLU(xs + 2);
                string strtext = "Eingangsdaten";
                devc.DrawText(strtext, strtext.Length, rect);

                rect.SetRect(XToLU(xs + 0), YToLU(ys + 72), XToLU(xs + 178), YToLU(ys + 72 + 62));
                devc.DrawRectangle(rect);

                font.SetFont(VsxSelFont.FN_ARIAL, fs, VsxSelFont.FW_NORMAL);
                devc.SelFont = font;

                // Row pitch is fixed at 5 here instead of the layout's DYLines, so row k is drawn
                // at 72 + 5k + 1.
                stepy = 5;

                // This is the label column at x+2. Rows 3, 5 and 6 get no label here, though row 3
                // still gets the symbol n, its unit and its value.
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + 1), "angeschlossene befestigte Fläche");
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy + 1), "Spitzenabflußbeiwert");
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 2 + 1), "Niederschlagsbelastung nach Reinhold");
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 4 + 1), "Dauer des Bemessungsregens");
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 7 + 1), "Rauheit");
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 8 + 1), "Längsgefälle");
                if (eltRinne.RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 9 + 1), "Rinnenbreite");
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 10 + 1), "Tiefe der Muldenrinne (optional)");
                }
                else //StraßenMulde
                {
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 9 + 1), "Muldenbreite");
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 10 + 1), "Tiefe der Straßenmulde (optional)");
                }

                // Symbol column at x+107; the unit column follows at x+147.
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + 1), "Ared");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy + 1), "Psi,s");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 2 + 1), "r15(1)");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 3 + 1), "n");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 4 + 1), "T");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 7 + 1), "Kst");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 8 + 1), "l");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 9 + 1), "B");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 10 + 1), "h");

                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + 1), "m²");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 2 + 1), "l/(s·ha)");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 3 + 1), "1/a");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 4 + 1), "min");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 7 + 1), "m^1/3 / s");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 8 + 1), "%");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 9 + 1), "m");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 10 + 1), "m");


                // Values are right-aligned at x+144, so they end just left of the unit column.
                // They are the raw input strings, not reformatted numbers.
                devc.SetTextAlign(VsxDevContext.TA_RIGHT);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + 1), eltRinne.Ared);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy + 1), eltRinne.PsiS);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 2 + 1), eltRinne.RSpende);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 3 + 1), eltRinne.RHaeuf);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 4 + 1), eltRinne.TBemRegen);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 7 + 1), eltRinne.Rau);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 8 + 1), eltRinne.LGefaelle);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 9 + 1), eltRinne.Breite);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 10 + 1), eltRinne.Tiefe);

                // Alignment goes back to left because the following heading and labels are drawn
                // from their left edge.
                devc.SetTextAlign(VsxDevContext.TA_LEFT);

                font.SetFont(VsxSelFont.FN_ARIAL, fs2, VsxSelFont.FW_NORMAL);
                devc.SelFont = font;

                //OUTPUT DIMENSIONIERUNG
                rect.SetRect(XToLU(xs + 0), YToLU(ys + 143), XToLU(xs + 178), YToLU(ys + 143 + 7));
                devc.DrawRectangle(rect);

                rect.Left = XToLU(xs + 2);
                if (eltRinne.RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    strtext = "Bemessung der Muldenrinne";
                }
                else //StaßenMulde
                {
                    strtext = "Bemessung der Straßenmulde";
                }
                devc.DrawText(strtext, strtext.Length, rect);

                rect.SetRect(XToLU(xs + 0), YToLU(ys + 150), XToLU(xs + 178), YToLU(ys + 150 + 76));
                devc.DrawRectangle(rect);

                font.SetFont(VsxSelFont.FN_ARIAL, fs, VsxSelFont.FW_NORMAL);
                font.setUnderline(true);
                devc.SelFont = font;

                // Result labels are underlined and sit at offsets 2, 21, 40 and 58. Each value is
                // drawn in bold 5 below its label.
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2), "Bemessungsregenspende:");
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 19), "Bemessungsabfluß:");
                if (eltRinne.RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 19 + 19), "Abflußleistung Rinne:");
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 19 + 19 + 18), "Tiefe der Muldenrinne:");
                }
                else //StraßenMulde
                {
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 19 + 19), "Abflußleistung Mulde:");
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 19 + 19 + 18), "Tiefe der Straßenmulde:");
                }
                font.setUnderline(false);
                font.SetFont(VsxSelFont.FN_ARIAL, fs, VsxSelFont.FW_BOLD);
                devc.SetTextAlign(VsxDevContext.TA_LEFT);
                devc.SelFont = font;

                string StrText = "";
                //Alle Werte werden in bestimmten Einheiten in der Form angezeigt
                StrText = "rT(n) = " + VsxSystem.FormatDblComma1repDecPnt(eltRinne.BemRSpende.ToString()) + " l/(s·ha)";
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 7), StrText);
                StrText = "Qbem = " + VsxSystem.FormatDblComma2repDecPnt(eltRinne.QBemBer.ToString()) + " l/s";
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 19 + 5), StrText);
                StrText = "QRinne = " + VsxSystem.FormatDblComma2repDecPnt(eltRinne.QRinne.ToString()) + " l/s";
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 19 + 19 + 5), StrText);
                StrText = "h = " + VsxSystem.FormatDblComma2repDecPnt(eltRinne.TiefeErg.ToString()) + " m";
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 19 + 19 + 18 + 5), StrText);

                // The picture sits to the right of the result text, from x+75 to x+150 and from y
                // 153 to 219.
                rect.SetRect(XToLU(xs + 75), YToLU(ys + 150 + 3), XToLU(xs + 75 + 75), YToLU(ys + 150 + 2 + 67));
                if (eltRinne.RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    devc.DrawBitmap(rect, Resources.MURINNEB);
                }
                else //StraßenMulde
                {
                    devc.DrawBitmap(rect, Resources.STRMULDB);
                }


            }
            else //vorgegebnener Bemessungsabfluß
            {

                //EINGABEDATEN
                rect.SetRect(XToLU(xs + 0), YToLU(ys + 65), XToLU(xs + 178), YToLU(ys + 65 + 7));
                devc.DrawRectangle(rect);

                devc.SetTextAlign(VsxDevContext.TA_LEFT);
                rect.Left = XToLU(xs + 2);
                string strtext = "Eingangsdaten";
                devc.DrawText(strtext, strtext.Length, rect);

                // Given mode has only five input rows, so the input box is 40 high and the result
                // section moves up to 120.
                rect.SetRect(XToLU(xs + 0), YToLU(ys + 72), XToLU(xs + 178), YToLU(ys + 72 + 40));
                devc.DrawRectangle(rect);

                font.SetFont(VsxSelFont.FN_ARIAL, fs, VsxSelFont.FW_NORMAL);
                devc.SelFont = font;

                // Same fixed row pitch as in computed mode; only rows 0 and 2 to 5 are used here.
                stepy = 5;

                devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + 1), "Bemessungsabfluß");
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 2 + 1), "Rauheit");
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 3 + 1), "Längsgefälle");
                if (eltRinne.RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 4 + 1), "Rinnenbreite");
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 5 + 1), "Tiefe der Muldenrinne (optional)");
                }
                else //StraßenMulde
                {
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 4 + 1), "Muldenbreite");
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 72 + stepy * 5 + 1), "Tiefe der Straßenmulde (optional)");
                }

                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + 1), "Qbem");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 2 + 1), "Kst");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 3 + 1), "l");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 4 + 1), "B");
                devc.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + stepy * 5 + 1), "h");

                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + 1), "l/s");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 2 + 1), "m^1/3 / s");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 3 + 1), "%");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 4 + 1), "m");
                devc.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + stepy * 5 + 1), "m");


                devc.SetTextAlign(VsxDevContext.TA_RIGHT);
                // QBem is shown as entered, while the result below shows QBemBer, the number
                // GetQRinne parsed from it.
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + 1), eltRinne.QBem);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 2 + 1), eltRinne.Rau);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 3 + 1), eltRinne.LGefaelle);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 4 + 1), eltRinne.Breite);
                devc.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + stepy * 5 + 1), eltRinne.Tiefe);

                devc.SetTextAlign(VsxDevContext.TA_LEFT);

                font.SetFont(VsxSelFont.FN_ARIAL, fs2, VsxSelFont.FW_NORMAL);
                devc.SelFont = font;

                //OUTPUT DIMENSIONIERUNG
                rect.SetRect(XToLU(xs + 0), YToLU(ys + 120), XToLU(xs + 178), YToLU(ys + 120 + 7));
                devc.DrawRectangle(rect);

                rect.Left = XToLU(xs + 2);
                if (eltRinne.RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    strtext = "Bemessung der Muldenrinne";
                }
                else //StaßenMulde
                {
                    strtext = "Bemessung der Straßenmulde";
                }

                devc.DrawText(strtext, strtext.Length, rect);

                rect.SetRect(XToLU(xs + 0), YToLU(ys + 127), XToLU(xs + 178), YToLU(ys + 127 + 58));
                devc.DrawRectangle(rect);

                font.SetFont(VsxSelFont.FN_ARIAL, fs, VsxSelFont.FW_NORMAL);
                font.setUnderline(true);
                devc.SelFont = font;

                // There are three result blocks instead of four because no rain rate is computed
                // in this mode. Labels sit at 3, 22 and 40, each value 6 below its label.
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 3), "Bemessungsabfluß:");
                if (eltRinne.RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 3 + 19), "Abflußleistung Rinne:");
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 3 + 19 + 18), "Tiefe der Muldenrinne:");
                }
                else //StraßenMulde
                {
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 3 + 19), "Abflußleistung Mulde:");
                    devc.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 3 + 19 + 18), "Tiefe der Straßenmulde:");
                }
                font.setUnderline(false);

                font.SetFont(VsxSelFont.FN_ARIAL, fs, VsxSelFont.FW_BOLD);
                devc.SetTextAlign(VsxDevContext.TA_LEFT);
                devc.SelFont = font;

                string StrText = "";
                StrText = "Qbem = " + VsxSystem.FormatDblComma2repDecPnt(eltRinne.QBemBer.ToString()) + " l/s";
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 9), StrText);
                StrText = "QRinne = " + VsxSystem.FormatDblComma2repDecPnt(eltRinne.QRinne.ToString()) + " l/s";
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 9 + 19), StrText);
                StrText = "h = " + VsxSystem.FormatDblComma2repDecPnt(eltRinne.TiefeErg.ToString()) + " m";
                devc.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 9 + 19 + 18), StrText);


                // The picture rectangle starts at x+75 and y 150 and is 62 wide.
                if (eltRinne.RTyp == RinBaseElt.RT_MULDENRINNE)
                {
                    rect.SetRect(XToLU(xs + 75), YToLU(ys + 150), XToLU(xs + 75 + 62), YToLU(ys + 150 + 29));
                    devc.DrawBitmap(rect, Resources.MURINNEV);
                }
                else //StraßenMulde
                {
                    rect.SetRect(XToLU(xs + 75), YToLU(ys + 150), XToLU(xs + 75 + 62), YToLU(ys + 152 + 29));
                    devc.DrawBitmap(rect, Resources.STRMULDV);
                }
            }

            // Reached on both branches; this method has no path that returns false.
            return true;

        }
    }

}
