/*
* basisklasse aller formularbasierten Elemente: RigolenBasiselement, Muldenbasiselement, Mulden-Rigolenbasiselement, Mulden-Rohrbasiselement
 */

public class PrjBaseElt
{
    /* -------------------------------------------------------------- */
    /* ATTRIBUTEN                                                     */
    /* -------------------------------------------------------------- */
    
    protected PrjBaseEltCalc m_PrjBaseEltCalc;
    /// <summary>
    /// These two fields stay unset here; derived constructors such as RinBSRinne's assign the
    /// concrete calculation and drawing objects.
    /// </summary>
    protected PrjBaseEltDraw m_PrjBaseEltDraw ;


    public PrjBaseEltCalc BaseEltCalc
    {
        get { return m_PrjBaseEltCalc; }
    }
    public PrjBaseEltDraw BaseEltDraw
    {
        get { return m_PrjBaseEltDraw; }
    }


    /// <summary>
    /// initDefault is not virtual, so this call always runs the base version, even while a derived
    /// class is being built.
    /// </summary>
    public PrjBaseElt()
    {
        initDefault();
    }
    public PrjBaseElt(PrjBaseElt elt)
    {
    }
    
    /// <summary>
    /// Always reports equality, so derived IsEqual chains start from true and depend only on their
    /// own field checks.
    /// </summary>
    public bool IsEqual(PrjBaseElt elt)
    {
        return true;
    }

    public virtual string getVsxType()
    {
        return "Projektbasiselement";
    }

    public void initDefault()
    {
        setEmpty();
        VsxSystem.setPresetValues();
    }
    public void setEmpty()
    {
    }
    ~PrjBaseElt()
    {
    }


    public virtual PrjBaseEltXmlSer createObjToSerialize() { return (null); } // von Konrektor durch Abgeleitete definiert
}
