// Datenklasse zur Serialisierung von Elementklassen der Versickerungsanlage

public class VsxBaseEltXmlSer : PrjBaseEltXmlSer
{
    // relevante Elementparameter
    public string HaeufRegStat;
    public string DateinameRegenreihe;
    public string DurchlaessigkeitKF;
    public string Zuschlagsfaktor;

    // Konstruktoren
    public VsxBaseEltXmlSer()
        : base()
    {
        this.HaeufRegStat = "";
        this.DateinameRegenreihe = "";
        this.DurchlaessigkeitKF = "";
        this.Zuschlagsfaktor = "";
    }
    /// <summary>
    /// Snapshots the four string inputs after the base serializer has taken its own data from elt.
    /// </summary>
    public VsxBaseEltXmlSer(VsxBaseElt elt)
        : base(elt)
    {
        this.HaeufRegStat = elt.getHaeufRegStat();
        this.DateinameRegenreihe = elt.getDateinameRegenreihe();
        this.DurchlaessigkeitKF = elt.getDurchlaessigkeitKF();
        this.Zuschlagsfaktor = elt.getZuschlagsfaktor();
    }


    // Methodenimplementierung der Basisklasse PrjBaseEltXmlSer
    public override PrjBaseElt getObjFromXmlSer()
    {
        // The base serializer builds no element and returns null.
        return null;
    }


    // geerbte Methode für Behand. in abgeleit. Klassen
    protected void getDataFromXmlSer(VsxBaseElt elt)
    {
        // Order matters: base data first, then setEmpty, then the four strings. setEmpty resets
        // rainfall mode to 1 and the unit to m², and neither value is stored in this class, so a
        // loaded element always ends up with those values.
        base.getDataFromXmlSer(elt);

        elt.setEmpty();

        elt.HaeufRegStat = this.HaeufRegStat;
        elt.DateinameRegenreihe = this.DateinameRegenreihe;
        elt.DurchlaessigkeitKF = this.DurchlaessigkeitKF;
        elt.Zuschlagsfaktor = this.Zuschlagsfaktor;
    }

}//	end VsxBaseEltXmlSer
