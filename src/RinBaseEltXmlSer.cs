/// <summary>
/// Flat serialization record for the shared gutter inputs, with one public field per element
/// property. The parameterless constructor sets Rinnentyp to 1, the Bordrinne code, with empty
/// strings and mode 0, which is QBEM_VORGEB. Building from an element copies RTyp, the seven input
/// strings and QBemMode. getDataFromXmlSer serves derived records: it runs the base hook, calls
/// setEmpty on the element so its results are zeroed, then writes every field back.
/// getObjFromXmlSer returns null here, so only derived records recreate elements.
/// </summary>
public class RinBaseEltXmlSer : PrjBaseEltXmlSer
{
    public int Rinnentyp;
	public string AngeschlFlaecheAred;
	public string AbflussbeiwertPsiS;
	public string Regenspende;
	public string Regenhaeufigkeit;
    public string DauerBemRegen;
	public string Rauheit;
	public string BemessungsabflussQ;
    public int ModeBemessungsabflussQ;




/*--------------------------------------------------------------------*/
/* CONSTRUKTION                                                       */
/*--------------------------------------------------------------------*/
public RinBaseEltXmlSer()
    {
        Rinnentyp = 1;
        AngeschlFlaecheAred = "";
        AbflussbeiwertPsiS = "";
        Regenspende = "";
        Regenhaeufigkeit = "";
        DauerBemRegen = "";
        Rauheit = "";
        BemessungsabflussQ = "";
        ModeBemessungsabflussQ = 0;
}
public RinBaseEltXmlSer(RinBaseElt elt) : base(elt)
{
        Rinnentyp = elt.RTyp;
        AngeschlFlaecheAred = elt.Ared;
        AbflussbeiwertPsiS = elt.PsiS;
        Regenspende = elt.RSpende;
        Regenhaeufigkeit = elt.RHaeuf;
        DauerBemRegen = elt.TBemRegen;
        Rauheit = elt.Rau;
        BemessungsabflussQ = elt.QBem;
        ModeBemessungsabflussQ = elt.QBemMode;
}

// wird von konkreten Serialisierungklassen durch Abgeleitete ersetzt, muss nach getData ( Basisklassen Daten noch gesetzt werden
public override PrjBaseElt getObjFromXmlSer() { return (null); }

protected void getDataFromXmlSer(RinBaseElt elt)
{
	base.getDataFromXmlSer(elt);
    elt.setEmpty();

    elt.RTyp = Rinnentyp;
    elt.Ared = AngeschlFlaecheAred;
    elt.PsiS = AbflussbeiwertPsiS;
    elt.RSpende = Regenspende;
    elt.RHaeuf = Regenhaeufigkeit;
    elt.TBemRegen = DauerBemRegen;
    elt.Rau = Rauheit;
    elt.QBem = BemessungsabflussQ;
    elt.QBemMode = ModeBemessungsabflussQ;
}
};
