/*
 * Carries a VsxMuRiElt's input strings, two flags and Typ as public fields under their own names,
 * for storing and reloading an element. The element constructor copies values out of an element,
 * and getObjFromXmlSer builds a fresh element and copies them back. Both mappings must stay in
 * step with each other and with VsxMuRiElt's copy constructor.
 */
using System;
using System.Windows;


public class VsxMuRiEltXmlSer : VsxBaseEltXmlSer
{
	public String Versickerungsflaeche;
	public String LaengeAnlage;
    public String TiefeMulde;
    public String VolumenMulde;
    public String AredMulde;
    public String BreiteRigole;
    public String HoeheRigole;
    public String DrosselabflussRigole;
    public String DurchmesserRigole;
    public String Kf_Mulde;
    public String Kf_Rigole;
    public String SpeicherKoeff_Fuellmat;
    public String Rohrwandst_Rigole;
    public String Regenhaeufigkeit_Mulde;
    public String Regenhaeufigkeit_Rigole;

    public bool Mulde_Vorgeben;
    public bool Rigole_MitRohr;

    public short Typ_Anlage;

	/// <summary>
	/// The defaults match VsxMuRiElt.initDefault for the two frequencies, both flags and Typ; all
	/// other inputs start empty.
	/// </summary>
	public VsxMuRiEltXmlSer()
	{
        LaengeAnlage = "";
        TiefeMulde = "";
        VolumenMulde = "";
        AredMulde = "";
        BreiteRigole = "";
        HoeheRigole = "";
        DrosselabflussRigole = "";
        DurchmesserRigole = "";
        Kf_Mulde = "";
        Kf_Rigole = "";
        SpeicherKoeff_Fuellmat = "";
        Rohrwandst_Rigole = "";
        Regenhaeufigkeit_Mulde = "0.2";
        Regenhaeufigkeit_Rigole = "0.2";

        Mulde_Vorgeben = false;
        Rigole_MitRohr = true;

        Typ_Anlage = VsxMuRiElt.TYP_MURI_A_ZG_Laenge;
	}

	/// <summary>
	/// The field names differ from the element's. For example, SpeicherKoeff_Fuellmat holds
	/// PKiesRig and Rohrwandst_Rigole holds RWStaerkeRig.
	/// </summary>
	public VsxMuRiEltXmlSer(VsxMuRiElt elt)
        : base(elt)
	{
        LaengeAnlage = elt.Laenge;
        TiefeMulde = elt.TiefeMul;
        VolumenMulde = elt.VolMul;
        AredMulde = elt.AredMul;
        BreiteRigole = elt.BreitRig;
        HoeheRigole = elt.HoeheRig;
        DrosselabflussRigole = elt.DrosselRig;
        DurchmesserRigole = elt.DurchmRig;
        Kf_Mulde = elt.KfMul;
        Kf_Rigole = elt.KfRig;
        SpeicherKoeff_Fuellmat = elt.PKiesRig;
        Rohrwandst_Rigole =  elt.RWStaerkeRig;
        Regenhaeufigkeit_Mulde = elt.RHaeufMulStat;
        Regenhaeufigkeit_Rigole = elt.RHaeufRigStat;

        Mulde_Vorgeben = elt.MulVorgeb;
        Rigole_MitRohr = elt.MitRohr;

        Typ_Anlage = elt.Typ;
    }

    /// <summary>
    /// The new element has already run initDefault in its constructor. getDataFromXmlSer fills the
    /// base data first, then every mapped input is overwritten. Computed results keep the values
    /// initDefault gave them.
    /// </summary>
    public override PrjBaseElt getObjFromXmlSer()
	{
        VsxMuRiElt elt = new VsxMuRiElt();
        getDataFromXmlSer(elt);

        elt.Laenge = LaengeAnlage;
        elt.TiefeMul = TiefeMulde;
        elt.VolMul = VolumenMulde;
        elt.AredMul = AredMulde;
        elt.BreitRig = BreiteRigole;
        elt.HoeheRig = HoeheRigole;
        elt.DrosselRig = DrosselabflussRigole;
        elt.DurchmRig = DurchmesserRigole;
        elt.KfMul = Kf_Mulde;
        elt.KfRig = Kf_Rigole;
        elt.PKiesRig = SpeicherKoeff_Fuellmat;
        elt.RWStaerkeRig =  Rohrwandst_Rigole;
        elt.RHaeufMulStat = Regenhaeufigkeit_Mulde;
        elt.RHaeufRigStat = Regenhaeufigkeit_Rigole;
 
        elt.MulVorgeb = Mulde_Vorgeben;
        elt.MitRohr = Rigole_MitRohr;
        elt.Typ = Typ_Anlage;

        return elt;
    }
}
