/*
 * Prints the design form for a curb or V-shaped gutter element (RinBSRinne) onto the first page of
 * the main project's paper layout. drawBemessung is the entry point. It checks that the
 * sub-project's current work element is a RinBSRinne, reads the page start point from PaperLayout,
 * and only on page 1 passes that point to drawBemessungBSRinne. That method picks one of two fixed
 * layouts from QBemMode: one computed from rainfall inputs, one for a given design discharge. Each
 * layout draws a boxed input section, a result section and a bitmap at fixed offsets from the
 * start point, converted through XToLU/YToLU.
 */
namespace VersickerungsExpert
{
    public class RinBSRinneDrawForm : RinBaseEltDrawForm
    {
        public RinBSRinneDrawForm()
        {
        }

        ~RinBSRinneDrawForm()
        {
        }

        // Zeichne Formulardaten
        public override bool drawBemessung(VsxSubProject project)
        {
            // m_MainProject must be set before anything else, because DevContext and PaperLayout
            // are read through it below.
            m_MainProject = project.MainProject;
        // welches Bauwerk machen wir gerade
            string strAusgabe = "Ausgabe/Druck der Formulardaten für das Bord / Spitzrinnennelement: ";
            // The private drawing method casts ActualWorkElt without checking, so this type test
            // is its guard. On a wrong element the reason is logged with level 0 and false is
            // returned without drawing anything.
            if (!(project.ActualWorkElt is RinBSRinne))
            {
                VsxSystem.logMsg(strAusgabe + "das gegebene Element ist keine Bord / Spitzrinne!", 0);
                return false;
            }

            VsxDevContext devContext = m_MainProject.DevContext;
            // xs and ys are the page start point, and every coordinate in drawBemessungBSRinne is
            // an offset from it. For example, a box at ys + 65 sits 65 units below this point
            // before YToLU converts it.
            int xs = m_MainProject.PaperLayout.getStartPointX(devContext);
            int ys = m_MainProject.PaperLayout.getStartPointY(devContext);
            VsxPaperLayout paperLayout = m_MainProject.PaperLayout;

            // Only page 1 receives the form; on any other page nothing is drawn, but the call
            // still returns true.
            if (paperLayout.getPageNumber() == 1)
            {
                drawBemessungBSRinne(project, xs, ys);
            }
            return true;
        }


