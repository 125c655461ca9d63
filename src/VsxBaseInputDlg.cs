/*
 * Shares one static list of kf permeability values for input dialogs, and prepareListKfWerte
 * builds a per-call copy of it that also holds the element's current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Portable.Licensing;

// Basis-Ableitungsklasse fuer Ein-/Aus-Gabe-Dialog

public class VsxBaseInputDlg
{
    protected static List<string> m_KF_Werte = new List<string>() {
                    "5.0e-4",  "1.0e-4",    "5.0e-5",    "1.0e-5",    "5.0e-6",
                    "1.0e-6",  "5.0e-7",    "1.0e-7",    "5.0e-8",    "1.0e-8"};
       


    // Konstruktor
    public VsxBaseInputDlg() { }


    // Destruktor
    ~VsxBaseInputDlg() { }


    protected List<string> prepareListKfWerte(string kf)
    {
        // Works on a copy so the shared static list stays unchanged. An exact-text kf that is
        // missing, such as "2.0e-5", is appended as an eleventh entry.
        List<string> KF_Werte = new List<string>(m_KF_Werte);
        if (KF_Werte.Contains(kf) == false)
            KF_Werte.Add(kf);

        return KF_Werte;
    }



}// end class
