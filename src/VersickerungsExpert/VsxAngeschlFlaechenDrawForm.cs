/*
 * Draws a printout on the main project's device context. It has a titled "Angeschlossene Flächen"
 * box, a grid with a three-line header, 20 numbered rows for the sub project's connected areas and
 * a total row. Below that, drawDataRisikomass adds a "Risikomaß" box with the element's
 * Zuschlagsfaktor. Positions are offsets from the paper layout start point, converted with XToLU
 * and YToLU. Areas are printed in m² or, when the element's UnitFlaeche is hectares, multiplied by
 * 0.0001. Both methods log and return false when the active work element is not a VsxBaseElt.
 */
using System;

namespace VersickerungsExpert
{
    public class VsxAngeschlFlaechenDrawForm : VsxBaseEltDrawForm
    {
        public VsxAngeschlFlaechenDrawForm()
        {
        }

        ~VsxAngeschlFlaechenDrawForm()
        { }

        //----------------------------- drawTable ------------------------------
        public bool drawTable(VsxSubProject project)
        {
            // m_MainProject must be set before DevContext and PaperLayout are read below.
            m_MainProject = project.MainProject;
            _ = project.GrundDaten;

            String strErrMsg = "Ausgabe/Druck der Daten der Angeschlossenen Flächen im Formular: ";

            VsxBaseElt eltApp = null;

            // The element is needed for its UnitFlaeche setting; without it nothing is drawn.
            if (project.ActualWorkElt is VsxBaseElt)
            {
                eltApp = (VsxBaseElt)project.ActualWorkElt;
            }
            else
            {
                VsxSystem.logMsg(strErrMsg + "das gegebene Element ist kein Versickerungselement!", 0);
                return false;
            }


            VsxDevContext dcMy = m_MainProject.DevContext;
            VsxPaperLayout pl = m_MainProject.PaperLayout;

            int startX = pl.getStartPointX(dcMy);
            int startY = pl.getStartPointY(dcMy);

            int iFontSizeNormal = pl.FontSizeNormal;
            int iFontSizeTitel = pl.FontSizeTitel;

            int iDYLines = pl.DYLines;
            VsxSelFont selFontNormal = new VsxSelFont();
            selFontNormal.Init();

            //Titel zeichnen
            //---------------
            selFontNormal.SetFont(VsxSelFont.FN_ARIAL, iFontSizeTitel, VsxSelFont.FW_NORMAL);
            dcMy.SelFont = selFontNormal;

            // Title band from y offset 65 to 72, across the full table width of 178.
            VsxRect rectTitel = new VsxRect(XToLU(startX), YToLU(startY + 65), XToLU(startX + 178), YToLU(startY + 72));
            dcMy.DrawRectangle(rectTitel);

            dcMy.SetTextAlign(VsxDevContext.TA_LEFT);
            VsxRect textRect = new VsxRect(rectTitel);
            textRect.Left = XToLU(startX + 2);
            string strTitel = "Angeschlossene Flächen";
            dcMy.DrawText(strTitel, strTitel.Length, textRect);

            //Tabelle zeichnen
            //----------------
            VsxRect rectTable = new VsxRect(XToLU(startX), YToLU(startY + 72), XToLU(startX + 178), YToLU(startY + 185));
            // The table body runs from y offset 72 to 185, directly below the title band.
            dcMy.DrawRectangle(rectTable);

            // The header ends at y 88 (72 + 16), where row 0 begins.
            dcMy.DrawLine(XToLU(startX), YToLU(startY + 72 + 16), XToLU(startX + 178), YToLU(startY + 72 + 16));
            // Column borders at x 15, 45, 75 and 105; the description column runs from 105 to 178.
            dcMy.DrawLine(XToLU(startX + 15), YToLU(startY + 72), XToLU(startX + 15), YToLU(startY + 185));
            dcMy.DrawLine(XToLU(startX + 45), YToLU(startY + 72), XToLU(startX + 45), YToLU(startY + 185));
            dcMy.DrawLine(XToLU(startX + 75), YToLU(startY + 72), XToLU(startX + 75), YToLU(startY + 185));
            dcMy.DrawLine(XToLU(startX + 105), YToLU(startY + 72), XToLU(startX + 105), YToLU(startY + 185));

            // Separates the total row, which starts at y 170, from the data rows.
            dcMy.DrawLine(XToLU(startX), YToLU(startY + 170), XToLU(startX + 178), YToLU(startY + 170));

            selFontNormal.SetFont(VsxSelFont.FN_ARIAL, iFontSizeNormal, VsxSelFont.FW_NORMAL);
            dcMy.SelFont = selFontNormal;

            dcMy.SetTextAlign(VsxDevContext.TA_CENTER);

            // A fixed row spacing of 4 replaces the layout's DYLines, so the header lines sit at y
            // 73, 77 and 81.
            iDYLines = 4;
            dcMy.TextOut(XToLU(startX + 7), YToLU(startY + 72 + iDYLines + 1), "Nr.");

            dcMy.TextOut(XToLU(startX + 30), YToLU(startY + 72 + 1), "angeschlossene");
            dcMy.TextOut(XToLU(startX + 30), YToLU(startY + 72 + iDYLines + 1), "Teilfläche A_E");

            // The unit label follows the element's area unit so that it matches the values printed
            // in the rows.
            if (eltApp.UnitFlaeche == VsxSystem.UNIT_M2)
                dcMy.TextOut(XToLU(startX + 30), YToLU(startY + 72 + iDYLines * 2 + 1), "[m²]");
            else
                dcMy.TextOut(XToLU(startX + 30), YToLU(startY + 72 + iDYLines * 2 + 1), "[ha]");

            dcMy.TextOut(XToLU(startX + 60), YToLU(startY + 72 + 1), "mittlerer Abfluss-");
            dcMy.TextOut(XToLU(startX + 60), YToLU(startY + 72 + iDYLines + 1), "beiwert Psi,m");
            dcMy.TextOut(XToLU(startX + 60), YToLU(startY + 72 + iDYLines * 2 + 1), "[-]");

            dcMy.TextOut(XToLU(startX + 90), YToLU(startY + 72 + 1), "undurchlässige");
            dcMy.TextOut(XToLU(startX + 90), YToLU(startY + 72 + iDYLines + 1), "Fläche A_u");
            if (eltApp.UnitFlaeche == VsxSystem.UNIT_M2)
                dcMy.TextOut(XToLU(startX + 90), YToLU(startY + 72 + iDYLines * 2 + 1), "[m²]");
            else
                dcMy.TextOut(XToLU(startX + 90), YToLU(startY + 72 + iDYLines * 2 + 1), "[ha]");

            dcMy.TextOut(XToLU(startX + 140), YToLU(startY + 72 + iDYLines + 1), "Beschreibung");
            dcMy.TextOut(XToLU(startX + 140), YToLU(startY + 72 + iDYLines * 2 + 1), "der Fläche");

            //Zeilen der Tabelle in Drawer eintragen
            //--------------------------------------
            VsxAngeschlFlaechenMgr mgrAF = project.AngeschlFlaechenMgr;

            //Iteration der Liste der angeschlossenen Flächen
            iDYLines = 4;
            int eltCnt = mgrAF.getCount();
            // Always 20 rows are numbered, even with fewer areas; areas beyond the 20th are not
            // printed.
            for (int i = 0; i < 20; i++)
            {
                dcMy.SetTextAlign(VsxDevContext.TA_RIGHT);
                // Row i sits at y 72 + 4·(4 + i) + 1, so row 0 is at 89, just under the header
                // line, and row 19 is at 165, just above the total line at 170.
                dcMy.TextOut(XToLU(startX + 7), YToLU(startY + 72 + iDYLines * (4 + i) + 1), (i + 1).ToString());

                if (i < eltCnt)
                {
                    VsxAngeschlFlaeche af = mgrAF.getAtIndex(i);

                    // A null entry is logged and its row shows only its number.
                    if (af == null)
                        VsxSystem.logMsg(strErrMsg + "die angeschlosssene Fläche zum Index: " + i.ToString() + " ist NULL!", 0);
                    else
                    {
                        // The loop visits columns 1 to 4 in order; numeric columns are
                        // right-aligned just inside their right borders at 40, 70 and 100, and the
                        // description is left-aligned at 108.
                        for (int SpNr = 1; SpNr <= 4; SpNr++)
                        {
                            int colOffset = 0;
                            if (SpNr == 1)/* Ae*/
                            {
                                // The m² value is shown with two decimals; in hectare mode it is
                                // replaced by the value times 0.0001, for example 200 m² becomes
                                // 0.02 ha.
                                string strVal = VsxSystem.ExStrtoDbl(af.AngeschlFlaecheAe).ToString("f2");
                                if (eltApp.UnitFlaeche == VsxSystem.UNIT_HA)
                                {
                                    strVal = VsxSystem.MultString(af.AngeschlFlaecheAe, 0.0001);
                                }
                                dcMy.SetTextAlign(VsxDevContext.TA_RIGHT);
                                colOffset = 40; //Spalte 1
                                dcMy.TextOut(XToLU(startX + colOffset), YToLU(startY + 72 + iDYLines * (4 + i) + 1), strVal);
                            }
                            else if (SpNr == 2)/*Psi_m*/
                            {
                                string strVal = VsxSystem.ExStrtoDbl(af.Abflussbeiwert).ToString("f2");
                                dcMy.SetTextAlign(VsxDevContext.TA_RIGHT);
                                colOffset = 70; //Spalte 2
                                dcMy.TextOut(XToLU(startX + colOffset), YToLU(startY + 72 + iDYLines * (4 + i) + 1), strVal);
                            }
                            else if (SpNr == 3)/*Au*/
                            {
                                // A_u is read through the property, so it is computed from A_E ×
                                // Psi_m and parsed again before formatting.
                                string strVal = VsxSystem.ExStrtoDbl(af.UndurchlFlaecheAu).ToString("f2");
                                if (eltApp.UnitFlaeche == VsxSystem.UNIT_HA)
                                {
                                    strVal = VsxSystem.MultString(af.UndurchlFlaecheAu, 0.0001);
                                }
                                dcMy.SetTextAlign(VsxDevContext.TA_RIGHT);
                                colOffset = 100; //Spalte 3
                                dcMy.TextOut(XToLU(startX + colOffset), YToLU(startY + 72 + iDYLines * (4 + i) + 1), strVal);
                            }
                            else if (SpNr == 4)/*Beschreibung*/
                            {
                                string strVal = af.BeschreibungTF;
                                dcMy.SetTextAlign(VsxDevContext.TA_LEFT);
                                colOffset = 108; //Spalte 4
                                dcMy.TextOut(XToLU(startX + colOffset), YToLU(startY + 72 + iDYLines * (4 + i) + 1), strVal);
                            }
                        }

                    }

                }

            } //for i=0-20
            selFontNormal.SetFont(VsxSelFont.FN_ARIAL, iFontSizeNormal, VsxSelFont.FW_BOLD);


            dcMy.SetTextAlign(VsxDevContext.TA_CENTER);
            // The total row text sits at y 175 (170 + 4 + 1).
            dcMy.TextOut(XToLU(startX + 7), YToLU(startY + 170 + iDYLines + 1), "Gesamt");

            dcMy.SetTextAlign(VsxDevContext.TA_RIGHT);
            
            // The totals are computed over all areas, including any beyond the 20 printed rows.
            string strWertAeGes = mgrAF.calcAngeschlFlaecheAeGes().ToString("f2");
            if (eltApp.UnitFlaeche == VsxSystem.UNIT_HA)
            {
                strWertAeGes = VsxSystem.MultString(mgrAF.calcAngeschlFlaecheAeGes().ToString(), 0.0001);
            }


            // Psi_m has no unit and is never converted; with no areas or a zero area sum the
            // manager returns -1.0, which prints as "-1.00".
            string strWertPsimGes = mgrAF.calcMittlAbflussbeiwertPsim().ToString("f2");

            string strWertAuGes = mgrAF.calcUndurchlFlaecheAuGes().ToString("f2");
            if (eltApp.UnitFlaeche == VsxSystem.UNIT_HA)
            {
                strWertAuGes = VsxSystem.MultString(mgrAF.calcUndurchlFlaecheAuGes().ToString(), 0.0001);
            }

            // The totals are right-aligned at the same x positions as the row values (40, 70,
            // 100).
            dcMy.TextOut(XToLU(startX + 30 + 10), YToLU(startY + 170 + iDYLines + 1), strWertAeGes);
            dcMy.TextOut(XToLU(startX + 60 + 10), YToLU(startY + 170 + iDYLines + 1), strWertPsimGes);
            dcMy.TextOut(XToLU(startX + 90 + 10), YToLU(startY + 170 + iDYLines + 1), strWertAuGes);

            selFontNormal.SetFont(VsxSelFont.FN_ARIAL, iFontSizeNormal, VsxSelFont.FW_NORMAL);

            // The result of this call is not checked; drawTable returns true once the table is
            // drawn.
            drawDataRisikomass(project);

            return true;
        }