        // Zeichne Bemessungsergebnisse
        private bool drawBemessungBSRinne(VsxSubProject project, int xs, int ys)
        {
            // Sets m_MainProject again so this method does not depend on the caller having set it.
            m_MainProject = project.MainProject;
            
            RinBSRinne eltBSRinne = null;
            // Relies on drawBemessung having checked the type; any other element here would make
            // the cast throw InvalidCastException.
            eltBSRinne = (RinBSRinne)project.ActualWorkElt;

            VsxDevContext devContext = m_MainProject.DevContext;
            VsxPaperLayout paperLayout = m_MainProject.PaperLayout;

            int iTextHeightNormal = paperLayout.FontSizeNormal;
            int iTextHeightTitel = paperLayout.FontSizeTitel;
            // DYLines is read here, but each branch below sets the row spacing to 5, so the form
            // rows do not follow the paper layout setting.
            int iTextHeightFormularZeilenabstand = paperLayout.DYLines;

            // setze Schriftart
            VsxSelFont selFont = new VsxSelFont();
            // One VsxSelFont instance is reused for the whole form. Every change to it below is
            // followed by assigning it to devContext.SelFont again, and edits should keep that
            // pairing.
            selFont.Init();
            selFont.SetFont(VsxSelFont.FN_ARIAL, iTextHeightTitel, VsxSelFont.FW_NORMAL);
            devContext.SelFont = selFont;


            // Bord / Spitzrinnenbemessung
            if (eltBSRinne.QBemMode == RinBaseElt.QBEM_BER)
            {
                // Berechnung aus den Regenwasserbelastungen

                // zeichne die Eingangsdaten
                VsxRect rcTmpTitelEingabedaten = new VsxRect();
                // Title strip of the input section, 178 wide and 7 high (ys + 65 to ys + 72); its
                // bottom edge is the top of the data box below.
                rcTmpTitelEingabedaten.SetRect(XToLU(xs), YToLU(ys + 65), XToLU(xs + 178), YToLU(ys + 72));
                devContext.DrawRectangle(rcTmpTitelEingabedaten);

                devContext.SetTextAlign(VsxDevContext.TA_LEFT);
                // Moving only the left edge 2 units in lets DrawText start the title just inside
                // the frame already drawn with the original rectangle.
                rcTmpTitelEingabedaten.Left = XToLU(xs + 2);
                string strAusgabe = "Eingangsdaten";
                devContext.DrawText(strAusgabe, strAusgabe.Length, rcTmpTitelEingabedaten);

                // zeichne Daten in einem Rechteck
                VsxRect rcTmpData = new VsxRect();
                // The data box spans ys + 72 to ys + 134 (72 + 58 + 4), which fits row 10, whose
                // text starts at ys + 72 + 5 * 10 + 1 = ys + 123.
                rcTmpData.SetRect(XToLU(xs), YToLU(ys + 72), XToLU(xs + 178), YToLU(ys + 72 + 58 + 4));
                devContext.DrawRectangle(rcTmpData);

                selFont.SetFont(VsxSelFont.FN_ARIAL, iTextHeightNormal, VsxSelFont.FW_NORMAL);
                devContext.SelFont = selFont;
                // Rows sit at ys + 72 + 5 * k + 1 for row index k. Rows 5 and 6 stay empty, and
                // row 3 has no text label, only the symbol n, its value and its unit.
                iTextHeightFormularZeilenabstand = 5;

                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + 1), "angeschlossene befestigte Fläche");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand + 1), "Spitzenabflußbeiwert");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 2 + 1), "Niederschlagsbelastung nach Reinhold");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 4 + 1), "Dauer des Bemessungsregens");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 7 + 1), "Rauheit");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 8 + 1), "Längsgefälle");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 9 + 1), "Quergefälle");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 10 + 1), "Rinnenbreite (optional)");

                // The second column at xs + 107 holds the formula symbols, on the same row indices
                // as the labels.
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + 1), "Ared");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand + 1), "Psi,s");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 2 + 1), "r15(1)");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 3 + 1), "n");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 4 + 1), "T");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 7 + 1), "Kst");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 8 + 1), "l");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 9 + 1), "q");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 10 + 1), "B");

                // The unit column starts at xs + 147; row 1 (Psi,s) gets no unit string.
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + 1), "m²");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 2 + 1), "l/(s·ha)");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 3 + 1), "1/a");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 4 + 1), "min");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 7 + 1), "m^1/3 / s");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 8 + 1), "%");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 9 + 1), "%");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 10 + 1), "m");

                // Values are drawn right-aligned at xs + 144, so each number ends 3 units left of
                // the unit column whatever its length. Inputs are written as the strings stored on
                // the element, without reformatting.
                devContext.SetTextAlign(VsxDevContext.TA_RIGHT);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + 1), eltBSRinne.Ared);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand + 1), eltBSRinne.PsiS);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 2 + 1), eltBSRinne.RSpende);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 3 + 1), eltBSRinne.RHaeuf);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 4 + 1), eltBSRinne.TBemRegen);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 7 + 1), eltBSRinne.Rau);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 8 + 1), eltBSRinne.LGefaelle);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 9 + 1), eltBSRinne.QGefaelle);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 10 + 1), eltBSRinne.Breite);

                // The right alignment and normal font set above stay in effect on devContext until
                // changed, so both are restored before the next title is drawn.
                devContext.SetTextAlign(VsxDevContext.TA_LEFT);
                selFont.SetFont(VsxSelFont.FN_ARIAL, iTextHeightTitel, VsxSelFont.FW_NORMAL);
                devContext.SelFont = selFont;

                // zeichne den Titel der Bemessung
                VsxRect rcTmpTitelBerechnungsdaten = new VsxRect();
                // Result title strip from ys + 143 to ys + 150, leaving a 9-unit gap below the
                // input box that ends at ys + 134.
                rcTmpTitelBerechnungsdaten.SetRect(XToLU(xs), YToLU(ys + 143), XToLU(xs + 178), YToLU(ys + 150));
                devContext.DrawRectangle(rcTmpTitelBerechnungsdaten);

                rcTmpTitelBerechnungsdaten.Left = XToLU(xs + 2);
                // Any RTyp other than RT_BORDRINNE gets the Spitzrinne title.
                if (eltBSRinne.RTyp == RinBaseElt.RT_BORDRINNE)
                    strAusgabe = "Bemessung der Bordrinne";
                else
                    strAusgabe = "Bemessung der Spitzrinne";
                devContext.DrawText(strAusgabe, strAusgabe.Length, rcTmpTitelBerechnungsdaten);

                // Berechnungsergebnis
                VsxRect rcTmpData1 = new VsxRect();
                // The result box runs from ys + 150 to ys + 226. Each result has an underlined
                // label with its bold value 5 units lower: labels at ys + 152, 171, 190 and 208,
                // values at ys + 157, 176, 195 and 213.
                rcTmpData1.SetRect(XToLU(xs), YToLU(ys + 150), XToLU(xs + 178), YToLU(ys + 226));
                devContext.DrawRectangle(rcTmpData1);

                selFont.SetFont(VsxSelFont.FN_ARIAL, iTextHeightNormal, VsxSelFont.FW_NORMAL);
                selFont.setUnderline(true);
                devContext.SelFont = selFont;
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2), "Bemessungsregenspende:");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 19), "Bemessungsabfluß:");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 38), "Abflußleistung Rinne:");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 56), "Rinnenbreite:");

                // Underline is switched off before the bold font is set so the values are drawn
                // without it.
                selFont.setUnderline(false);
                selFont.SetFont(VsxSelFont.FN_ARIAL, iTextHeightNormal, VsxSelFont.FW_BOLD);
                devContext.SetTextAlign(VsxDevContext.TA_LEFT);
                devContext.SelFont = selFont;

                string strTmpLine2 = "";
                // The results are doubles on the element, turned into text with ToString and
                // passed through VsxSystem helpers. The rain intensity uses the Comma1 helper; the
                // other three results use the Comma2 helper.
                strTmpLine2 = "rT(n) = " + VsxSystem.FormatDblComma1repDecPnt(eltBSRinne.BemRSpende.ToString()) + " l/(s·ha)";
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 5), strTmpLine2);

                strTmpLine2 = "Qbem = " + VsxSystem.FormatDblComma2repDecPnt(eltBSRinne.QBemBer.ToString()) + " l/s";
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 24), strTmpLine2);

                strTmpLine2 = "QRinne = " + VsxSystem.FormatDblComma2repDecPnt(eltBSRinne.QRinne.ToString()) + " l/s";
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 43), strTmpLine2);

                strTmpLine2 = "B = " + VsxSystem.FormatDblComma2repDecPnt(eltBSRinne.BreiteErg.ToString()) + " m";
