/// <summary>
/// Base of the serialisation classes. VsxTyp records the name from the element's getVsxType.
/// </summary>
public class PrjBaseEltXmlSer
{

/* -------------------------------------------------------------- */
/* ATTRIBUTEN                                                     */
/* -------------------------------------------------------------- */


public string		VsxTyp;




/*--------------------------------------------------------------------*/
/* CONSTRUKTION                                                       */
/*--------------------------------------------------------------------*/
public PrjBaseEltXmlSer()
{
    VsxTyp = "";
}
public PrjBaseEltXmlSer(PrjBaseElt elt)
{
    // getVsxType is virtual: a RinBSRinne yields "Bordrinne" or "Spitzrinne".
    VsxTyp = elt.getVsxType();
}

// wird von konkreten Serialisierungklassen durch Abgeleitete ersetzt, muss nach getData ( Basisklassen Daten noch gesetzt werden
public virtual PrjBaseElt getObjFromXmlSer() { return (null); }
    
protected void getDataFromXmlSer(PrjBaseElt elt)
{
}

};
