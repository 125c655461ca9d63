/*
 * Holds one Rigole infiltration element: geometry, pipe and soil inputs stored as entered text,
 * the pipe flag and count, and the calculated length, storage coefficient, storage volume and
 * index of the longest length. The parameterless constructor attaches a VsxRigoleCalcForm for
 * calculation and a VsxRigoleDrawForm for printing, then sets defaults. createObjToSerialize turns
 * the element into a VsxRigoleEltXmlSer for XML storage.
 */
using System;

using System.Xml.Serialization;

/*******************************************************************
*VsxRigoleElt.cs
*
* Beschreibung - Elementeart: Rigole
********************************************************************
*/

public class VsxRigoleElt : VsxBaseElt
{
	#region Konstruktor/Destruktor
	//*****************************************************************
	// Konstruktoren/Destruktoren
	//*****************************************************************

	public VsxRigoleElt()
	{
		m_PrjBaseEltCalc = new VsxRigoleCalcForm( );
		m_PrjBaseEltDraw = new VsxRigoleDrawForm( );
		initDefault( );
	}

	// Destruktoren
	~VsxRigoleElt()
	{
	}

	/// <summary>
	/// Copies the nine input fields on top of the base copy; Laenge, SpeicherKoeff, SpeicherVol and
	/// IdxLMax are not copied and start at 0.
	/// </summary>
	public VsxRigoleElt(VsxRigoleElt elt) : base(elt)
	{
		Breite = elt.Breite;
		Durchmesser = elt.Durchmesser;
		Hoehe = elt.Hoehe;
		Drosselabfluss = elt.Drosselabfluss;
		PorKies = elt.PorKies;
		RohrWStaerke = elt.RohrWStaerke;
		MitRohr = elt.MitRohr;
		WasserAustrFlaeche = elt.WasserAustrFlaeche;
		AnzRohre = elt.AnzRohre;
	}
	#endregion

	/// <summary>
	/// Compares the base data and the nine inputs, strings by Equals, so a null string field on
	/// this side throws NullReferenceException; calculated results play no part.
	/// </summary>
	public bool IsEqual(VsxRigoleElt elt)
	{
		return base.IsEqual( elt ) && Breite.Equals( elt.Breite ) && Durchmesser.Equals( elt.Durchmesser )
				&& Hoehe.Equals( elt.Hoehe ) && Drosselabfluss.Equals( elt.Drosselabfluss )
				&& PorKies.Equals( elt.PorKies ) && RohrWStaerke.Equals( elt.RohrWStaerke )
				&& MitRohr == elt.MitRohr && WasserAustrFlaeche.Equals( elt.WasserAustrFlaeche )
				&& AnzRohre == elt.AnzRohre;
	}

	public override string getVsxType( )
	{
		return "Rigolenversickerung";
	}

	/// <summary>
	/// The cast holds for elements built by the parameterless constructor, which stores a
	/// VsxRigoleCalcForm.
	/// </summary>
	public VsxRigoleCalcForm getRigoleCalcForm( )
	{
		return (VsxRigoleCalcForm)m_PrjBaseEltCalc;
	}

	/// <summary>
	/// With preset values enabled the inputs get sample defaults, otherwise empty strings; the pipe
	/// count is 1 either way. After both branches the pipe is switched on, the frequency is set to
	/// "0.2" and length and volume are zeroed. SpeicherKoeff and IdxLMax keep their values.
	/// </summary>
	public void initDefault( )
	{
		base.initDefault( );

		if( VsxSystem.setPresetValues( ) )
		{
			m_strBreite = "1.5";
			m_strDurchmesser = "300";
			m_strHoehe = "1.5";
			m_strDrosselabfluss = "1.0";
			m_strPorKies = "0.35";
			m_strRohrWStaerke = "10";
			m_strDurchlaessigkeitKF = "5.0e-5";
			m_iAnzRohre = 1;
			m_strWasserAustrFlaeche = "220";
		}
		else
		{
			m_strBreite = "";
			m_strDurchmesser = "";
			m_strHoehe = "";
			m_strDrosselabfluss = "";
			m_strPorKies = "";
			m_strRohrWStaerke = "";
			m_strDurchlaessigkeitKF = "";
			m_iAnzRohre = 1;
			m_strWasserAustrFlaeche = "";
		}

		m_bMitRohr = true;
		m_strHaeufRegStat = "0.2";
		m_intNiederschlag = 1;
		m_dblLaenge = 0.0;
		m_dblSpeicherVol = 0.0;
	}
	