devContext.TextOut(XToLU(xs + 2), YToLU(ys + 150 + 2 + 61), strTmpLine2);

                // zeichne Bitmap
                VsxRect rcTmpBitmap = new VsxRect();
                // The bitmap spans xs + 75 to xs + 150 and ys + 153 to ys + 219, right of the
                // result text and inside the result box.
                rcTmpBitmap.SetRect(XToLU(xs + 75), YToLU(ys + 150 + 3), 
                    XToLU(xs + 75 + 75), YToLU(ys + 150 + 2 + 67));
                // BSRINNEB is drawn for the computed mode; the other branch draws BSRINNEV.
                devContext.DrawBitmap(rcTmpBitmap, Properties.Resources.BSRINNEB);
          
            }
            else
            {
                // Berechnung aus dem vorgegebenen Abfluß
                // zeichne die Eingangsdaten
                VsxRect rcTmpTitelEingabedaten = new VsxRect();
                // Same input title strip as the computed layout, followed by a shorter input box.
                rcTmpTitelEingabedaten.SetRect(XToLU(xs), YToLU(ys + 65), XToLU(xs + 178), YToLU(ys + 72));
                devContext.DrawRectangle(rcTmpTitelEingabedaten);

                devContext.SetTextAlign(VsxDevContext.TA_LEFT);
                rcTmpTitelEingabedaten.Left = XToLU(xs + 2);
                string strAusgabe = "Eingangsdaten";
                devContext.DrawText(strAusgabe, strAusgabe.Length, rcTmpTitelEingabedaten);


                // zeichne Daten in einem Rechteck
                VsxRect rcTmpData = new VsxRect();
                // The input box runs from ys + 72 to ys + 112 for rows 0 and 2 to 5; row 5 text
                // starts at ys + 72 + 5 * 5 + 1 = ys + 98. Row 1 is left blank.
                rcTmpData.SetRect(XToLU(xs), YToLU(ys + 72), XToLU(xs + 178), YToLU(ys + 112));
                devContext.DrawRectangle(rcTmpData);

                selFont.SetFont(VsxSelFont.FN_ARIAL, iTextHeightNormal, VsxSelFont.FW_NORMAL);
                devContext.SelFont = selFont;
                iTextHeightFormularZeilenabstand = 5;
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + 1), "Bemessungsabfluß");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 2 + 1), "Rauheit");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 3 + 1), "Längsgefälle");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 4 + 1), "Quergefälle");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 5 + 1), "Rinnenbreite (optional)");

                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + 1), "Qbem");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 2 + 1), "Kst");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 3 + 1), "l");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 4 + 1), "q");
                devContext.TextOut(XToLU(xs + 105 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 5 + 1), "B");

                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + 1), "l/s");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 2 + 1), "m^1/3 / s");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 3 + 1), "%");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 4 + 1), "%");
                devContext.TextOut(XToLU(xs + 145 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 5 + 1), "m");

                devContext.SetTextAlign(VsxDevContext.TA_RIGHT);
                // The given discharge is printed here as the stored QBem string, while the result
                // block below prints the double QBemBer.
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + 1), eltBSRinne.QBem);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 2 + 1), eltBSRinne.Rau);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 3 + 1), eltBSRinne.LGefaelle);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 4 + 1), eltBSRinne.QGefaelle);
                devContext.TextOut(XToLU(xs + 142 + 2), YToLU(ys + 72 + iTextHeightFormularZeilenabstand * 5 + 1), eltBSRinne.Breite);

                devContext.SetTextAlign(VsxDevContext.TA_LEFT);
                selFont.SetFont(VsxSelFont.FN_ARIAL, iTextHeightTitel, VsxSelFont.FW_NORMAL);
                devContext.SelFont = selFont;

                // zeichne den Titel der Bemessung
                VsxRect rcTmpTitelBerechnungsdaten = new VsxRect();
                // Title strip from ys + 120 to ys + 127, 8 units below the input box.
                rcTmpTitelBerechnungsdaten.SetRect(XToLU(xs), YToLU(ys + 120), XToLU(xs + 178), YToLU(ys + 127));
                devContext.DrawRectangle(rcTmpTitelBerechnungsdaten);

                rcTmpTitelBerechnungsdaten.Left = XToLU(xs + 2);
                if (eltBSRinne.RTyp == RinBaseElt.RT_BORDRINNE)
                    strAusgabe = "Bemessung der Bordrinne";
                else
                    strAusgabe = "Bemessung der Spitzrinne";
                devContext.DrawText(strAusgabe, strAusgabe.Length, rcTmpTitelBerechnungsdaten);

                // Berechnungsergebnis
                VsxRect rcTmpData1 = new VsxRect();
                // The result box runs from ys + 127 to ys + 185 (127 + 58) and holds three
                // results. Labels sit at ys + 130, 149 and 167, with bold values at ys + 136, 155
                // and 173.
                rcTmpData1.SetRect(XToLU(xs), YToLU(ys + 127), XToLU(xs + 178), YToLU(ys + 127 + 58));
                devContext.DrawRectangle(rcTmpData1);

                selFont.SetFont(VsxSelFont.FN_ARIAL, iTextHeightNormal, VsxSelFont.FW_NORMAL);
                selFont.setUnderline(true);
                devContext.SelFont = selFont;
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 3), "Bemessungsabfluß:");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 3 + 19), "Abflußleistung Rinne:");
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 3 + 37), "Rinnenbreite:");

                selFont.setUnderline(false);
                selFont.SetFont(VsxSelFont.FN_ARIAL, iTextHeightNormal, VsxSelFont.FW_BOLD);
                devContext.SetTextAlign(VsxDevContext.TA_LEFT);
                devContext.SelFont = selFont;

                string strTmpLine2 = "";
                strTmpLine2 = "Qbem = " + VsxSystem.FormatDblComma2repDecPnt(eltBSRinne.QBemBer.ToString()) + " l/s";
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 9), strTmpLine2);

                strTmpLine2 = "QRinne = " + VsxSystem.FormatDblComma2repDecPnt(eltBSRinne.QRinne.ToString()) + " l/s";
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 28), strTmpLine2);

                strTmpLine2 = "B = " + VsxSystem.FormatDblComma2repDecPnt(eltBSRinne.BreiteErg.ToString()) + " m";
                devContext.TextOut(XToLU(xs + 2), YToLU(ys + 127 + 46), strTmpLine2);

                // zeichne Bitmap
                VsxRect rcTmpBitmap = new VsxRect();
                // The bitmap spans xs + 75 to xs + 137 and ys + 150 to ys + 180, inside the result
                // box that ends at ys + 185.
                rcTmpBitmap.SetRect(XToLU(xs + 75), YToLU(ys + 150), XToLU(xs + 75 + 62), YToLU(ys + 150 + 30));

                devContext.DrawBitmap(rcTmpBitmap, Properties.Resources.BSRINNEV);
            }

            // Returns true in both layouts; the only false result comes from the type check in
            // drawBemessung.
            return true;
        }
    }

}
