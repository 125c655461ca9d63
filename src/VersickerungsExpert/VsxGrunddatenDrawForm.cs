/*
 * Draws the project header of a printout: a box titled "Projekt" and below it a box with name and
 * address, editor, remark and date. It uses the device context and paper layout of the
 * subproject's main project. Positions are offsets from the layout's start point, turned into
 * device units by XToLU and YToLU.
 */
using System;

namespace VersickerungsExpert
{
    public class VsxGrunddatenDrawForm : VsxBaseEltDrawForm
    {
        // Konstruktion
        public VsxGrunddatenDrawForm()
        {
        }
        ~VsxGrunddatenDrawForm()
        {


        }
        // draw a table with the ingdata of the project
        public bool drawTable(VsxSubProject project)
        {
            // Stored first because the device context and layout below are read from it.
            m_MainProject = project.MainProject;

            VsxGrunddaten grdDaten = project.GrundDaten;
            VsxDevContext devContext = m_MainProject.DevContext;
            VsxPaperLayout pl = m_MainProject.PaperLayout;

            int StartPosX = pl.getStartPointX(devContext);
            int StartPosY = pl.getStartPointY(devContext);

            int FontSizeNormal = pl.FontSizeNormal;
            int FontSizeTitel = pl.FontSizeTitel;


            VsxSelFont selFontBold = new VsxSelFont();
            selFontBold.Init();
            selFontBold.SetFont(VsxSelFont.FN_ARIAL, FontSizeTitel, VsxSelFont.FW_NORMAL);
            devContext.SelFont = selFontBold;

            // Draw Rechteck mit Überschrift Projekt

            
            VsxRect rectTitle = new VsxRect(
                             XToLU(StartPosX), YToLU(StartPosY + 35),
                             XToLU(StartPosX + 178), YToLU(StartPosY + 35 + 7));

            // The title box is 178 wide from Y+35 to Y+42; the detail box below starts at Y+42 and
            // is 16 high, ending at Y+58.
            devContext.DrawRectangle(rectTitle);

            devContext.SetTextAlign(VsxDevContext.TA_LEFT);
            // Copy of the title rectangle with the left edge moved 2 to the right, so the title
            // does not touch the frame.
            VsxRect rectAusgabeText = new VsxRect(rectTitle);
            rectAusgabeText.Left = XToLU(StartPosX + 2);
            string strTitel = "Projekt";

            devContext.DrawText(strTitel, strTitel.Length, rectAusgabeText);
            
            VsxRect rect = new VsxRect(
                             XToLU(StartPosX), YToLU(StartPosY + 42),
                             XToLU(StartPosX + 178), YToLU(StartPosY + 42 + 16));

            devContext.DrawRectangle(rect);

            // The same font object is reused and reassigned at the normal size for the detail
            // rows.
            selFontBold.SetFont(VsxSelFont.FN_ARIAL, FontSizeNormal, VsxSelFont.FW_NORMAL);
            devContext.SelFont = selFontBold;

            string strObjektname = grdDaten.getObjektname();
            // Street and place are appended only when non-empty, e.g. name "A", street "B" and
            // empty place give "A, B".
            if (grdDaten.getStrasseNr().Length > 0)
            {
                strObjektname += ", " + grdDaten.getStrasseNr();
            }
            if (grdDaten.getPlzOrt().Length > 0)
            {
                strObjektname += ", " + grdDaten.getPlzOrt();
            }

            // Rows sit at Y+43, Y+48 and Y+53, with labels at X+2 and values at X+42; left
            // alignment from the title still applies.
            devContext.TextOut(XToLU(StartPosX + 2), YToLU(StartPosY + 42 + 1), "Bezeichnung:");
            devContext.TextOut(XToLU(StartPosX + 40 + 2), YToLU(StartPosY + 42 + 1), strObjektname);

            devContext.TextOut(XToLU(StartPosX + 2), YToLU(StartPosY + 42 + 5 + 1), "Bearbeiter:");
            devContext.TextOut(XToLU(StartPosX + 40 + 2), YToLU(StartPosY + 42 + 5 + 1), grdDaten.getBearbeiter());

            devContext.TextOut(XToLU(StartPosX + 2), YToLU(StartPosY + 42 + 10 + 1), "Bemerkung:");
            string bemerkung = grdDaten.getBemerkung();
            // Trailing line breaks are cut first so no comma ends the text, then inner CRLF pairs
            // become ", ": "a\r\nb\r\n" gives "a, b", while a lone "\n" stays.
            bemerkung = bemerkung.TrimEnd(new char[] { '\r', '\n' });
            bemerkung = bemerkung.Replace("\r\n", ", ");
            devContext.TextOut(XToLU(StartPosX + 40 + 2), YToLU(StartPosY + 42 + 10 + 1), bemerkung);

            string grdDatum;
            string savedDatum = grdDaten.getDatum();
            // An empty saved date prints today's date in the current culture's short format; it is
            // not stored back into the data.
            if (savedDatum.Length == 0)
            {
                grdDatum = DateTime.Now.ToShortDateString();
            }
            else
            {
                grdDatum = savedDatum;
            }
            // Right alignment makes X+176 the text's right edge, just inside the box border, on
            // the first row.
            devContext.SetTextAlign(VsxDevContext.TA_RIGHT);
            devContext.TextOut(XToLU(StartPosX + 178 - 2), YToLU(StartPosY + 42 + 1), "Datum: " + grdDatum);

            return true;
        }
    }
}