	/// <summary>
	/// Same resets as the empty branch of initDefault, but without calling base.initDefault.
	/// </summary>
	public void setEmpty( )
	{
		m_strBreite = "";
		m_strDurchmesser = "";
		m_strHoehe = "";
		m_strDrosselabfluss = "";
		m_strPorKies = "";
		m_strRohrWStaerke = "";
		m_strDurchlaessigkeitKF = "";
		m_iAnzRohre = 1;
		m_strWasserAustrFlaeche  = "";

		m_bMitRohr = true;
		m_strHaeufRegStat = "0.2";
		m_intNiederschlag = 1;
		m_dblLaenge = 0.0;
		m_dblSpeicherVol = 0.0;
	}

	public string Breite
	{
		get
		{
			return m_strBreite;
		}
		set
		{
			m_strBreite = value;
		}
	}

	public string Durchmesser
	{
		get
		{
			return m_strDurchmesser;
		}
		set
		{
			m_strDurchmesser = value;
		}
	}

	public string Hoehe
	{
		get
		{
			return m_strHoehe;
		}
		set
		{
			m_strHoehe = value;
		}
	}

	public string Drosselabfluss
	{
		get
		{
			return m_strDrosselabfluss;
		}
		set
		{
			m_strDrosselabfluss = value;
		}
	}

	public string PorKies
	{
		get
		{
			return m_strPorKies;
		}
		set
		{
			m_strPorKies = value;
		}
	}

	public string RohrWStaerke
	{
		get
		{
			return m_strRohrWStaerke;
		}
		set
		{
			m_strRohrWStaerke = value;
		}
	}

	public bool MitRohr
	{
		get
		{
			return m_bMitRohr;
		}
		set
		{
			m_bMitRohr = value;
		}
	}

	public string WasserAustrFlaeche
	{
		get
		{
			return m_strWasserAustrFlaeche;
		}
		set
		{
			m_strWasserAustrFlaeche = value;
		}
	}

	public int AnzRohre
	{
		get
		{
			return m_iAnzRohre;
		}
		set
		{
			m_iAnzRohre = value;
		}
	}

	/// <summary>
	/// Laenge, SpeicherKoeff, SpeicherVol and IdxLMax hold calculation results, and the XML form
	/// does not carry them.
	/// </summary>
	public double Laenge
	{
		get
		{
			return m_dblLaenge;
		}
		set
		{
			m_dblLaenge = value;
		}
	}

	public double SpeicherKoeff
	{
		get
		{
			return m_dblSpeicherKoeff;
		}
		set
		{
			m_dblSpeicherKoeff = value;
		}
	}

	public double SpeicherVol
	{
		get
		{
			return m_dblSpeicherVol;
		}
		set
		{
			m_dblSpeicherVol = value;
		}
	}

	public int IdxLMax
	{
		get
		{
			return m_iLMax;
		}
		set
		{
			m_iLMax = value;
		}
	}

	#region Variablen
	//=======================================================
	// Member variablen
	//=======================================================
	private string m_strBreite;
	private string m_strDurchmesser;
	private string m_strHoehe;
	private string m_strDrosselabfluss;
	private string m_strPorKies;				// Porenvolumenanteil im Kies
	private string m_strRohrWStaerke;
	private bool m_bMitRohr;
	private string m_strWasserAustrFlaeche;
	private int m_iAnzRohre;
	private double m_dblLaenge;
	private double m_dblSpeicherKoeff;
	private double m_dblSpeicherVol;

	private int m_iLMax;						// Index der maximalen Rigolenlaenge
	#endregion Variablen

	public override PrjBaseEltXmlSer createObjToSerialize( )
	{
		return( new VsxRigoleEltXmlSer( this ) );
	}
}
