/*
 * Moves data between the current subproject's MuRi element and a VsxMuriBemPg page. setMuriDlgData
 * fills the controls from the element, getMuriDlgData writes them back, updateMuriDlgResults shows
 * computed results and notes, and resetMuriDlgResults blanks them. The element is fetched once in
 * the constructor, so every method works on that same object. Typ drives several branches: one
 * text box serves as Rigole height for type A and as Laenge for type B, and the result label shows
 * length or height to match. Results come from the element's computed properties, which a
 * calculation must have filled first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Win32;

using VersickerungsExpert;


public class VsxMuRiInputDlg : VsxBaseInputDlg
{
   	private VsxSubProject m_subProject;
	private VsxMuRiElt m_eltMuRi;
    public VsxSubProject SubProject { get { return m_subProject; } }
    public VsxMuRiElt EltMuRi { get { return m_eltMuRi; } }

	/// <summary>
	/// The MuRi element is made the work element before ActualWorkElt is read. If that element is
	/// not a VsxMuRiElt, m_eltMuRi stays null.
	/// </summary>
	public VsxMuRiInputDlg()
    {
        App app = (App)Application.Current;
        VsxSubProject subPrj = app.MainProject.getActualSubProject();
        m_subProject = subPrj;
        m_subProject.setActWorkEltMuri();

        PrjBaseElt elt = subPrj.ActualWorkElt;
        if (elt is VsxMuRiElt)
            m_eltMuRi = (VsxMuRiElt)elt;          
    }

	~VsxMuRiInputDlg()
    {
    }

    /// <summary>
    /// Grid rows are built from the element through its calc form.
    /// </summary>
    public List<VsxMuRiCalcForm.VsxMuRiGridRes> copyListMuRiRes()
    {
        return EltMuRi.getMuRiCalcForm().copyListMuRiResForGrid(EltMuRi);
    }

    /// <summary>
    /// The connected area comes from the subproject's calcUndurchlFlaecheAuGes, and the station
    /// comes from its Kostra rain data.
    /// </summary>
    public void setMuriDlgData(VsxMuriBemPg dlg)
	{
        App app = (App)Application.Current;
        double dblAngFl = app.MainProject.getActualSubProject().AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
        dlg.tbAngFlaeche.Text = dblAngFl.ToString();

        VsxRegenDatenKostra reg = app.MainProject.getActualSubProject().RegenDatenKostra;
        dlg.tbNiederschlagStation.Text = reg.Station.ToString();

        dlg.tbZuschlagFaktor.Text = m_eltMuRi.getZuschlagsfaktor();

        // Both toggles are cleared first. A Typ that is neither A nor B therefore leaves both off
        // and the diagram buttons untouched.
        dlg.tbtnZiel_H.IsChecked = false;
        dlg.tbtnZiel_L.IsChecked = false;
        if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
            dlg.tbtnZiel_L.IsChecked = true;
            dlg.tbtnZiel_H.IsChecked = false;
	
			dlg.btnMuriDia2.Content = "L";
			// The third diagram button is visible only for type A.
			dlg.btnMuriDia3.Visibility = System.Windows.Visibility.Visible;
        }
        else
            if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
            {
                dlg.tbtnZiel_L.IsChecked = false;
                dlg.tbtnZiel_H.IsChecked = true;

				dlg.btnMuriDia2.Content = "H";
				dlg.btnMuriDia3.Visibility = System.Windows.Visibility.Hidden;
			}

        // ----- Mulde
        dlg.tbVersickerungsFlaeche.Text = m_eltMuRi.AredMul;
        dlg.cbxKFWerteMulde.IsEditable = true;

        // The combo box is editable, so a value missing from the list can be typed. The list is
        // prepared from the element's current value.
        dlg.cbxKFWerteMulde.ItemsSource = prepareListKfWerte(m_eltMuRi.KfMul);
        dlg.cbxKFWerteMulde.SelectedItem = m_eltMuRi.KfMul;

        dlg.cbxRegenFreqMulde.ItemsSource = reg.getListHaeufigkeiten();
        // getIndexOfHaeufigkeit gives -1 when the stored frequency is not in the list; the
        // selection is then left as it was.
        int idx = reg.getIndexOfHaeufigkeit(m_eltMuRi.RHaeufMulStat);
        if (idx > -1)
            dlg.cbxRegenFreqMulde.SelectedIndex = idx;

        dlg.chkMuldevorgeben.IsChecked = m_eltMuRi.MulVorgeb;
        dlg.tbMuldenvolumen.Text = m_eltMuRi.VolMul;
        dlg.tbMuldentiefe.Text = m_eltMuRi.TiefeMul;
        // ------ Rigole
        dlg.tbRigolenbreite.Text = m_eltMuRi.BreitRig;
        dlg.tbRigolenhoehe.Text = ""; // sowohl Hoehe als auch Laenge verwenden dieses Steuerelement
        // Type A shows the HoeheRig input here and type B the Laenge input; getMuriDlgData reads
        // the box back the same way.
        if (m_eltMuRi.Typ ==  VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
            dlg.tbRigolenhoehe.Text = m_eltMuRi.HoeheRig;
        else
            if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
                dlg.tbRigolenhoehe.Text = m_eltMuRi.Laenge;

        dlg.tbSpeicherkoeffizient.Text = m_eltMuRi.PKiesRig;
        dlg.tbDrosselabfluss.Text = m_eltMuRi.DrosselRig;
        
        dlg.cbxKFWerteRigole.IsEditable = true;
        dlg.cbxKFWerteRigole.ItemsSource = prepareListKfWerte(m_eltMuRi.KfRig);
        dlg.cbxKFWerteRigole.SelectedItem = m_eltMuRi.KfRig;

        dlg.cbxRegenFreqRigole.ItemsSource = reg.getListHaeufigkeiten();
        idx = reg.getIndexOfHaeufigkeit(m_eltMuRi.RHaeufRigStat);
        if (idx > -1)
            dlg.cbxRegenFreqRigole.SelectedIndex = idx;
        dlg.chkMitRohr.IsChecked = m_eltMuRi.MitRohr;
        dlg.tbDurchmesser.Text = m_eltMuRi.DurchmRig;
        dlg.tbWandstaerke.Text = m_eltMuRi.RWStaerkeRig;
        
        // The notes box is output only. It is cleared here and refilled by updateMuriDlgResults.
        dlg.rtbHinweise.IsReadOnly = true;
        VsxSystem.clearTextRTB(dlg.rtbHinweise);
    }


    /// <summary>
    /// When MsgRestrictDemoVersion returns true, the controls are reset from the element and
    /// nothing is stored.
    /// </summary>
    public void getMuriDlgData( VsxMuriBemPg dlg, bool bMsgDemo)
	{
        if (VsxSystem.MsgRestrictDemoVersion(bMsgDemo))
        {
            setMuriDlgData(dlg);
            return;
        }

        m_eltMuRi.setZuschlagsfaktor(dlg.tbZuschlagFaktor.Text);

        // If both toggles are checked, the later test wins and Typ becomes A. If neither is
        // checked, Typ keeps its previous value.
        if (dlg.tbtnZiel_H.IsChecked.Value == true)
            m_eltMuRi.Typ = VsxMuRiElt.TYP_MURI_B_ZG_Hoehe;

        if (dlg.tbtnZiel_L.IsChecked.Value == true)
            m_eltMuRi.Typ = VsxMuRiElt.TYP_MURI_A_ZG_Laenge;

        // -- Mulde
        m_eltMuRi.AredMul = dlg.tbVersickerungsFlaeche.Text;
        // Text is read rather than SelectedItem, so values typed into the editable boxes are kept.
        m_eltMuRi.KfMul = dlg.cbxKFWerteMulde.Text;
        m_eltMuRi.RHaeufMulStat = dlg.cbxRegenFreqMulde.Text;

       
        m_eltMuRi.MulVorgeb = false;
        if (dlg.chkMuldevorgeben.IsChecked.Value == true)
            m_eltMuRi.MulVorgeb = true;

        // Typ is settled above before this branch, so the shared box goes to the field of the
        // newly chosen type.
        m_eltMuRi.VolMul = dlg.tbMuldenvolumen.Text;
        m_eltMuRi.TiefeMul = dlg.tbMuldentiefe.Text;
   	// -- Rigole
        m_eltMuRi.BreitRig = dlg.tbRigolenbreite.Text;
        if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
            m_eltMuRi.HoeheRig = dlg.tbRigolenhoehe.Text;
        else  
            if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
                m_eltMuRi.Laenge = dlg.tbRigolenhoehe.Text;

        m_eltMuRi.PKiesRig = dlg.tbSpeicherkoeffizient.Text;
        m_eltMuRi.DrosselRig = dlg.tbDrosselabfluss.Text;
        m_eltMuRi.KfRig = dlg.cbxKFWerteRigole.Text;
        m_eltMuRi.RHaeufRigStat = dlg.cbxRegenFreqRigole.Text;


        m_eltMuRi.MitRohr = dlg.chkMitRohr.IsChecked.Value;

        m_eltMuRi.DurchmRig = dlg.tbDurchmesser.Text;
        m_eltMuRi.RWStaerkeRig = dlg.tbWandstaerke.Text;
	}

    /// <summary>
    /// Result labels are filled from the element's computed properties, then the notes box is
    /// rebuilt. Each block of notes is appended only when its string is non-empty.
    /// </summary>
    public void updateMuriDlgResults(VsxMuriBemPg dlg)
    {
        string strResult;
        strResult = getRigHoeheLangeAsStr();
        dlg.lbResultRigolenLaenge.Content = strResult;

        strResult = VsxSystem.FormatDblComma2repDecPnt(m_eltMuRi.SpeicherKoeffRig.ToString());
        dlg.lbResultGesamtSpeicherKoeff.Content = strResult;

        strResult = getRigolenspeichervolAsStr();
        dlg.lbResultRigolenspeichervolumen.Content = strResult;
        
        strResult = getEntleerungszeitAsStr();
        dlg.lbResultEntleerungsDauer.Content = strResult;

        strResult = getEffMuRiSpeichervolAsStr();
        dlg.lbResultMurispeichervolumen.Content = strResult;

        string erg, herg, merg;
        VsxSystem.clearTextRTB(dlg.rtbHinweise);

        if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
            // For type A, calNeubemessMuldeTypA gives width, length and required depth, plus zbef,
            // which is passed with z into processMuldenparameter.
            double x, y, z, zbef;
            VsxMuRiDrawForm.calNeubemessMuldeTypA(m_eltMuRi, out x, out y, out z, out zbef);

            VsxSystem.appendTextRTB(dlg.rtbHinweise, "Festlegung der Muldenabmessungen: ");
            VsxSystem.appendTextRTB(dlg.rtbHinweise, "\rBreite: " + VsxSystem.FormatDblComma1repDecPnt(x.ToString()) +
                                         " m   Länge: " + VsxSystem.FormatDblComma1repDecPnt(y.ToString()) +
                                         " m   erf. Tiefe: " + VsxSystem.FormatDblComma2repDecPnt(z.ToString()) + " m\r");

            VsxMuRiDrawForm.processMuldenparameter(m_eltMuRi, zbef, z, out erg, out herg, out merg);
            if (erg.Length > 0)
            {
                VsxSystem.appendTextRTB(dlg.rtbHinweise, "\rÜberprüfung der Muldenfläche:\r");
                VsxSystem.appendTextRTB(dlg.rtbHinweise, erg + "\r");
                if (herg.Length > 0)
                    VsxSystem.appendTextRTB(dlg.rtbHinweise, herg);
            }

            if (merg.Length > 0)
            {
                VsxSystem.appendTextRTB(dlg.rtbHinweise, "\rRechnerische Entleerungszeit: ");
                VsxSystem.appendTextRTB(dlg.rtbHinweise, merg + "\r");
            }
        }

        // This check runs for both types. erg and merg are reused as out parameters, after the
        // type A text has already been appended.
        VsxMuRiDrawForm.processNachweisEntleerzeitN1(m_eltMuRi, out erg, out merg);
        if (erg.Length > 0)
        {
            VsxSystem.appendTextRTB(dlg.rtbHinweise, "\rNachweis der Entleerungszeit für n=1/a: ");
            VsxSystem.appendTextRTB(dlg.rtbHinweise, erg);
        }
        if (merg.Length > 0)
            VsxSystem.appendTextRTB(dlg.rtbHinweise, "\r" + merg);
    }

    /// <summary>
    /// "--" marks absent results, and the grid's DataContext is cleared as well.
    /// </summary>
    public void resetMuriDlgResults(VsxMuriBemPg dlg)
    {
        dlg.lbResultRigolenLaenge.Content = "--";
        dlg.lbResultGesamtSpeicherKoeff.Content = "--";
        dlg.lbResultRigolenspeichervolumen.Content = "--"; 
        dlg.lbResultEntleerungsDauer.Content = "--";
        dlg.lbResultMurispeichervolumen.Content = "--";

        VsxSystem.clearTextRTB(dlg.rtbHinweise);
        dlg.dgrdMuriBem.DataContext = null;
    }

    /// <summary>
    /// Type A shows the computed LaengeRig and type B the computed RigolenHoehe. Any other Typ
    /// gives an empty string.
    /// </summary>
    private string getRigHoeheLangeAsStr()
    {
        string s = "";
        if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
            s = VsxSystem.FormatDblComma1repDecPnt(m_eltMuRi.LaengeRig.ToString());
        }
        else
            if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
            {
                s = VsxSystem.FormatDblComma1repDecPnt(m_eltMuRi.RigolenHoehe.ToString());
            }

        return s;
    }
        
    /// <summary>
    /// Type B has no separate Rigole volume, so it is derived as the total MuRiVol minus MuldenVol.
    /// </summary>
    private string getRigolenspeichervolAsStr()
    {
        string s = "";

        if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
            double x = m_eltMuRi.VolRig;
            s = VsxSystem.FormatDblComma1repDecPnt(x.ToString());
        }
        else
            if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
            {
                double x = m_eltMuRi.MuRiVol - m_eltMuRi.MuldenVol;
                s = VsxSystem.FormatDblComma1repDecPnt(x.ToString());
            }

        return s;
    }

    /// <summary>
    /// Divides the Rigole storage volume by its outflow, seepage kf/2·(width + height/2)·length
    /// plus throttle flow QDr, giving seconds and then hours. Example for type A: VolRig 100, kf
    /// 1e-5, width 1, height 1, LaengeRig 100, throttle 0.5 l/s. Seepage is 5e-6·1.5·100 = 7.5e-4;
    /// adding 5e-4 gives 1.25e-3; 100/1.25e-3 = 80000 s, which is 22.22 h.
    /// </summary>
    private string getEntleerungszeitAsStr()
    {
        double QDr;

        if (m_eltMuRi.MitRohr)
        {
            QDr = VsxSystem.ExStrtoDbl(m_eltMuRi.DrosselRig) / 1000.0; //das Argument DrosselRig  ist in l/s angegeben, muss in m3/s umgerechnet werden
        }
        else
        {
            // Without a pipe only seepage empties the Rigole.
            QDr = 0.0;
        }

        double kf = VsxSystem.ExStrtoDbl(m_eltMuRi.KfRig);
        double beta = VsxSystem.ExStrtoDbl(m_eltMuRi.BreitRig);
        double dblEntLeerMuRi = 0.0;
        // Type A pairs the height input with the computed LaengeRig, and type B pairs the computed
        // RigolenHoehe with the Laenge input. A zero denominator yields an infinite or NaN double,
        // not an exception. Any other Typ leaves the time at 0.
        if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
            double dblH = VsxSystem.ExStrtoDbl(m_eltMuRi.HoeheRig);
            dblEntLeerMuRi = m_eltMuRi.VolRig / ( kf/2.0 * (beta + dblH/2.0) * m_eltMuRi.LaengeRig + QDr);
        }
        else
            if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
            {
                double len = VsxSystem.ExStrtoDbl(m_eltMuRi.Laenge);
                dblEntLeerMuRi = (m_eltMuRi.MuRiVol - m_eltMuRi.MuldenVol) / (kf / 2.0 * (beta + m_eltMuRi.RigolenHoehe / 2.0) * len + QDr);
            }

        dblEntLeerMuRi /= 3600.0; // muss in h angegeben werden

        String strText = VsxSystem.FormatDblComma2repDecPnt(dblEntLeerMuRi.ToString());

        return strText;
    }

    /// <summary>
    /// Type A adds the Mulde and Rigole volumes, while type B already holds the total in MuRiVol.
    /// </summary>
    private string getEffMuRiSpeichervolAsStr()
    {
        string s = "";
        double x = 0.0;

        if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_A_ZG_Laenge)
        {
            x = m_eltMuRi.MuldenVol + m_eltMuRi.VolRig;
            s = VsxSystem.FormatDblComma1repDecPnt(x.ToString());
        }
        else
            if (m_eltMuRi.Typ == VsxMuRiElt.TYP_MURI_B_ZG_Hoehe)
            {
                s = VsxSystem.FormatDblComma1repDecPnt(m_eltMuRi.MuRiVol.ToString());
            }

        return s;
    }



}
