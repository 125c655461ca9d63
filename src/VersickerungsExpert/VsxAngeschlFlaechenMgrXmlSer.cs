/*
 * XML form of a VsxAngeschlFlaechenMgr: an area count, the unit code and the areas as
 * VsxAngeschlFlaecheXmlSer items under named array elements. One constructor takes a snapshot of a
 * manager, and getVsxAngeschlFlaechenMgr rebuilds a new manager from the stored list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VersickerungsExpert
{
    public class VsxAngeschlFlaechenMgrXmlSer
    {
        public int AnzahlFlaechen;
        public int EinheitFlaechen;

        [XmlArray("Liste_Angeschlossene_Flaechen")]
        [XmlArrayItem("Angeschlossene_Flaeche", typeof(VsxAngeschlFlaecheXmlSer))]

        public List<VsxAngeschlFlaecheXmlSer> ListeAngeschlFlaeche;

        public VsxAngeschlFlaechenMgrXmlSer()
        {
            // Used by XmlSerializer; the list stays null until deserialization fills it.
            ListeAngeschlFlaeche = null;
            AnzahlFlaechen = 0;
            EinheitFlaechen = VsxSystem.UNIT_UNDEF;
        }

        public VsxAngeschlFlaechenMgrXmlSer(VsxAngeschlFlaechenMgr mgr)
        {
            ListeAngeschlFlaeche = new List<VsxAngeschlFlaecheXmlSer>();

            //Anzahl
            AnzahlFlaechen = mgr.getCount();

            //Einheiten
            EinheitFlaechen = mgr.IUnitFlaechen;

            //Elemente
            for (int i = 0; i < AnzahlFlaechen; i++)
            {
                VsxAngeschlFlaecheXmlSer af = new VsxAngeschlFlaecheXmlSer( mgr.getAtIndex(i) );
                ListeAngeschlFlaeche.Add(af);
            }
        }

        public VsxAngeschlFlaechenMgr getVsxAngeschlFlaechenMgr()
        {
            // The new manager's constructor adds a default area, which is removed below so that
            // only the stored areas remain.
            VsxAngeschlFlaechenMgr aMgr = new VsxAngeschlFlaechenMgr();
            // The unit code is copied unchanged; a file without this element keeps UNIT_UNDEF from
            // the parameterless constructor.
            aMgr.IUnitFlaechen = EinheitFlaechen;

            aMgr.removeAngeschlFlaechen();
            for (int i = 0; i < ListeAngeschlFlaeche.Count; i++)
            {
                VsxAngeschlFlaeche af = ListeAngeschlFlaeche[i].getObjFromXmlSer();
                aMgr.addElement(af);
            }

            return aMgr;
        }
    }
}