        /// <summary>
        /// Repeats drawTable's setup on its own so that it can draw the box below the table, from y
        /// 192 to 217.
        /// </summary>
        private bool drawDataRisikomass(VsxSubProject project)
        {
            m_MainProject = project.MainProject;
            _ = project.GrundDaten;

            string strErrMsg = "Ausgabe/Druck der Daten Risikomass/Zuschlagsfaktor im Formular: ";

            VsxBaseElt eltApp = null;

            if (project.ActualWorkElt is VsxBaseElt)
            {
                eltApp = (VsxBaseElt)project.ActualWorkElt;
            }
            else
            {
                VsxSystem.logMsg(strErrMsg + "das gegebene Element ist kein Versickerungselement!", 0);
                return false;
            }


            VsxDevContext dcMy = m_MainProject.DevContext;
            VsxPaperLayout pl = m_MainProject.PaperLayout;

            int startX = pl.getStartPointX(dcMy);
            int startY = pl.getStartPointY(dcMy);

            int iFontSizeNormal = pl.FontSizeNormal;
            int iFontSizeTitel = pl.FontSizeTitel;

            int iDYLines = pl.DYLines;
            VsxSelFont selFontNormal = new VsxSelFont();
            selFontNormal.Init();

            //Titel zeichnen
            //---------------
            selFontNormal.SetFont(VsxSelFont.FN_ARIAL, iFontSizeTitel, VsxSelFont.FW_NORMAL);
            dcMy.SelFont = selFontNormal;

            VsxRect rectTitel = new VsxRect(XToLU(startX), YToLU(startY + 192), XToLU(startX + 178), YToLU(startY + 199));
            dcMy.DrawRectangle(rectTitel);

            dcMy.SetTextAlign(VsxDevContext.TA_LEFT);
            VsxRect textRect = new VsxRect(rectTitel);
            textRect.Left = XToLU(startX + 2);
            string strTitel = "Risikomaß";
            dcMy.DrawText(strTitel, strTitel.Length, textRect);

            //Tabelle zeichnen
            //----------------
            VsxRect rectTable = new VsxRect(XToLU(startX), YToLU(startY + 199), XToLU(startX + 178), YToLU(startY + 217));
            dcMy.DrawRectangle(rectTable);

            selFontNormal.SetFont(VsxSelFont.FN_ARIAL, iFontSizeNormal, VsxSelFont.FW_NORMAL);
            dcMy.SelFont = selFontNormal;

            iDYLines = 4;
            // The label sits at y 205 (196 + 4·2 + 1), inside the box that runs from 199 to 217.
            dcMy.TextOut(XToLU(startX + 2), YToLU(startY + 196 + iDYLines * 2 + 1), "Verwendeter Zuschlagsfaktor f_z");

            dcMy.SetTextAlign(VsxDevContext.TA_RIGHT);

            // The factor is printed right-aligned at x 70, exactly as the element returns it as
            // text.
            dcMy.TextOut(XToLU(startX + 70), YToLU(startY + 196 + iDYLines * 2 + 1), eltApp.getZuschlagsfaktor());

            return true;

        }

    }
}
