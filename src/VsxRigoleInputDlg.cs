/*
 * Moves Rigole data between a VsxRigoleElt and the VsxRigoleBemessungPg page. The constructor
 * takes the application's actual sub-project, makes its Rigole element the work element and keeps
 * it. setDialogData fills the page controls from the element and the rain data, and getDialogData
 * writes the controls back into the element as text. updateDialogResults shows the calculated
 * length, storage values, emptying time and the outflow check. The notes box is cleared by
 * setDialogData and resetDlgResults and filled only by updateDialogResults.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using VersickerungsExpert;

/***********************************************************************
*VsxRigoleInputDlg.cs
*
* Public class
* Eingabe Dialog-Eingaben Rigole.
************************************************************************
*/

public class VsxRigoleInputDlg : VsxBaseInputDlg
{
	/// <summary>
	/// Static, so all dialog instances share the one string bound as the notes box's DataContext.
	/// </summary>
	private static string m_rtbHinweise = "";

	// Eigenschaft
	private VsxSubProject m_subProject;
	public VsxSubProject SubProject
	{
		get{ return m_subProject; }
	}
	
	private VsxRigoleElt m_eltRigole;
	public VsxRigoleElt EltRigole
	{
		get{ return m_eltRigole; }
	}

	/// <summary>
	/// Pipe counts are strings so SelectedItem can match AnzRohre.ToString(); a count outside 1 to
	/// 10 matches no item.
	/// </summary>
	private static List<string> m_ListAnzRohre = new List<string>(new string[]
	{
		"1", "2", "3", "4", "5", "6", "7", "8", "9", "10"
	});

	// Konstruktoren
	#region Konstructors	
	//*************************************************************************
	// Konstructor
	//*************************************************************************
	public VsxRigoleInputDlg()
	{
		VsxSubProject subProject = ((VersickerungsExpert.App)Application.Current).MainProject.getActualSubProject();
		m_subProject = subProject;
		m_subProject.setActWorkEltRigole( );
		PrjBaseElt baseElt = subProject.ActualWorkElt;
		// If the work element is not a VsxRigoleElt, m_eltRigole stays null and the methods below
		// that use it throw NullReferenceException.
		if( baseElt is VsxRigoleElt)
			m_eltRigole  = ( VsxRigoleElt)( baseElt );
	}

	// Destruktoren
	~VsxRigoleInputDlg()
	{
	}

	#endregion

	// Methoden
	#region Methods
	//***************************************************************
	//	public Methoden
	//***************************************************************
	//*************************************************************************
	// Methode: setDialogData()
	//*************************************************************************
	public void setDialogData( VersickerungsExpert.VsxRigoleBemessungPg dlg )
	{
		App app = (App)Application.Current;

		// RTBox fuer Hinweise - Datencontext ist ein static-String
		dlg.rtbHinweise.DataContext = m_rtbHinweise;
			
		double angFlaeche = app.MainProject.getActualSubProject().AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes();
		// ToString on a double never returns null, so the box always gets the area's string form.
		dlg.tbAngFlaeche.Text = angFlaeche.ToString()!=null ? angFlaeche.ToString():"";

		VsxRegenDatenKostra rdk = app.MainProject.getActualSubProject().RegenDatenKostra;
		dlg.tbNiederschlagStation.Text = rdk.Station.ToString();
		dlg.tbZuschlagFaktor.Text = m_eltRigole.getZuschlagsfaktor();

		dlg.tbRigolenbreite.Text = m_eltRigole.Breite;
		dlg.tbRigolenhoehe.Text = m_eltRigole.Hoehe;
		dlg.tbSpeicherkoeffizient.Text = m_eltRigole.PorKies;
		dlg.tbDrosselabfluss.Text = m_eltRigole.Drosselabfluss;

		dlg.chkMitRohr.IsChecked = m_eltRigole.MitRohr;

		dlg.cbxAnzahlRohre.ItemsSource = m_ListAnzRohre;
		dlg.cbxAnzahlRohre.SelectedItem = m_eltRigole.AnzRohre.ToString();

		dlg.tbDurchmesser.Text = m_eltRigole.Durchmesser;
		dlg.tbWandstaerke.Text = m_eltRigole.RohrWStaerke;
		dlg.tbWasseraustrittflaeche.Text = m_eltRigole.WasserAustrFlaeche;

		dlg.cbxKFWerteRigole.IsEditable = true;
		// The k_f list is prepared from the element's current value, and the box is editable so
		// other values can be typed.
		dlg.cbxKFWerteRigole.ItemsSource = prepareListKfWerte( m_eltRigole.getDurchlaessigkeitKF( ) );
		dlg.cbxKFWerteRigole.SelectedItem = m_eltRigole.getDurchlaessigkeitKF();

		// Regenhaeufigkeit
		dlg.cbxRegenFreqRigole.ItemsSource = rdk.getListHaeufigkeiten( );
		// -1 means the element's frequency is not in the station's list, and the selection is then
		// left unchanged.
		int idxFreq = rdk.getIndexOfHaeufigkeit( m_eltRigole.getHaeufRegStat() );
		if( idxFreq > -1 )
			dlg.cbxRegenFreqRigole.SelectedIndex = idxFreq;

		dlg.rtbHinweise.IsReadOnly = true;
		VsxSystem.clearTextRTB( dlg.rtbHinweise );
	}

