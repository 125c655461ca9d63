/*
 * Holds the input and result values of one shaft element and converts it to and from an XML model.
 * VsxSchachtElt keeps diameter and wall value as strings and the type as a short, next to the
 * computed volume and water level. The constructor creates the calc and draw forms, then
 * initDefault fills the defaults. createObjToSerialize hands the element to VsxSchachtEltXmlSer,
 * whose public fields XmlSerializer writes. getObjFromXmlSer builds a fresh element, lets the base
 * restore the shared fields, then overwrites the three shaft values.
 */
using System;
using System.Windows;

public class VsxSchachtElt : VsxBaseElt
{
	// ------------------------------------------------------------------
	#region "private attributes"
	private string		m_strDurchmesser;
	private string		m_strWStaerke;
	private short		m_sTyp;
	private double		m_dblVol;
	private double		m_dblMaxWasserSt;
	private int			m_iVsMax;
	private int			m_iZiMax;
	#endregion // private attributes


	// ------------------------------------------------------------------
	#region "public get/set methods for the attributes"
	public 	string 		Durchmesser
	{
		get { return m_strDurchmesser; }
		set { m_strDurchmesser = value; }
	}
	public 	string 		WStaerke
	{
		get { return m_strWStaerke; }
		set { m_strWStaerke = value; }
	}
	public 	short 		Typ
	{
		get { return m_sTyp; }
		set { m_sTyp = value; }
	}
	public 	double 		Vol
	{
		get { return m_dblVol; }
		set { m_dblVol = value; }
	}
	public	double		MaxWasserSt
	{
		get { return m_dblMaxWasserSt; }
		set { m_dblMaxWasserSt = value; }
	}
	public int			IdxVsMax
	{
		get { return m_iVsMax; }
		set { m_iVsMax = value; }
	}
	public int			IdxZiMax
	{
		get { return m_iZiMax; }
		set { m_iZiMax = value; }
	}
	#endregion // "public get/set methods for the attributes"


	// ------------------------------------------------------------------
	#region "public methods"
	public VsxSchachtElt()
	: base()
	{
		// create default menus
		m_PrjBaseEltCalc = new VsxSchachtCalcForm();
		m_PrjBaseEltDraw = new VsxSchachtDrawForm();
		initDefault();
	}

	~VsxSchachtElt()
	{
	}

	/// <summary>
	/// Beyond the base copy, only the diameter, type and wall value are taken from elt; Vol,
	/// MaxWasserSt and the two index fields keep their field defaults.
	/// </summary>
	public VsxSchachtElt(VsxSchachtElt elt)
	: base(elt)
	{
		this.Durchmesser		= elt.Durchmesser;
		this.Typ				= elt.Typ;
		this.WStaerke			= elt.WStaerke;
	}

	public bool IsEqual(VsxSchachtElt elt)
	{
		// The nested checks stop at the first difference. Equals is called on this instance's
		// strings, so Durchmesser and WStaerke must not be null here; initDefault and setEmpty
		// always set them to strings.
		if (base.IsEqual(elt) == true)
		{
			if (Durchmesser.Equals(elt.Durchmesser) == true)
			{
				if (Typ.Equals(elt.Typ) == true)
				{
					if (WStaerke.Equals(elt.WStaerke) == true)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	public override string getVsxType()
	{
		return "Schachtversickerung";
	}

	public VsxSchachtCalcForm getSchachtCalcForm()
	{
		// Casts the calc form that the constructor created; it throws InvalidCastException if
		// m_PrjBaseEltCalc holds another type.
		return (VsxSchachtCalcForm)m_PrjBaseEltCalc;
	}

	public void initDefault()
	{
		// The base defaults run first, so the assignments below to inherited fields such as
		// m_strHaeufRegStat replace whatever the base set.
		base.initDefault();
		if (VsxSystem.setPresetValues() == true)
		{
			m_strDurchmesser		= "1500";
			m_strWStaerke			= "100";
			m_strDurchlaessigkeitKF = "5.0e-5";
		}
		else
		{
			m_strDurchmesser		= "";
			m_strWStaerke			= "";
			m_strDurchlaessigkeitKF = "";
		}
		// Type 1 is the default; the input dialog maps 1 and 2 to its two type buttons.
		m_sTyp					= 1;
		m_intNiederschlag		= 1;
		m_strHaeufRegStat		= "0.2";
		m_dblVol				= 0.0;
		m_dblMaxWasserSt		= 0.0;
	}

	public void setEmpty()
	{
		// Resets the same shaft fields as initDefault to empty text and fixed defaults, without
		// calling the base and without the preset branch.
		m_strDurchmesser		= "";
		m_strWStaerke			= "";
		m_sTyp					= 1;
		m_intNiederschlag		= 1;
		m_strHaeufRegStat		= "0.2";
		m_dblVol				= 0.0;
		m_dblMaxWasserSt		= 0.0;
	}
	
	// Serialisierung
	public override PrjBaseEltXmlSer createObjToSerialize()
	{
		VsxSchachtEltXmlSer Elt = new VsxSchachtEltXmlSer(this);
		return Elt;
	}
	#endregion // public methods
}


// serializieren mit diesem Modell
public class VsxSchachtEltXmlSer : VsxBaseEltXmlSer
{
	/// <summary>
	/// XmlSerializer uses these field names as XML element names, so renaming WandStaerke or
	/// SchachtTyp changes the file format and existing files would no longer fill them.
	/// </summary>
	public string	    Durchmesser;
	public string	    WandStaerke;
	public short		SchachtTyp;
	// ------------------------------------------------------------------
	#region "public methods"
	public VsxSchachtEltXmlSer()
	: base()
	{
		// These are the values used when an element is absent from the file, because XmlSerializer
		// creates the object through this parameterless constructor before it reads.
		Durchmesser = "";
		WandStaerke = "";
		SchachtTyp = 1;
	}
	
	public VsxSchachtEltXmlSer(VsxSchachtElt elt)
	: base(elt)
	{
		Durchmesser = elt.Durchmesser;
		SchachtTyp = elt.Typ;
		WandStaerke = elt.WStaerke;
	}

	// Deserialisierung
	public override PrjBaseElt getObjFromXmlSer()
	{
		// The new element already holds the initDefault values. getDataFromXmlSer then restores
		// the base fields and the lines below set the shaft values. Vol and MaxWasserSt are not
		// part of this model, so they stay at 0.0.
		VsxSchachtElt Elt = new VsxSchachtElt();
		getDataFromXmlSer(Elt);
		Elt.Durchmesser = Durchmesser;
		Elt.WStaerke = WandStaerke;
		Elt.Typ = SchachtTyp;
		return Elt;
	}
	#endregion // public methods
}
