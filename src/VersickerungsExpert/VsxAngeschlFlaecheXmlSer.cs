/*
 * XML form of one connected area: the three public string fields become elements named after the
 * fields, and A_u is not written because it is derived. One constructor copies from a
 * VsxAngeschlFlaeche, and getObjFromXmlSer builds a new one from the stored strings.
 */
using System.Xml.Serialization;


namespace VersickerungsExpert
{
    public class VsxAngeschlFlaecheXmlSer
    {
        //Beschriftung == Element-Name
        public string AngeschlTeilflaeche;
        public string MittlAbflussbeiwertPsiM;
        public string Beschreibung;


        /// <summary>
        /// XmlSerializer needs a parameterless constructor; the fields start empty until
        /// deserialization fills them.
        /// </summary>
        public VsxAngeschlFlaecheXmlSer()
        {
            AngeschlTeilflaeche = "";
            MittlAbflussbeiwertPsiM = "";
            Beschreibung = "";
        }

        public VsxAngeschlFlaecheXmlSer(VsxAngeschlFlaeche af)
        {
            AngeschlTeilflaeche = af.AngeschlFlaecheAe;
            MittlAbflussbeiwertPsiM = af.Abflussbeiwert;
            Beschreibung = af.BeschreibungTF;
        }

        /// <summary>
        /// Builds a new area through the three-argument constructor, so preset defaults do not
        /// overwrite the loaded values.
        /// </summary>
        public VsxAngeschlFlaeche getObjFromXmlSer()
        {
            return new VsxAngeschlFlaeche(AngeschlTeilflaeche, MittlAbflussbeiwertPsiM, Beschreibung);
        }

    } //VsxAngeschlFlaecheXmlSer
}
