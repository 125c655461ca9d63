using System;
using System.Linq;

namespace VersickerungsExpert
{
    /// <summary>
    /// Klasse für eine Liste der angeschlossenen versiegelten Flächen in der DataGrid-Darstellung für Bordrinne
    /// </summary>
    public class VsxAngFlaecheGridEx 
    {
        #region Data Members
        /// <summary>
        /// All values are kept as strings exactly as entered in the grid and are parsed only when
        /// needed.
        /// </summary>
        string m_AngeschlTeilflaeche;
        string m_MittlAbflussbeiwertPsiM;
        string m_UndurchlFlaecheAu;
        string m_Beschreibung;

        #endregion Data Members

        #region Accessors
       
        public string AngeschlTeilflaeche
        {
            get { return m_AngeschlTeilflaeche; }
            set { m_AngeschlTeilflaeche = value; }
        }
        public string MittlAbflussbeiwertPsiM
        {
            get { return m_MittlAbflussbeiwertPsiM; }
            set { m_MittlAbflussbeiwertPsiM = value; }
        }
        public string UndurchlFlaecheAu
        {
            get { return m_UndurchlFlaecheAu; }
            set { m_UndurchlFlaecheAu = value; }
        }
        public string Beschreibung
        {
            get { return m_Beschreibung; }
            set { m_Beschreibung = value; }
        }
        #endregion Accessors
        /// <summary>
        /// constructor of object with empty values and default description
        /// </summary>
        /// <param name="str"></param>
        public VsxAngFlaecheGridEx(string str)
        {
            AngeschlTeilflaeche = "";
            MittlAbflussbeiwertPsiM = "";
            UndurchlFlaecheAu = "";
            Beschreibung = "Fläche";
        }
        /// <summary>
        /// constructor of object from values from VsxAngeschlFlaeche
        /// </summary>
        /// <param name="af"></param>
        public VsxAngFlaecheGridEx(VsxAngeschlFlaeche af)
        {
            AngeschlTeilflaeche = af.AngeschlFlaecheAe;
            MittlAbflussbeiwertPsiM = af.Abflussbeiwert;
            UndurchlFlaecheAu = af.UndurchlFlaecheAu;
            Beschreibung = af.BeschreibungTF;
        }
        /// <summary>
        /// constructor of object form values from VsxAngFlaecheGridEx
        /// </summary>
        /// <param name="af"></param>
        public VsxAngFlaecheGridEx(VsxAngFlaecheGridEx af)
        {
            AngeschlTeilflaeche = af.AngeschlTeilflaeche;
            MittlAbflussbeiwertPsiM = af.MittlAbflussbeiwertPsiM;
            UndurchlFlaecheAu = af.UndurchlFlaecheAu;
            Beschreibung = af.Beschreibung;
        }
        /// <summary>
        /// Returns an object of type VsxAngeschlFlaeche with the values from that object
        /// </summary>
        /// <returns>Object VsxAngeschlFlaeche</returns>
        public VsxAngeschlFlaeche getObjFromDataGrid()
        {
            // Au is not passed to VsxAngeschlFlaeche.
            return new VsxAngeschlFlaeche(AngeschlTeilflaeche, MittlAbflussbeiwertPsiM, Beschreibung);
        }
        /// <summary>
        /// Getter getAsConcatString retrieves the formatted sring with the following items: 
        /// <angeschl Fl><tab><psim><tab><un Fl><tab><beschreibung fläche><\cr><\lf>; begrenzt wird jedes Teilstring mit <tab>
        /// </summary>
        /// <returns></returns>
        public string getAsConcatString()
        {
            // This uses tab-separated fields and a CRLF row end, which spreadsheets accept when
            // pasted.
            return AngeschlTeilflaeche + "\t" + MittlAbflussbeiwertPsiM + "\t" + UndurchlFlaecheAu + "\t" + Beschreibung + "\r\n";
        }
        /// <summary>
        /// Getter splitConcatString liest aus einem String mit Pattern 
        /// <angeschl Fl><tab><psim><tab><un Fl><tab><beschreibung fläche> alle Elemente aus und 
        /// übernimmt sie in das angeschl. Flächenobjekt
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool splitConcatString(string str) 
        {
            // At most 4 tokens are taken, so tabs inside the description stay part of it. The
            // trailing CRLF is not removed here, so callers must strip it.
            string[] tokens = str.Split("\t".ToCharArray(), 4);
            // Split always returns at least one token, so this branch always runs.
            if (tokens.Length >= 1)
            {
                this.AngeschlTeilflaeche = tokens[0];
            }
            if (tokens.Length >= 2)
            {
                this.MittlAbflussbeiwertPsiM = tokens[1];
            }
            if (tokens.Length >= 3)
            {
                this.UndurchlFlaecheAu = tokens[2];
            }
            // Fields that are missing keep the values this object already had.
            if (tokens.Length >= 4)
            {
                this.Beschreibung = tokens[3];
            }
            return true;
        }

    }
}
