/*******************************************************************
* VsxRigoleEltXmlSer.cs
********************************************************************
*/

public class VsxRigoleEltXmlSer : VsxBaseEltXmlSer
{
	/// <summary>
	/// Public fields so XmlSerializer writes and reads them. They mirror the nine input properties
	/// of VsxRigoleElt; calculated results are not stored.
	/// </summary>
	public string Breite;
	public string Durchmesser;
	public string Hoehe;
	public string Drosselabfluss;
	public string PorKies;
	public string RohrWStaerke;
	public bool MitRohr;
	public string WasserAustrFlaeche;
	public int AnzRohre;

	#region Konstruktor/Destruktor
	//*****************************************************************
	// Konstruktoren/Destruktoren
	//*****************************************************************

	// gibt default Konstruktor für serialisierung her
	public VsxRigoleEltXmlSer( ) : base( )
	{
		// These defaults match setEmpty: empty strings, pipe on, one pipe.
		Breite = "";
		Durchmesser = "";
		Hoehe = "";
		Drosselabfluss = "";
		PorKies = "";
		RohrWStaerke = "";
		MitRohr = true;
		AnzRohre = 1;
		WasserAustrFlaeche = "";
	}

	public VsxRigoleEltXmlSer( VsxRigoleElt elt) : base( elt )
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

	public override PrjBaseElt getObjFromXmlSer( )
	{
		// The new element runs initDefault first. getDataFromXmlSer and the nine assignments then
		// overwrite those defaults, and the calculated results stay at zero.
		VsxRigoleElt eltRigole = new VsxRigoleElt( );

		getDataFromXmlSer( eltRigole );

		eltRigole.Breite = Breite;
		eltRigole.Durchmesser = Durchmesser;
		eltRigole.Hoehe = Hoehe;
		eltRigole.Drosselabfluss = Drosselabfluss;
		eltRigole.PorKies = PorKies;
		eltRigole.RohrWStaerke = RohrWStaerke;
		eltRigole.MitRohr = MitRohr;
		eltRigole.WasserAustrFlaeche = WasserAustrFlaeche;
		eltRigole.AnzRohre = AnzRohre;

		return eltRigole;
	}
}
