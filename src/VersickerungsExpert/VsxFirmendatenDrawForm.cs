/*
 * Draws the page header. The top is a title row with the worksheet name, the program name and an
 * optional page number. Below it is a box with the customer's name and licence number, version and
 * program text, the customer logo, and a fixed resource logo with two caption lines. Positions are
 * offsets from the paper layout's start point, converted with XToLU/YToLU before each drawing
 * call. The device context keeps the font and alignment last set, so each block sets both before
 * writing. drawTable passes its title rectangle to DrawTitle and DrawA138xpLogo, which write into
 * it.
 */
using System;

namespace VersickerungsExpert {
  public class VsxFirmendatenDrawForm : VsxBaseEltDrawForm {
    public VsxFirmendatenDrawForm() {
    }

    ~VsxFirmendatenDrawForm() {
    }

    public bool drawTable(VsxSubProject project) {
      // Extra vertical offset added to every text row of the company box.
      int x = 1;
      // Kept in the field because DrawTitle and DrawA138xpLogo read the paper layout through it.
      m_MainProject = project.MainProject;
      VsxFirmendaten firmendaten = m_MainProject.Firmendaten;
      VsxLizenzdaten lizenzen = m_MainProject.Lizenzdaten;

      VsxDevContext dc = m_MainProject.DevContext;
      VsxPaperLayout paplayout = m_MainProject.PaperLayout;
      int startX = paplayout.getStartPointX(dc);
      int startY = paplayout.getStartPointY(dc);
      int heightFont = paplayout.FontSizeNormal;
      int heightFontSmall = paplayout.FontSizeSmall;
      int heightFontTitle = paplayout.FontSizeTitel;
      int heightFontLogo = paplayout.FontSizeLogo;

      VsxSelFont selFont = new VsxSelFont();
      selFont.Init();
      selFont.SetFont(VsxSelFont.FN_TIMES, heightFontTitle, VsxSelFont.FW_BOLD);
      dc.SelFont = selFont;

      //Titeltabelle
      VsxRect rect = new VsxRect(new VsxRect(XToLU(startX), YToLU(startY), XToLU(startX + 178), YToLU(startY + 7)));
      dc.DrawRectangle(rect);

      //Titel und Programmlogo
      DrawTitle(dc, rect, heightFontTitle);
      DrawA138xpLogo(dc, rect, heightFontLogo);

      //Tabelle Aufstellungsdaten
      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_NORMAL);
      dc.SelFont = selFont;
      int page = paplayout.getPageNumber();
      if (paplayout.isShowPageNumber()) {
        String strPage = "Seite " + page.ToString() + " ";
        dc.SetTextAlign(VsxDevContext.TA_RIGHT);
        // These offsets are added to the already converted rectangle, so they are in converted
        // units, not layout units.
        dc.TextOut(rect.Right - 4, rect.Top + 3, strPage);
      }

      //Firmendaten
      rect = new VsxRect(new VsxRect(XToLU(startX), YToLU(startY + 7), XToLU(startX + 178), YToLU(startY + 27)));
      dc.DrawRectangle(rect);
      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFontSmall, VsxSelFont.FW_LIGHT);
      dc.SelFont = selFont;

      dc.SetTextAlign(VsxDevContext.TA_RIGHT);
      String str1 = firmendaten.getName1();
      // The second name line and its separating space are added only when that line is non-empty.
      if (firmendaten.getName2().Length > 0) {
        str1 += " ";
        str1 += firmendaten.getName2();
      }
      dc.TextOut(XToLU(startX + 178 - 2), YToLU(startY + 20 + x), str1);

      String str = "";
      if (VsxSystem.isDemoVersion()) {
        str = lizenzen.Lizenznummer;
      }
      else {
        str = lizenzen.Lizenznummer;
      }
      dc.TextOut(XToLU(startX + 178 - 2), YToLU(startY + 23 + x), str);
      dc.SetTextAlign(VsxDevContext.TA_CENTER);
      // By operator precedence startX + 178 / 2 is startX + 89, the centre of the 178-wide box.
      dc.TextOut(XToLU(startX + 178 / 2), YToLU(startY + 16 + x), VsxSystem.strVersionJahr);
      dc.TextOut(XToLU(startX + 178 / 2), YToLU(startY + 20 + x), "Dimensionierung von Versickerungsanlagen");

      //Logos
      rect.SetRect(XToLU(startX + 1), YToLU(startY + 9), XToLU(startX + 1 + 21), YToLU(startY + 9 + 11));

      // Customer logo box on the right, x 155 to 176 and 11 high; the flag passed with it is true
      // only on page 1.
      if (firmendaten.UriBmpCustomer != null) {
        bool doit = (page == 1) ? true : false;
        rect.SetRect(XToLU(startX + 155), YToLU(startY + 9), XToLU(startX + 155 + 21), YToLU(startY + 9 + 11));
        dc.DrawBitmapFromUri(rect, firmendaten.UriBmpCustomer, doit);
      }
      // Fixed logo on the left, 27 wide.
      rect.SetRect(XToLU(startX + 1), YToLU(startY + 9), XToLU(startX + 1 + 27), YToLU(startY + 9 + 11));
      dc.DrawBitmap(rect, Properties.Resources.DWA_Logo);

      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      dc.TextOut(XToLU(startX + 1), YToLU(startY + 20 + x), "Deutsche Vereingung für Wasserwirtschaft,");
      dc.TextOut(XToLU(startX + 1), YToLU(startY + 23 + x), "Abwasser und Abfall e.V.");

      return true;
    }

    private bool DrawTitle(VsxDevContext dc, VsxRect rect, int heightFont) {
      VsxSelFont selFont = new VsxSelFont();
      selFont.Init();
      int StartX = m_MainProject.PaperLayout.getStartPointX(dc);
      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_BOLD);
      dc.SelFont = selFont;
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      rect.Left = XToLU(StartX + 2);
      String buffer = "Arbeitsblatt DWA-A 138";
      dc.DrawText(buffer, buffer.Length, rect);
      return true;
    }

    /// <summary>
    /// Writes the program name centred on the middle of the rectangle. It is shifted down by 30
    /// times the layout's enlargement factor, truncated to an integer, and up by 2. Example: a
    /// factor of 1.5 gives a shift of 45, so the text is placed at rect.Top + 43. Only the last
    /// alignment set, centre, is in effect for the text.
    /// </summary>
    private bool DrawA138xpLogo(VsxDevContext dc, VsxRect rect, int heightFont) {
      VsxSelFont selFont = new VsxSelFont();
      selFont.Init();

      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_BOLD);
      dc.SelFont = selFont;
      dc.SetTextAlign(VsxDevContext.TA_RIGHT);

      int ixShift = 30;
      ixShift = (int)(ixShift * m_MainProject.PaperLayout.FactEnlarge);

      int x = (rect.Left + rect.Right) / 2;

      int dShiftTop = 2;

      //VE logo
      dc.SetTextAlign(VsxDevContext.TA_LEFT);
      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_BOLD, VsxSelFont.FS_NORMAL);
      dc.SelFont = selFont;
      dc.TextColor = VsxDevContext.TC_BLACK;
      dc.SetTextAlign(VsxDevContext.TA_CENTER);
      selFont.SetFont(VsxSelFont.FN_ARIAL, heightFont, VsxSelFont.FW_BOLD, VsxSelFont.FS_NORMAL);
      dc.TextOut(x, rect.Top - dShiftTop + ixShift, "VersickerungsExpert");

      dc.TextColor = VsxDevContext.TC_BLACK;

      return true;
    }
    //end of VsxFirmendatenDrawForm
  }
}
