/*
 * Holds the seven free-text base data fields of a project (name, editor, date, remark, type,
 * place, street) and copies them to and from VsxGrunddatenXmlSer for saving. Every field is
 * reachable both through a property and through a get/set method pair. Both touch the same backing
 * field, so either style sees changes made through the other.
 */
using System;

namespace VersickerungsExpert
{
    public class VsxGrunddaten
    {
        private string m_strObjektname;
        private string m_strBearbeiter;
        private string m_strDatum;
        private string m_strBemerkung;
        private string m_strObjekttyp;
        private string m_strPlzOrt;
        private string m_strStrasseNr;

        /// <summary>
        /// All seven fields start as empty strings whatever VsxSystem.setPresetValues() returns, so
        /// getters and IsEqual meet no null on a new object.
        /// </summary>
        public VsxGrunddaten()
        {
            if (VsxSystem.setPresetValues())
            {
                m_strObjektname = "";
                m_strBearbeiter = "";
                m_strDatum = "";
                m_strBemerkung = "";
                m_strObjekttyp = "";
                m_strPlzOrt = "";
                m_strStrasseNr = "";
            }
            else
            {
                m_strObjektname = "";
                m_strBearbeiter = "";
                m_strDatum = "";
                m_strBemerkung = "";
                m_strObjekttyp = "";
                m_strPlzOrt = "";
                m_strStrasseNr = "";
            }
        }
        /// <summary>
        /// Copies through the getters; strings are immutable, so the copy shares no changeable
        /// state with the source.
        /// </summary>
        public VsxGrunddaten(VsxGrunddaten data)
        {
            Objektname = data.getObjektname();
            Bearbeiter = data.getBearbeiter();
            Datum = data.getDatum();
            Bemerkung = data.getBemerkung();
            Objekttyp = data.getObjekttyp();
            PlzOrt = data.getPlzOrt();
            StrasseNr = data.getStrasseNr();
        }
        /// <summary>
        /// Case-sensitive ordinal comparison of all seven fields, stopping at the first difference;
        /// a null field on either side throws NullReferenceException, since the argument's getters
        /// call ToString and this side calls Equals on the field.
        /// </summary>
        public bool IsEqual(VsxGrunddaten data)
        {
            return  Objektname.Equals(data.getObjektname()) &&
                    Bearbeiter.Equals(data.getBearbeiter()) &&
                    Datum.Equals(data.getDatum()) &&
                    Bemerkung.Equals(data.getBemerkung()) &&
                    Objekttyp.Equals(data.getObjekttyp()) &&
                    PlzOrt.Equals(data.getPlzOrt()) &&
                    StrasseNr.Equals(data.getStrasseNr());
        }
        /// <summary>
        /// ToString on a string returns the same instance, so this is a plain read that throws only
        /// if the field was set to null.
        /// </summary>
        public string getObjektname()
        {
            return m_strObjektname.ToString();
        }
        public void setObjektname(string val)
        {
            m_strObjektname = val;
        }
        public string getObjekttyp()
        {
            return m_strObjekttyp.ToString();
        }
        public void setObjekttyp(string val)
        {
            m_strObjekttyp = val;
        }
        public string getBearbeiter()
        {
            return m_strBearbeiter.ToString();
        }
        public void setBearbeiter(string val)
        {
            m_strBearbeiter = val;
        }
        public string getDatum()
        {
            return m_strDatum.ToString();
        }
        public void setDatum(string val)
        {
            m_strDatum = val;
        }
        public string getBemerkung()
        {
            return m_strBemerkung.ToString();
        }
        public void setBemerkung(string val)
        {
            m_strBemerkung = val;
        }
        public string getStrasseNr()
        {
            return m_strStrasseNr.ToString();
        }
        public void setStrasseNr(string val)
        {
            m_strStrasseNr = val;
        }
        public string getPlzOrt()
        {
            return m_strPlzOrt.ToString();
        }
        public void setPlzOrt(string val)
        {
            m_strPlzOrt = val;
        }
        public string Bemerkung
        {
            get { return m_strBemerkung; }
            set { m_strBemerkung = value; }
        }
        public string Datum
        {
            get { return m_strDatum; }
            set { m_strDatum = value; }
        }
        public string Objektname
        {
            get { return m_strObjektname; }
            set { m_strObjektname = value; }
        }
        public string Objekttyp
        {
            get { return m_strObjekttyp; }
            set { m_strObjekttyp = value; }
        }
        public string PlzOrt
        {
            get { return m_strPlzOrt; }
            set { m_strPlzOrt = value; }
        }
        public string StrasseNr
        {
            get { return m_strStrasseNr; }
            set { m_strStrasseNr = value; }
        }
        public string Bearbeiter
        {
            get { return m_strBearbeiter; }
            set { m_strBearbeiter = value; }
        }
        ~VsxGrunddaten()
        {

        }
    }
    /// <summary>
    /// Public fields and a parameterless constructor are what XmlSerializer needs; by default each
    /// field name becomes the element name in the project file.
    /// </summary>
    public class VsxGrunddatenXmlSer
    {
        //------------------------------------------
        public string Objektname;
        public string Bearbeiter;
        public string Datum;
        public string Bemerkung;
        public string Objekttyp;
        public string PlzOrt;
        public string StrasseNr;
        //------------------------------------------

        public VsxGrunddatenXmlSer()
        {
            // XmlSerializer runs this constructor before filling elements, so a field absent from
            // a file ends up as "" rather than null.
            Objektname = "";
            Bearbeiter = "";
            Datum = "";
            Bemerkung = "";
            Objekttyp = "";
            PlzOrt = "";
            StrasseNr = "";
        }
        /// <summary>
        /// Copies via the getters, so a null field in data throws here.
        /// </summary>
        public VsxGrunddatenXmlSer(VsxGrunddaten data)
        {
            Objektname = data.getObjektname();
            Bearbeiter = data.getBearbeiter();
            Datum = data.getDatum();
            Bemerkung = data.getBemerkung();
            Objekttyp = data.getObjekttyp();
            PlzOrt = data.getPlzOrt();
            StrasseNr = data.getStrasseNr();
        }
        /// <summary>
        /// A fresh VsxGrunddaten is built and then every field overwritten, so the result does not
        /// depend on what its constructor chose.
        /// </summary>
        public VsxGrunddaten getVsxGrunddaten()
        {
            VsxGrunddaten data = new VsxGrunddaten();
            data.setObjektname(this.Objektname);
            data.setBearbeiter(this.Bearbeiter);
            data.setDatum(this.Datum);
            data.setBemerkung(this.Bemerkung);
            data.setObjekttyp(this.Objekttyp);
            data.setPlzOrt(this.PlzOrt);
            data.setStrasseNr(this.StrasseNr);

            return data;
        }
    }
}
