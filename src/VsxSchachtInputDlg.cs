/*
 * Connects the shaft element of the current sub-project to its dimensioning page. The constructor
 * makes the shaft element the sub-project's work element and keeps a reference to it.
 * setDialogData copies model values and project data into the page controls. getDialogData writes
 * the control text back into the element unless the demo restriction applies. updateDialogResults
 * shows the computed height and volume and, for type 2, the required kf value of the filter layer,
 * taken from calDurchlaessigkeitFilterschicht. The hint text lives in a static field that every
 * instance shares.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using VersickerungsExpert;

public class VsxSchachtInputDlg : VsxBaseInputDlg
{
	// Variablen
	private VsxSubProject	m_subProject;
	private VsxSchachtElt	m_eltSchacht;
	// Get/Set Methoden
	public VsxSubProject SubProject
	{
		get { return m_subProject; }
	}
	public VsxSchachtElt	EltSchacht
	{
		get { return m_eltSchacht; }
	}

	// ------------------------------------------------------------------
	#region "public methods"
	public VsxSchachtInputDlg()
	: base()
	{
		App app = (App)Application.Current;
		VsxSubProject subPrj = app.MainProject.getActualSubProject();

		m_subProject = subPrj;
		// This call replaces whatever ActualWorkElt held before. If no shaft element exists it
		// sets null, the is-check fails and m_eltSchacht stays null.
		m_subProject.setActWorkEltSchacht();
		PrjBaseElt analyseElt = subPrj.ActualWorkElt;
		if (analyseElt is VsxSchachtElt)
		{
			m_eltSchacht = (VsxSchachtElt)analyseElt;
		}
	}
	
	~VsxSchachtInputDlg()
	{
	}

	// Bauwerksdaten in den Dialog schreiben
	public	void setDialogData(VsxSchachtBemessungPg dlg)
	{
		App app = (App)Application.Current;

		// Hinweistext in die RichTextBox im Ausgabebereich übertragen
		dlg.rtbHinweise.DataContext = m_rtbHinweise;

		double dblAngFlaeche = app.MainProject.getActualSubProject().AngeschlFlaechenMgr.
							calcUndurchlFlaecheAuGes();
		dlg.tbAngFlaeche.Text = dblAngFlaeche.ToString();

		VsxRegenDatenKostra regenDatenKostra = app.MainProject.getActualSubProject().RegenDatenKostra;

		dlg.tbNiederschlagStation.Text = regenDatenKostra.Station.ToString();
		dlg.tbZuschlagFaktor.Text = m_eltSchacht.getZuschlagsfaktor();

		// Both buttons are cleared first, so a Typ other than 1 or 2 leaves neither of them
		// checked.
		dlg.btnTypA.IsChecked = false;
		dlg.btnTypB.IsChecked = false;
		if (m_eltSchacht.Typ == 1)
		{
			dlg.btnTypA.IsChecked = true;
		}
		else if (m_eltSchacht.Typ == 2)
		{
			dlg.btnTypB.IsChecked = true;
		}
		dlg.tbSchachtRingdurchmesser.Text = m_eltSchacht.Durchmesser;
		dlg.tbWandstaerke.Text = m_eltSchacht.WStaerke;
		// kf-Wert einstellen
		dlg.cbxKFWerte.IsEditable = true;
		// The current kf value goes to the list builder and is also selected. The box is editable
		// so that a value outside the list can be typed.
		dlg.cbxKFWerte.ItemsSource = prepareListKfWerte(m_eltSchacht.getDurchlaessigkeitKF());
		dlg.cbxKFWerte.SelectedItem = m_eltSchacht.getDurchlaessigkeitKF();
		// Regenhaeufigkeit einstellen
		dlg.cbxRegenFeq.ItemsSource = regenDatenKostra.getListHaeufigkeiten();
		int iSelIdx = regenDatenKostra.getIndexOfHaeufigkeit(m_eltSchacht.getHaeufRegStat());
		// getIndexOfHaeufigkeit returns -1 when the stored frequency is not in the rain statistic;
		// the selection is then left unchanged.
		if (iSelIdx > -1)
		{
			dlg.cbxRegenFeq.SelectedIndex = iSelIdx;
		}
		// im RTB Ausgabestring keine Einagbe mehr zulassen.
		dlg.rtbHinweise.IsReadOnly = true;
		VsxSystem.clearTextRTB(dlg.rtbHinweise);
	}

	// hier wird das Modell mit Eingaben belegt
	public	void getDialogData(VsxSchachtBemessungPg dlg, bool bMsgDemo)
	{
		// nur im Demofall möglich
		if (VsxSystem.MsgRestrictDemoVersion(bMsgDemo) == true)
		{
			// falls man im Demomodus ist, werden die alten Werte eingestellt. Dann kann keine Änderung
			// vorgenommen werden und damit auch keine weitere Berechnung angestossen werden.
			setDialogData(dlg);
			return;
		}

		m_eltSchacht.setZuschlagsfaktor(dlg.tbZuschlagFaktor.Text);
		// If neither button is checked, Typ keeps its previous value.
		if (dlg.btnTypA.IsChecked == true)
		{
			m_eltSchacht.Typ = 1;
		}
		else if (dlg.btnTypB.IsChecked == true)
		{
			m_eltSchacht.Typ = 2;
		}
		
		// Values are stored as raw text and converted only when calculations read them, as
		// calDurchlaessigkeitFilterschicht does through ExStrtoDbl.
		m_eltSchacht.Durchmesser = dlg.tbSchachtRingdurchmesser.Text;
		m_eltSchacht.WStaerke = dlg.tbWandstaerke.Text;

		// kf-Wert aus Combobox übernehmen.
		m_eltSchacht.DurchlaessigkeitKF = dlg.cbxKFWerte.Text;

		// Regenhäufigkeit aus Combobox übernehmen.
		m_eltSchacht.HaeufRegStat = dlg.cbxRegenFeq.Text;
	}

	public	void updateDialogResults(VsxSchachtBemessungPg dlg)
	{
		// Labels and hint text are cleared first, so a type 1 shaft, which produces no filter
		// text, ends with an empty hint box.
		resetDlgResults(dlg);

		dlg.lbResultErfSchachtHoehe.Content	= VsxSystem.FormatDblComma2(m_eltSchacht.MaxWasserSt.ToString());
		dlg.lbResultSpeicherVolumen.Content	= VsxSystem.FormatDblComma1(m_eltSchacht.Vol.ToString());
		string strOutFilt = calDurchlaessigkeitFilterschicht();
		if (strOutFilt.Length > 0)
		{
			VsxSystem.setTextRTB(dlg.rtbHinweise, strOutFilt);
		}
	}

	public List<VsxElementGridRes> copyListSchachtRes()
	{
		// Delegates to the shaft calc form and passes the element along.
		return EltSchacht.getSchachtCalcForm().copyListSchachtResForGrid(EltSchacht);
	}

	public void resetDlgResults(VsxSchachtBemessungPg dlg)
	{
		dlg.lbResultSpeicherVolumen.Content = "--";
		dlg.lbResultErfSchachtHoehe.Content = "--";
		// The field is static, so clearing it here empties the hint text for every dialog
		// instance.
		m_rtbHinweise = "";
		VsxSystem.clearTextRTB(dlg.rtbHinweise);
	}

	public string calDurchlaessigkeitFilterschicht()
	{
		double dblKF_S1 = VsxSystem.ExStrtoDbl(EltSchacht.DurchlaessigkeitKF.ToString());
		double dblKF_F  = 0.0;
		double dblDs = VsxSystem.ExStrtoDbl(EltSchacht.Durchmesser);
		// Df adds the wall value on both sides: Ds 1500 and wall 100 give Df 1700, which become
		// 1.5 and 1.7 after the division by 1000.
		double dblDf = dblDs + (2.0 * VsxSystem.ExStrtoDbl(EltSchacht.WStaerke));
		// umwandeln in m
		dblDs /= 1000.0;
		dblDf /= 1000.0;
		/// kf_F = ((Df * Df + 2 * h * Df) / (Ds * Ds)) * kf_s1 
		/// Df = Ds + 2 * Ws
		/// h = Hoehe Schacht
		if (Math.Abs(dblDs) > 1e-10)
		{
			// Example: Ds 1.5, Df 1.7, MaxWasserSt 2.0 and kf 5.0e-5 give (2.89 + 6.8) / 2.25 *
			// 5.0e-5, about 2.15e-4, which is below the 0.001 warning limit. A zero diameter skips
			// this line and leaves 0.0.
			dblKF_F = ((dblDf * dblDf + 2.0 * EltSchacht.MaxWasserSt * dblDf) / (dblDs * dblDs)) * dblKF_S1;
		}
		string strOut = "";
		// Only type 2 yields text. Any other type returns an empty string, which
		// updateDialogResults does not write.
		if (EltSchacht.Typ == 2)
		{
			strOut   = "Nachweis erfüllt: erf. k_f,Filterschicht >= " + VsxSystem.FormatDblComma1Exp(dblKF_F.ToString()) + " m/s";
			if (dblKF_F > 0.001)
			{
				strOut += "\nAchtung: erf. k_f der Filterschicht > 1.e-3 ";
				strOut += "\nSchachtdurchmesser erhöhen!";
			}
		}
		return strOut;
	}
	#endregion // public methods

	// ------------------------------------------------------------------
	#region "private attributes"
	private static string m_rtbHinweise = "";		// statisch wegen Home/End bei Menü
	#endregion // "private attributes"
}
