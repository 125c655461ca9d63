/*
 * Checks the text of a TextBox or ComboBox as a floating-point number that must be greater than
 * zero, or at least zero, and not above a maximum, or as an integer. A failed check leaves a
 * message in a buffer. The static helpers build an instance on the control's text, run a check,
 * show the buffered message and focus the control when the check fails. The checks take bit flags
 * combined with OR: VC_MAYEMPTY lets empty text pass, and VC_NOMESSAGE suppresses the message box
 * in the combo-box helper. validateFloat tests length, emptiness and whether the text parses; the
 * range checks then convert the text with VsxSystem.ExStrtoDbl.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using VersickerungsExpert;


namespace VersickerExpert
{
  class VsxValidateCtrl
  {
    /// <summary>
    /// Each flag is a distinct power of two so they can be combined, and VC_NULL means no flag is
    /// set.
    /// </summary>
    public const int VC_NULL           = 0;
    public const int VC_MAYEMPTY       = 1;
    public const int VC_NOMESSAGE      = 2;
    public const int VC_NOCONVCOMMATOPOINT = 4;
    public const int VC_EXPECTDECPOINT = 8;
    public const int VC_MAXFLAG        = 16;

    private String m_strEditCtrl;
    private int    m_iMaxSizeFloat; // Maximale Länge der Gleitkommazahl
    private int    m_iMaxSizeInt;   // Maximale Länge der Ganzzahl
    private double m_dblEps;        // Genauigkeit der Gleitkommazahl um gegen 0.0 zu testen
    /// <summary>
    /// Instance flag set changed only by the member overloads of AddFlag, DelFlag and IsFlagSet.
    /// The validate methods use the flags passed to them instead.
    /// </summary>
    private long   m_lFlag;
    /// <summary>
    /// Holds only the message of the last failed check; a successful check does not clear it, so
    /// call resetMsgBuffer before reusing an instance.
    /// </summary>
    private String m_strMsgBuffer;

    public String StrMsgBuffer { get { return m_strMsgBuffer; } }

    // Konstruktor
    public VsxValidateCtrl(String strEditCtrl) {

      m_strEditCtrl = strEditCtrl;
      m_iMaxSizeFloat = 20;
      m_iMaxSizeInt = 20;
      m_dblEps = 1e-20;
      m_lFlag = 0;
      m_strMsgBuffer = "";

    }

    public void resetMsgBuffer() {
      m_strMsgBuffer = "";
    }
    public bool isMsgBufferEmpty() {
      return(m_strMsgBuffer.Length == 0);
    }

    /// <summary>
    /// Counts occurrences in the text given to the constructor, not in an argument.
    /// </summary>
    public int countOccOfChar(char chr) {

      int iCount = 0;
      for (int i = 0; i < m_strEditCtrl.Length; i++)
        if (m_strEditCtrl[i] == chr)
          iCount++;
      return iCount;
    }

    /// <summary>
    /// Sums the count for each character of str, so a repeated character counts twice: for text
    /// "1.5" and str "..", the result is 2.
    /// </summary>
    public int countOccOfChar(String str) {
      int iCount = 0;
      for (int i = 0; i < str.Length; i++)
        iCount += countOccOfChar(str[i]);
      return iCount;
    }

    /// <summary>
    /// Returns how many characters were replaced and puts the new string into strSource. For
    /// example, "1,2,3" with ',' to '.' returns 2 and yields "1.2.3".
    /// </summary>
    public static int replaceChar(ref string strSource, char cOld, char cNew) {
      String BUFSOURCE = strSource;
      int iCount = 0;
      int x;
      for (x = 0; x < BUFSOURCE.Length; x++) {
        if (BUFSOURCE[x] == cOld)
          iCount++;
      }
      strSource = BUFSOURCE.Replace(cOld, cNew);

      return iCount;
    }

    public static bool validateCbxRegenhaeufigkeit(System.Windows.Controls.ComboBox combobox) {

      // VC_NOMESSAGE suppresses the generic buffer message so that only the specific hint below is
      // shown.
      if (!validateCbxCtrlFloatGZ(combobox, VC_NOMESSAGE)) {
        VsxSystem.MsgBox("Es ist keine Regenhäufigkeit ausgewählt - ordnen Sie ggf. dem System Niederschlagsdaten zu.", 0);

        return false;
      }
      return true;
    }

    public static bool validateTbxAngeschlFlaechen(System.Windows.Controls.TextBox textbox) {

      VsxValidateCtrl vsxVal = new VsxValidateCtrl(textbox.Text);
      // With no flags, empty text fails, and an area of zero fails too because it must exceed the
      // epsilon. Unlike the other helpers, this one does not focus the control.
      if (!vsxVal.validateFloatGZ(0, 1.0e+50))
      {
        VsxSystem.MsgBox("Es sind keine Flächen angeschlossen - ordnen Sie dem System Flächen zu.", 0);

        return false;
      }
      return true;
    }

    public static bool validateTbxCtrlFloatGZ(System.Windows.Controls.TextBox textbox, int flags = VC_NULL) {
      VsxValidateCtrl vsxVal = new VsxValidateCtrl(textbox.Text);
      // This helper shows the buffer whenever it is not empty; it does not check VC_NOMESSAGE.
      if (!vsxVal.validateFloatGZ(flags, 1.0e+50)) {
        if (!vsxVal.isMsgBufferEmpty())
          VsxSystem.MsgBox(vsxVal.StrMsgBuffer, 0);
        textbox.Focus();
        return false;
      }
      return true;
    }

    public static bool validateTbxCtrlFloatGeZ(System.Windows.Controls.TextBox textbox, int flags = VC_NULL, double dblMaxVal= 1.0e+50) {
      VsxValidateCtrl vsxVal = new VsxValidateCtrl(textbox.Text);
      if (!vsxVal.validateFloatGeZ(flags,  dblMaxVal)) {
        if (!vsxVal.isMsgBufferEmpty())
          VsxSystem.MsgBox(vsxVal.StrMsgBuffer, 0);
        textbox.Focus();
        return false;
      }
      return true;
    }


    public static bool validateCbxCtrlFloatGZ(System.Windows.Controls.ComboBox combobox, int flags = VC_NULL) {
      VsxValidateCtrl vsxVal = new VsxValidateCtrl(combobox.Text);
      if (!vsxVal.validateFloatGZ(flags, 1.0e+50)) {
        // Only this helper honours VC_NOMESSAGE.
        if (!vsxVal.isMsgBufferEmpty() && !IsFlagSet(flags, VC_NOMESSAGE))
          VsxSystem.MsgBox(vsxVal.StrMsgBuffer, 0);
        combobox.Focus();
        return false;
      }
      return true;
    }



    /// <summary>
    /// Runs validateFloat first, then lets empty text pass under VC_MAYEMPTY, then checks the
    /// converted value. Acceptance is decided by a current-culture parse, while the value comes
    /// from ExStrtoDbl, which turns ',' into '.' and parses invariantly. For example "0,5" converts
    /// to 0.5 and passes.
    /// </summary>
    public bool validateFloatGZ(long iFlag, double dblMaxVal) {
      if (!validateFloat(iFlag))
        return false;
      if (IsFlagSet(iFlag, VC_MAYEMPTY) && m_strEditCtrl.Length == 0)
        return true;
      double dFloatVal = VsxSystem.ExStrtoDbl(m_strEditCtrl);
      bool bRetVal = true;

      // Values below 1e-20 fail, so 0 and every negative value are rejected.
      if (dFloatVal < m_dblEps) {
        if (IsFlagSet(iFlag, VC_MAYEMPTY))
          m_strMsgBuffer = "Geben Sie eine Gleitkommazahl größer Null ein oder lassen Sie das Feld leer!";
        else
          m_strMsgBuffer = "Geben Sie eine Gleitkommazahl größer Null ein!";
        bRetVal = false;
      }
      else if (dFloatVal > dblMaxVal) {
        m_strMsgBuffer = "Geben Sie eine Gleitkommazahl kleiner oder gleich" + dblMaxVal.ToString() + " ein!";
        bRetVal = false;
      }
      return bRetVal;
    }

    public bool validateFloatGeZ(long iFlag, double dblMaxVal) {
      if (!validateFloat(iFlag))
        return false;
      if (IsFlagSet(iFlag, VC_MAYEMPTY) && m_strEditCtrl.Length == 0)
        return true;
      double dFloatVal = VsxSystem.ExStrtoDbl(m_strEditCtrl);
      bool bRetVal = true;

      // Zero passes here; only negative values fail.
      if (dFloatVal < 0.0) // wichtig: gleich oder größer Null
      {
        if (IsFlagSet(iFlag, VC_MAYEMPTY))
          m_strMsgBuffer = "Geben Sie eine Gleitkommazahl größer oder gleich Null ein oder lassen Sie das Feld leer!";
        else
          m_strMsgBuffer = "Geben Sie eine Gleitkommazahl größer oder gleich Null ein!";
        bRetVal = false;
      }
      else if (dFloatVal > dblMaxVal) {
        m_strMsgBuffer = "Geben Sie eine Gleitkommazahl kleiner oder gleich: " + dblMaxVal.ToString() + " ein!";
        bRetVal = false;
      }
      return bRetVal;
    }



    public bool validateFloat(long iFlag = VC_NULL) {
      // The length limit is tested before the empty check, so text longer than 20 characters fails
      // even with VC_MAYEMPTY.
      if (m_strEditCtrl.Length > m_iMaxSizeFloat) {
        m_strMsgBuffer = "Die Gleitkommazahl darf maximal " + m_iMaxSizeFloat.ToString() + " Zeichen enthalten";
        return false;
      }

      if (IsFlagSet(iFlag, VC_MAYEMPTY) && m_strEditCtrl.Length == 0) {
        return true;
      }
      else if (!IsFlagSet(iFlag, VC_MAYEMPTY) && m_strEditCtrl.Length == 0) {
        m_strMsgBuffer = "Das Eingabefeld ist leer. Geben Sie eine Gleitkommazahl ein!";
        return false;
      }
      else if (!DoubleValidationCoreFct()) {
        m_strMsgBuffer = "Geben Sie eine Gleitkommazahl ein!";
        return false;
      }
      return true;
    }

    /// <summary>
    /// Same sequence as validateFloat, with an integer parse as the last step.
    /// </summary>
    public bool validateInt(long iFlag = VC_NULL) {
      if (m_strEditCtrl.Length > m_iMaxSizeInt) {
        m_strMsgBuffer = "Die Ganzzahl darf maximal " + m_iMaxSizeFloat.ToString() + " Zeichen enthalten";
        return false;
      }

      if (IsFlagSet(iFlag, VC_MAYEMPTY) && m_strEditCtrl.Length == 0) {
        return true;
      }
      else if (!IsFlagSet(iFlag, VC_MAYEMPTY) && m_strEditCtrl.Length == 0) {
        m_strMsgBuffer = "Das Eingabefeld ist leer. Geben Sie eine Ganzzahl ein!";
        return false;
      }
      else if (!IntValidationCoreFct()) {
        m_strMsgBuffer = "Geben Sie eine Ganzzahl ein!";
        return false;
      }
      return true;
    }

    private bool DoubleValidationCoreFct() // hier kommt string  an
    {
      Double rVal;
      // NumberStyles.Any accepts surrounding blanks, a sign, currency symbols, group separators,
      // an exponent and parentheses, with separators taken from the current culture.
      return Double.TryParse(m_strEditCtrl, NumberStyles.Any, CultureInfo.CurrentCulture, out rVal);
    }

    // wird in validateInt verwendet  
    private bool IntValidationCoreFct() // hier kommt string  an
    {
      int iVal;
      return Int32.TryParse(m_strEditCtrl, NumberStyles.Any, CultureInfo.CurrentCulture, out iVal);
    }


    /// <summary>
    /// The static overloads return a changed copy of the passed value, while the instance overloads
    /// change and return m_lFlag.
    /// </summary>
    private static long DelFlag(long lVal, long lFlag) {
      lVal &= ~(lFlag);
      return lVal;
    }
    private long DelFlag(long lFlag) {
      m_lFlag &= ~(lFlag);
      return m_lFlag;
    }

    private static bool IsFlagSet(long iVal, long iFlag) {
      // True only when every bit of iFlag is present, so a combined mask such as VC_MAYEMPTY |
      // VC_NOMESSAGE needs both bits.
      if ((iVal & iFlag) == iFlag) {
        return true; //Flag gesetzt
      }
      return false;
    }
    private bool IsFlagSet(long lFlag) {
      if ((m_lFlag & lFlag) == lFlag) {
        return true; //Flag gesetzt
      }
      return false;
    }

    private long AddFlag(long lFlag) {
      m_lFlag |= lFlag;
      return m_lFlag;
    }
    private static long AddFlag(long lVal, long lFlag) {
      lVal |= lFlag;
      return lVal;
    }



  }
}