	//*************************************************************************
	// Methode: getDialogData()
	//*************************************************************************
	public void getDialogData( VersickerungsExpert.VsxRigoleBemessungPg dlg, bool bMsgDemo )
	{
		// erst mal erlaubtes Maxima für Adaption zurückgeben falls Demoversion
		if( VsxSystem.MsgRestrictDemoVersion( bMsgDemo ) == true )
		{
			// Under the demo restriction the controls are refilled from the element and nothing is
			// written back.
			setDialogData( dlg );
			return;
		}
	
		m_eltRigole.setZuschlagsfaktor( dlg.tbZuschlagFaktor.Text );
		m_eltRigole.Breite = dlg.tbRigolenbreite.Text;
		m_eltRigole.Hoehe = dlg.tbRigolenhoehe.Text;
		m_eltRigole.PorKies = dlg.tbSpeicherkoeffizient.Text;
		m_eltRigole.Drosselabfluss = dlg.tbDrosselabfluss.Text;

		// IsChecked.Value throws InvalidOperationException if the check box is in its
		// indeterminate (null) state.
		m_eltRigole.MitRohr = dlg.chkMitRohr.IsChecked.Value;

		// The pipe count is read only when there is a pipe: empty text means 1, and int.Parse
		// throws on text that is not an integer. Without a pipe, AnzRohre keeps its previous value
		// while diameter, wall thickness and exit area are still written.
		if( m_eltRigole.MitRohr )
		{
			if( dlg.cbxAnzahlRohre.Text.Length > 0 )
				m_eltRigole.AnzRohre = int.Parse( dlg.cbxAnzahlRohre.Text );
			else
				m_eltRigole.AnzRohre = 1;
		}

		m_eltRigole.Durchmesser = dlg.tbDurchmesser.Text;
		m_eltRigole.RohrWStaerke = dlg.tbWandstaerke.Text;
		m_eltRigole.WasserAustrFlaeche = dlg.tbWasseraustrittflaeche.Text;

		m_eltRigole.DurchlaessigkeitKF = dlg.cbxKFWerteRigole.Text;

		// Combo texts are stored as typed or selected, without parsing; the calculation reads them
		// from the element.
		m_eltRigole.HaeufRegStat = dlg.cbxRegenFreqRigole.Text;

	}

	//*******************************************************************
	// Methode: updateDialogResults()
	//*******************************************************************
	public void updateDialogResults( VersickerungsExpert.VsxRigoleBemessungPg dlg )
	{
		// The results first become "--" and the notes are cleared, so no value from an earlier run
		// stays visible.
		resetDlgResults( dlg );

		dlg.lbResultErfRigolenLaenge.Content = VsxSystem.FormatDblComma1( m_eltRigole.Laenge.ToString() );
		dlg.lbResultGesamtSpeicherKoeff.Content = VsxSystem.FormatDblComma2( m_eltRigole.SpeicherKoeff.ToString() );
		dlg.lbResultRigolenspeichervolumen.Content = VsxSystem.FormatDblComma1( m_eltRigole.SpeicherVol.ToString() );

		double entleerungszeit = VsxRigoleCalcForm.calEntleerungszeit( m_eltRigole );

		dlg.lbResultEntleerungsDauer.Content = VsxSystem.FormatDblComma1( entleerungszeit.ToString() );

		double angeschlFlaeche = m_subProject.AngeschlFlaechenMgr.calcUndurchlFlaecheAuGes( );

		// Same outflow check as the printed sheet: pipes · exit area / 100 · length, e.g. 2 · 220
		// / 100 · 10 = 44.0 l/s against an inflow of 200 · 500 / 10000 = 10.0 l/s.
		double dblAbfluss = m_eltRigole.AnzRohre * VsxSystem.ExStrtoDbl( m_eltRigole.WasserAustrFlaeche )
						   / 100.0 * m_eltRigole.Laenge;

		double dblQAustrit = 200.0 * angeschlFlaeche / 10000.0;

		string stQAustritt = VsxSystem.FormatDblComma1repDecPnt(dblAbfluss.ToString());
		string stQzu = VsxSystem.FormatDblComma1repDecPnt(dblQAustrit.ToString());

		// The note text is set only when a pipe is present; resetDlgResults clears the results
		// and the note beforehand.
		string str = "Q_Austritt = " + stQAustritt + " l/s > Q_zu = " + stQzu + " l/s";
		if( m_eltRigole.MitRohr)
		{
			VsxSystem.setTextRTB( dlg.rtbHinweise, str );
			if( dblAbfluss <= dblQAustrit)
				VsxSystem.appendTextRTB( dlg.rtbHinweise, "\nAchtung: Nachweis nicht erbracht!" );
		}
	}

	public List<VsxElementGridRes> copyListRigoleRes( )
	{
		VsxRigoleCalcForm rigoleCalcForm = EltRigole.getRigoleCalcForm( );
		// The grid rows come from the element's calculation form, which is handed the element
		// itself.
		return ( rigoleCalcForm.copyListRigoleResForGrid( EltRigole ) );
	}

	public void resetDlgResults(VersickerungsExpert.VsxRigoleBemessungPg dlg)
	{
		dlg.lbResultErfRigolenLaenge.Content = "--";
		dlg.lbResultGesamtSpeicherKoeff.Content = "--";
		dlg.lbResultRigolenspeichervolumen.Content = "--";
		dlg.lbResultEntleerungsDauer.Content = "--";

		// The shared static string and the note box are both cleared.
		m_rtbHinweise = "";
		VsxSystem.clearTextRTB( dlg.rtbHinweise );
	}

	#endregion
}
