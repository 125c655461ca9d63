/// <summary>
/// Serialized form of a RinBSRinne that carries the slope and width strings under their own field
/// names. Building from an element copies LGefaelle, QGefaelle and Breite after the base gutter
/// fields. getObjFromXmlSer reverses this by creating a default RinBSRinne, loading the base fields
/// into it and then the three strings.
/// </summary>
public class RinBSRinneXmlSer : RinBaseEltXmlSer
{
    public string LaengsGefaelle;
    public string QuerGefaelle;
    public string RinnenBreite;



    /*--------------------------------------------------------------------*/
    /* CONSTRUKTION                                                       */
    /*--------------------------------------------------------------------*/
    public RinBSRinneXmlSer()
    {
        LaengsGefaelle = "";
        QuerGefaelle = "";
        RinnenBreite = "";
    }
    public RinBSRinneXmlSer(RinBSRinne elt) : base(elt)
    {

        LaengsGefaelle = elt.LGefaelle;
        QuerGefaelle = elt.QGefaelle;
        RinnenBreite = elt.Breite;

    }

    public override PrjBaseElt getObjFromXmlSer()
    {
        RinBSRinne elt = new RinBSRinne();
        getDataFromXmlSer(elt); // Daten der Basisklassen

        elt.LGefaelle = LaengsGefaelle;
        elt.QGefaelle = QuerGefaelle;
        elt.Breite = RinnenBreite;

        return (elt);
    }

}
