/*
 * Renders up to three report pages into DrawingVisuals, writes them into an XPS file in the
 * current directory, converts that file to PDF and opens the PDF in a viewer. The constructor
 * caches the active work element's drawing object. Only when that object is a PrjBaseEltDrawForm
 * does it supply the page count and draw the design section of each page. Each page method hands
 * its DrawingContext to the project's DevContext, so the table-drawing classes, which receive only
 * the sub-project, render into that page. drawPages must fill the visuals before the output step,
 * because output writes only visuals that are not null.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.IO;
using System.Printing;
using System.Drawing.Printing;
using System.Windows.Controls;
using System.Globalization;
using System.Xml.Serialization;

namespace VersickerExpert
{
  public class VsxPageDrawing
  {
    VsxMainProject m_MainProject = null;

    DrawingVisual m_drawingVisual_01 = null;
    DrawingVisual m_drawingVisual_02 = null;
    DrawingVisual m_drawingVisual_03 = null;
    DrawingVisual m_drawingVisual_04 = null;

    PrjBaseEltDraw m_baseEltDraw = null;
    PrjBaseEltDrawForm m_baseEltDrawForm = null;





    public VsxPageDrawing(VsxMainProject mainProject) {
      m_MainProject = mainProject;
      // Read once at construction, so a later change of the actual work element is not seen by
      // this instance.
      m_baseEltDraw = m_MainProject.getActualSubProject().ActualWorkElt.BaseEltDraw;
      // For any other subtype m_baseEltDrawForm stays null. getNumOfPages then returns -1, no page
      // is drawn, and the output step still runs with no visuals.
      if (m_baseEltDraw is PrjBaseEltDrawForm)
        m_baseEltDrawForm = (PrjBaseEltDrawForm)m_baseEltDraw;
    }

    public void drawPages() {

      // getNumOfPages is asked again before each page. A count of 2 draws pages 1 and 2; a count
      // of 5 draws pages 1 to 3, since there is no page after the third.
      if (getNumOfPages() >= 1)
        drawPage01();
      if (getNumOfPages() >= 2)
        drawPage02();
      if (getNumOfPages() > 2)
        drawPage03();
      PrintDocumentToXpsAndPdfFile();


    }

    void drawPage01() {

      m_drawingVisual_01 = new DrawingVisual();
      // The DrawingContext is closed when the using block ends, which fixes the visual's content;
      // everything for the page must be drawn inside this block.
      using (DrawingContext dc = m_drawingVisual_01.RenderOpen()) {

        if (m_MainProject != null) {
          // IsPrinting is switched on only while this page is drawn and switched off again at the
          // end of the block.
          m_MainProject.DevContext.IsPrinting = true;
          // The drawTable calls take no context argument, so the target of their drawing is handed
          // over through DevContext here, before any table is drawn.
          m_MainProject.DevContext.DrawContext = dc;
          // Set before the tables are drawn so they are laid out for page 1.
          m_MainProject.PaperLayout.setPageNumber(1);
          VsxFirmendatenDrawForm fmtFirmenda = new VsxFirmendatenDrawForm();
          fmtFirmenda.drawTable(m_MainProject.getActualSubProject());

          VsxGrunddatenDrawForm fmtGruda = new VsxGrunddatenDrawForm();
          fmtGruda.drawTable(m_MainProject.getActualSubProject());

          // Only page 1 gets the connected-areas table, and only when the actual element passes
          // isActVsxElement.
          if (m_MainProject.getActualSubProject().isActVsxElement()) {
            VsxAngeschlFlaechenDrawForm angFl = new VsxAngeschlFlaechenDrawForm();
            angFl.drawTable(m_MainProject.getActualSubProject());
          }

          drawBemessungForm();
          m_MainProject.DevContext.IsPrinting = false;

        }
      }
    }
    void drawPage02() {

      m_drawingVisual_02 = new DrawingVisual();
      using (DrawingContext dc = m_drawingVisual_02.RenderOpen()) {

        if (m_MainProject != null) {
          m_MainProject.DevContext.IsPrinting = true;
          m_MainProject.DevContext.DrawContext = dc;
          m_MainProject.PaperLayout.setPageNumber(2);


          VsxFirmendatenDrawForm fmtFirmenda = new VsxFirmendatenDrawForm();
          fmtFirmenda.drawTable(m_MainProject.getActualSubProject());

          VsxGrunddatenDrawForm fmtGruda = new VsxGrunddatenDrawForm();
          fmtGruda.drawTable(m_MainProject.getActualSubProject());

          drawBemessungForm();
          m_MainProject.DevContext.IsPrinting = false;

        }
      }
    }
    void drawPage03() {

      m_drawingVisual_03 = new DrawingVisual();
      using (DrawingContext dc = m_drawingVisual_03.RenderOpen()) {

        if (m_MainProject != null) {
          m_MainProject.DevContext.IsPrinting = true;
          m_MainProject.DevContext.DrawContext = dc;
          m_MainProject.PaperLayout.setPageNumber(3);

          VsxFirmendatenDrawForm fmtFirmenda = new VsxFirmendatenDrawForm();
          fmtFirmenda.drawTable(m_MainProject.getActualSubProject());

          VsxGrunddatenDrawForm fmtGruda = new VsxGrunddatenDrawForm();
          fmtGruda.drawTable(m_MainProject.getActualSubProject());

          drawBemessungForm();
          m_MainProject.DevContext.IsPrinting = false;

        }
      }
    }


    /// <summary>
    /// Does nothing when the element's drawer is not the form subtype.
    /// </summary>
    void drawBemessungForm() {
      if (m_baseEltDrawForm != null)
        m_baseEltDrawForm.drawBemessung(m_MainProject.getActualSubProject());

    }




    /// <summary>
    /// -1 marks "no form drawer"; the &gt;= 1 test in drawPages then draws no page.
    /// </summary>
    int getNumOfPages() {
      if (m_baseEltDrawForm != null)
        return m_baseEltDrawForm.getNumOfPages();

      return -1;
    }



    void drawPage04() {


      m_drawingVisual_04 = new DrawingVisual();

      using (DrawingContext dc = m_drawingVisual_04.RenderOpen()) {
        // Draw a rectangle.
        dc.DrawRectangle(Brushes.Red,
                         null,
                         new Rect(2.0, 2.0, 100, 20));


        Typeface typeface1;

        typeface1 = new Typeface(new FontFamily("Arial"),
           FontStyles.Normal, FontWeights.Normal,
           FontStretches.Normal);
        FormattedText formattedText =
           new FormattedText("Drucken",
              CultureInfo.InvariantCulture,
              FlowDirection.LeftToRight,
              typeface1,
              15,          // EmSize
              Brushes.Black);

        dc.DrawText(formattedText, new Point(2.0, 2.0));


      }

    }



    /// <summary>
    /// PrintQueue.CreateXpsDocumentWriter(ref ida) shows the print dialog and returns null if the
    /// user cancels it, in which case nothing is sent.
    /// </summary>
    void PrintWithPrintDocImageableArea() {

      PrintDocumentImageableArea ida = null;
      XpsDocumentWriter xpsdw =
          PrintQueue.CreateXpsDocumentWriter(ref ida);
      if (xpsdw != null) {
        // Between BeginBatchWrite and EndBatchWrite each Write adds one page, so page order
        // follows the order of these calls.
        VisualsToXpsDocument vtd = xpsdw.CreateVisualsCollator() as VisualsToXpsDocument;
        if (vtd != null) {
          vtd.BeginBatchWrite();

          if (m_drawingVisual_01 != null)
            vtd.Write(m_drawingVisual_01);
          if (m_drawingVisual_02 != null)
            vtd.Write(m_drawingVisual_02);
          if (m_drawingVisual_03 != null)
            vtd.Write(m_drawingVisual_03);

          vtd.EndBatchWrite();

        }
      }
    }



    /// <summary>
    /// Both output files have fixed names in the process's current directory, so each run replaces
    /// the previous output. Existing files are deleted first. If a delete fails, for example
    /// because a viewer holds the file open, a message is shown and the method returns before
    /// anything is written.
    /// </summary>
    void PrintDocumentToXpsAndPdfFile() {

    string strPath = System.Environment.CurrentDirectory;

    string strfilename ="A138Xps.xps";
    string strpathfilenamexps = strPath+"\\"+strfilename;
    if (File.Exists(strpathfilenamexps))
    {
      try
      {
        File.Delete(strpathfilenamexps);
      }
      catch (Exception ex)
      {
        VsxSystem.MsgBox("Auf die Datei "+strpathfilenamexps+" kann nicht schreibend zugegriffen werden - schliessen Sie diese Datei wenn sie im Viewer geöffnet ist", 0);
        return ;

      }
    }

    string strfilenamepdf ="A138Xps.pdf";
    string strpathfilenamepdf = strPath+"\\"+strfilenamepdf;
    if (File.Exists(strpathfilenamepdf))
    {
      try
      {
        File.Delete(strpathfilenamepdf);
      }
      catch (Exception ex)
      {
        VsxSystem.MsgBox("Auf die Datei "+strpathfilenamepdf+" kann nicht schreibend zugegriffen werden - schliessen Sie diese Datei wenn sie im Viewer geöffnet ist", 0);
        return ;

      }
    }


    // erzeuge xps
    XpsDocument xpsDoc = new XpsDocument(strpathfilenamexps, System.IO.FileAccess.Write);
    // The writer is bound to the XpsDocument opened for writing above, so the visuals go into the
    // file rather than to a printer.
    XpsDocumentWriter xpsdw =
         XpsDocument.CreateXpsDocumentWriter(xpsDoc);
    if (xpsdw != null) {
      VisualsToXpsDocument vtd = xpsdw.CreateVisualsCollator() as VisualsToXpsDocument;
      if (vtd != null) {
        vtd.BeginBatchWrite();

        if (m_drawingVisual_01 != null)
          vtd.Write(m_drawingVisual_01);
        if (m_drawingVisual_02 != null)
          vtd.Write(m_drawingVisual_02);
        if (m_drawingVisual_03 != null)
          vtd.Write(m_drawingVisual_03);

        vtd.EndBatchWrite();
      }
    }


    // The package must be closed before conversion, because the converter reads the XPS file from
    // its path.
    xpsDoc.Close();
    // konvertiere xps nach pdf  
    PdfSharp.Xps.XpsConverter.Convert(strpathfilenamexps, strpathfilenamepdf, 0);

    // Aufruf von pdf viewer
    string strPdfViewer =  getRegistryKeyAcro_1();
    // The second lookup runs only when the first returned an empty string.
    if (strPdfViewer ==string.Empty)
      strPdfViewer =  getRegistryKeyAcro_2();

    // Without a viewer path the PDF itself is started with UseShellExecute, so the program
    // registered for the file type opens it. If none is registered, Start throws and a message is
    // shown.
    if (strPdfViewer ==string.Empty)
    {
      System.Diagnostics.Process process2 = new System.Diagnostics.Process();
      process2.StartInfo.FileName = strpathfilenamepdf;
      process2.StartInfo.UseShellExecute = true;

      try
      {
      process2.Start();
      }
      catch (System.Exception e)
      {
        VsxSystem.MsgBox("Es ist kein PDF Viewer vorhanden - bitte installieren Sie einen PDF Viewer", 0);
        return;
      }

    }
    else
    {
      System.Diagnostics.Process process = new System.Diagnostics.Process();
      process.StartInfo.FileName =   strPdfViewer;
      // The viewer is passed an open-parameters option plus the PDF path in quotes, so a directory
      // containing spaces stays one argument.
      process.StartInfo.Arguments =   "/Apage=2&zoom=75 \"" +strpathfilenamepdf+  "\"";
      try
      {
      process.Start();
      }
      catch (System.Exception e)
      {
        VsxSystem.MsgBox("Es ist kein PDF Viewer vorhanden - bitte installieren Sie einen PDF Viewer", 0);
        return;
      }

    }
  }


    /// <summary>
    /// Reads the default value of an App Paths entry for a viewer executable. A missing subkey
    /// makes OpenSubKey return null and the chained call throw, and that exception leads to the
    /// second executable name. If the key exists but has no default value, the result is empty
    /// without trying the second name. Any failure in the second attempt yields string.Empty.
    /// </summary>
    static string getRegistryKeyAcro_1()
    {
      try
      {
        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Windows")
          .OpenSubKey("CurrentVersion").OpenSubKey("App Paths").OpenSubKey("AcroRd32.exe");
        object str  = key.GetValue("");
        String strPdfProductPath = string.Empty;
        if (str != null)
          strPdfProductPath =  key.GetValue("").ToString();
        key.Close();
        return strPdfProductPath;

      }
      catch (System.Exception e)
      {
        try
        {
          Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Windows")
            .OpenSubKey("CurrentVersion").OpenSubKey("App Paths").OpenSubKey("Acrobat.exe");
          object str  = key.GetValue("");
          String strPdfProductPath = string.Empty;
          if (str != null)
            strPdfProductPath =  key.GetValue("").ToString();
          key.Close();
          return strPdfProductPath;
        }
        catch (System.Exception)
        {
          return string.Empty;
        }
      }
    }

    /// <summary>
    /// Reads the shell open command of a registered class and cuts it down to the executable path,
    /// returning string.Empty when anything throws.
    /// </summary>
    static string getRegistryKeyAcro_2()
    {
      try
      {
        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Classes").OpenSubKey("acrobat")
          .OpenSubKey("shell").OpenSubKey("open").OpenSubKey("command");
        object str  = key.GetValue("");
        String strPdfProductPath = string.Empty;
        if (str != null)
        {
          strPdfProductPath =  key.GetValue("").ToString();
          // For a value that starts with a quote followed by a drive letter, the ':' is at index
          // 2, so pos1 becomes 1 and the leading quote is skipped.
          int pos1 = strPdfProductPath.IndexOf(":");
          pos1--;

          // for this format: "C:\Program Files (x86)\Adobe Acrobat Reader DC\Reader\AcroRd32.exe" "%1"
          String subs = "AcroRd32.exe";
          int pos2 = strPdfProductPath.IndexOf(subs);
          // pos2 ends up just past the executable name, so the closing quote and the "%1" argument
          // are cut off by the Substring below.
          pos2 += subs.Length;

          strPdfProductPath = strPdfProductPath.Substring(pos1, pos2-pos1);

        }
        key.Close();
        return strPdfProductPath;
      }
      catch (System.Exception)
      {
        return string.Empty;
      }
    }


  }
}
