/*
 * Shared static helpers: display strings and file-dialog settings, process start, bitmap
 * conversion, demo-mode access through the running App's main project, number parsing and
 * formatting that accepts a comma as decimal separator, and message and RichTextBox helpers.
 * ExStrtoDbl is the central converter: it returns 0.0 for null, empty or unparseable text, and
 * every Format* method and MultString build on it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;

using VersickerExpert;
using VersickerungsExpert;


internal static class VsxSystem
{
  public static String strVersionNr = "5.3";
  public static String strVersionNrDate = strVersionNr+", 2022-01-17";
  public static String strVersionString = "Version "+strVersionNrDate; 
  public static String strVersionJahr = "Version 2016";
  public static String strBezeichnung ="VersickerungsExpert";
  public static String strMsgBoxCaption = strBezeichnung+" "+strVersionString;
  public static double EPS_FLOAT = 1.0e-10; // double floating point accuracy     
  public static int UNIT_UNDEF      = 0; // angeschlossene Fläche
  public static int UNIT_M2         = 1; // angeschlossene Fläche
  public static int UNIT_HA         = 2; // angeschlossene Fläche
  public static String STR_UNIT_HA="[ha]";
  public static String STR_UNIT_M2="[m²]";

  /// <summary>
  /// Each Filter follows the dialog format "description|pattern".
  /// </summary>
  public static class RwnFileDlgInfo
  {
    public static string FileName = "VersickerungsExpert.rwnx";
    public static string DefaultExt = "rwnx";
    public static string Filter = "Versickerungsdateien (*.rwnx)|*.rwnx";
  }

  public static class KostraFileDlgInfo
  {
    public static string FileName = "Kostra_Regendaten";
    public static string DefaultExt = "rtnx";
    public static string Filter = "Kostra Regendaten (*.rtnx)|*.rtnx";
  }

  public static class RtnFileDlgInfo
  {
    public static string FileName = "RTN_Regendaten";
    public static string DefaultExt = "rtn";
    public static string Filter = "RTN Regendaten (*.rtn)|*.rtn";
  }

  public static class VsxLicFileDlgInfo
  {
    public static string FileName = "VSX5.LIC";
    public static string DefaultExt = "LIC";
    public static string Filter = "Lizenz Dateien (*.lic)|*.lic";
  }


  /// <summary>
  /// Frees the GDI bitmap handle created by Bitmap.GetHbitmap, which the garbage collector does not
  /// release.
  /// </summary>
  [DllImport("gdi32", EntryPoint="DeleteObject")]
    static extern int DeleteObject(IntPtr o);

  /// <summary>
  /// An empty name returns false with no message. If Start throws, a message is shown and false is
  /// returned.
  /// </summary>
  public static bool startProcess(String strName, String strArgs) {
    if (strName == string.Empty)
      return(false);

    bool bRet= false;
    System.Diagnostics.Process process = new System.Diagnostics.Process();
    process.StartInfo.FileName = strName;
    process.StartInfo.Arguments =strArgs;
		   
    try
    {
      bRet=process.Start();

    }
    catch (System.Exception e)
    {
      MsgBox("Die Ausführung von: "+strName +" konnte nicht gestartet werden!", 0);
      bRet = false;
    }
    finally
    {
      // Releases the handle only; the started program keeps running.
      process.Dispose();
    }
    return bRet;
  }

  /// <summary>
  /// CreateBitmapSourceFromHBitmap copies the pixels into the new BitmapSource, so the handle can
  /// be deleted once the call returns. Without the finally block each call would keep one GDI
  /// handle.
  /// </summary>
  public static BitmapSource ConvertBitmap(this System.Drawing.Bitmap source) {
    if( source== null)
      throw new System.ArgumentNullException("source");

    IntPtr ip = source.GetHbitmap();
    try {
      return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(ip, IntPtr.Zero, System.Windows.Int32Rect.Empty,
        System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
    }
    finally {
      DeleteObject(ip);
    }
  }




  public static bool setPresetValues() {

    // The demo check runs first, and a true result skips the second check.
    if (VsxMode.checkArgsIfDemo())
      return(true);
    if (VsxMode.checkArgsIfPSV())
      return(true);
    return(false);
  }

  public static bool isDemoVersion() {

    // Casts Application.Current to App, so this works only inside that application.
    return (((App)Application.Current).MainProject.ProgrammMode.IsDemo);

  }

  /// <summary>
  /// Returns the demo state; the message appears only when demo mode is on and bMsgDemo is true.
  /// </summary>
  public static bool MsgRestrictDemoVersion(bool bMsgDemo) {
    bool bsetDemo = ((App)Application.Current).MainProject.ProgrammMode.IsDemo;

    if (bsetDemo) {
      if (bMsgDemo)
        MsgBox("Demo Version\n\nDie Werte können nicht geändert werden!", 0);
    }
    return (bsetDemo);
  }

  public static bool MsgHintDemoVersion() {
    bool bsetDemo = ((App)Application.Current).MainProject.ProgrammMode.IsDemo;

    if (bsetDemo) {
      MsgBox("VersickerungsExpert\n\nDemo Version!", 0);
    }
    return (bsetDemo);
  }

  /// <summary>
  /// Returns the previous demo state, then stores the new one.
  /// </summary>
  public static bool setDemoVersion(bool setDemo) {

    bool bsetDemo = ((App)Application.Current).MainProject.ProgrammMode.IsDemo;

    ((App)Application.Current).MainProject.ProgrammMode.IsDemo = setDemo;

    return (bsetDemo);
  }














  // WERTESTRING FUNKTIONEN

  public static double ExStrtoDbl(System.Text.StringBuilder strConvert)  {
    // A null builder is logged and yields 0.0.
    if (strConvert != null)
      return ExStrtoDbl(strConvert.ToString());
    logMsg("Achtung ExStrToDbl(StringBuilder): Konvertierung nicht möglich!");
    return (0.0);
  }
  /// <summary>
  /// Example: " 1 234,5 " becomes "1234,5" after trimming and removing spaces, then "1234.5", which
  /// parses to 1234.5. "1.234,5" becomes "1.234.5", throws FormatException and yields 0.0. Callers
  /// therefore cannot tell 0.0 from a failed conversion except through the console log.
  /// </summary>
  public static double ExStrtoDbl(String value) {
    double rval=0.0;
    double retVal=0.0;
    string str;

    if (value == null)
      return retVal;
    if (value.Length == 0)
      return retVal;
    str = value.Trim().Replace(" ", String.Empty).Replace(",", ".");
    try
    {
      rval = System.Double.Parse(str,CultureInfo.InvariantCulture);
    }
    catch (System.ArgumentNullException e)
    {
      logMsg("Achtung ExStrtoDbl: System.ArgumentNullException");
      return retVal;
    }
    catch (System.FormatException e)
    {
      logMsg("Achtung ExStrtoDbl: System.FormatException");
      return retVal;
    }
    catch (System.OverflowException e)
    {
      logMsg("Achtung ExStrtoDbl: System.OverflowException");
      return retVal;
    }
    return (rval);
  }

  public static String FormatDblNoComma(String val) {
    double dbl = ExStrtoDbl(val);

    // string.Format without a provider uses the current culture, so the decimal separator of the
    // output depends on it.
    return (string.Format("{0:f0}", dbl));
  }
  public static String FormatDblComma1(String val) {
    double dbl = ExStrtoDbl(val);

    return (string.Format("{0:f1}", dbl));
  }


  public static String FormatDblComma1Exp(String val) {
    double dbl = ExStrtoDbl(val);

    // The pattern gives one optional decimal and a three-digit exponent, for example 1234 becomes
    // "1.2e+003" under a culture that uses '.'.
    return (string.Format("{0:0.#e+000}", dbl));
  }
  public static String FormatDblComma2(String val) {
    double dbl = ExStrtoDbl(val);

    return (string.Format("{0:f2}", dbl));

  }
  public static String FormatDblComma3(String val) {
    double dbl = ExStrtoDbl(val);

    return (string.Format("{0:f3}", dbl));
  }


  public static String FormatDblComma1repDecPnt(String val) {

    String str = FormatDblComma1(val);
    // Forces a comma decimal separator; under a culture whose f1 output already uses a comma, the
    // Replace changes nothing.
    str = str.Replace('.', ',');
    return str;
  }
  public static String FormatDblComma2repDecPnt(String val) {

    String str = FormatDblComma2(val);
    str = str.Replace('.', ',');
    return str;
  }
  public static String FormatDblComma3repDecPnt(String val) {

    String str = FormatDblComma3(val);
    str = str.Replace('.', ',');
    return str;
  }






  /// <summary>
  /// Empty text is returned unchanged. Otherwise the value is multiplied and formatted with two
  /// decimals, for example "2,5" with 100 gives 250 formatted as "250.00" or "250,00" depending on
  /// culture.
  /// </summary>
  public static String MultString(String str, double mult_fact) {
    if (str.Length == 0)
      return str;
    double f = mult_fact;
    double val = ExStrtoDbl(str);

    val *= f;
    return (string.Format("{0:f2}", val));
  }












  /// <summary>
  /// The level parameter has no effect; the text goes only to the console.
  /// </summary>
  public static void logMsg(String str, int level = 0) {
    Console.WriteLine(str);

  }
  /// <summary>
  /// Every box uses the program caption, and the mode parameter has no effect.
  /// </summary>
  public static void MsgBox(String strText, int mode = 0) {
    MessageBox.Show(strText, strMsgBoxCaption);
  }
  public static void setTextRTB(System.Windows.Controls.RichTextBox rtb, String strText) {
    // Clearing first leaves only the new text in the box.
    rtb.Document.Blocks.Clear();
    rtb.AppendText(strText);
  }

  public static void clearTextRTB(System.Windows.Controls.RichTextBox rtb) {
    rtb.Document.Blocks.Clear();
  }

  public static void appendTextRTB(System.Windows.Controls.RichTextBox rtb, String strText) {
    rtb.AppendText(strText);
  }

  public static String getTextRTB(System.Windows.Controls.RichTextBox rtb) {
    System.Windows.Documents.FlowDocument doc = rtb.Document;
    // The range spans the whole document, so the text includes the line breaks between paragraphs.
    System.Windows.Documents.TextRange textRange = new System.Windows.Documents.TextRange(doc.ContentStart, doc.ContentEnd);
    return (textRange.Text);
  }


  /// <summary>
  /// Null or empty input returns null. Otherwise directory and extension are dropped, so
  /// "dir\a.rwnx" gives "a".
  /// </summary>
  public static string getFileTitle(string filename) {
    if (filename == null)
      return null;

    if (filename.Length == 0)
      return null;

    return (System.IO.Path.GetFileNameWithoutExtension(filename));
  }

}
