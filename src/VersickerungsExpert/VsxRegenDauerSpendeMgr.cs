/*
 * Holds the editable rows of a rain series (VsxRegenreihe) as pairs of Regendauer and Regenspende
 * strings. getGridDataFromRegenreihe fills a new collection from a series, the row methods edit
 * it, and getRegenreiheFromGridData writes non-empty rows back. The list exists only after that
 * method or the setter has run, and the other list methods depend on it. Rows also convert to and
 * from tab-separated text, and a separate selection list gathers rows for conversion in the order
 * they were added.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;

// hier kommt alles rein was mit Regendauer/Regenspende-Tabellen zu tun hat

namespace VersickerungsExpert
{   
    /// <summary>
    /// VsxRegenDauerSpendeMgr
    /// </summary>
    public class VsxRegenDauerSpendeMgr
    {
        /// <summary>
        /// ListRegenDauerSpende (IST-Zustand)
        /// </summary>
        private ObservableCollection<VsxRegenDauerSpende> m_ListRegenDauerSpende;
        /// <summary>
        /// ListSelRegenDauerSpende 
        /// </summary>
        private System.Collections.Generic.List<VsxRegenDauerSpende> m_ListSelRegenDauerSpende;

        /// <summary>
        /// ListRegenDauerSpende get/set
        /// </summary>
        public ObservableCollection<VsxRegenDauerSpende> ListRegenDauerSpende
        {
            get { return m_ListRegenDauerSpende; }
            set { m_ListRegenDauerSpende = value; }
        }

        /// <summary>
        /// getCount
        /// </summary>
        /// <returns></returns>
        public int getCount()
        {
            return m_ListRegenDauerSpende.Count;
        }

        /// <summary>
        /// getGridDataFromRegenreihe
        /// </summary>
        /// <param name="rr"></param>
        /// <returns></returns>
        public ObservableCollection<VsxRegenDauerSpende> getGridDataFromRegenreihe(VsxRegenreihe rr)
        {
            // Each call replaces the list with a new collection, so any binding must use the
            // returned instance; edits made in the previous list are dropped.
            m_ListRegenDauerSpende = new ObservableCollection<VsxRegenDauerSpende>();

            // Row i takes the i-th Regendauer and Regenspende of rr, for i from 0 to
            // getNumVals()-1.
            int numXw = rr.getNumVals();
            for (int i = 0; i < numXw; i++)
            {
                String rd = rr.getRegendauerAt(i);
                String rs = rr.getRegenspendeAt(i);

                VsxRegenDauerSpende rds= new VsxRegenDauerSpende(rd, rs);

                m_ListRegenDauerSpende.Add(rds);
            }
            return m_ListRegenDauerSpende;
        }

        public VsxRegenreihe getRegenreiheFromGridData(VsxRegenreihe rr)
        {
            // suche: Regenereignis
            rr.clearRegendauerSpende();

            foreach (VsxRegenDauerSpende rds in m_ListRegenDauerSpende)
            {
                if (rds.Regendauer.Length > 0 && rds.Regenspende.Length > 0)
                {
                    rr.addRegendauer(rds.Regendauer);
                    rr.addRegenspende(rds.Regenspende);
                }
            }         
            return rr;
        }

        public void removeRowAt(int indexRow)
        {
            // Out-of-range indices, including -1, are ignored without error.
            if (indexRow > -1 && indexRow < m_ListRegenDauerSpende.Count)
            {
                m_ListRegenDauerSpende.RemoveAt(indexRow);
            }
        }
        public void insertRowAt(int indexRow)
        {
            // Inserts an empty row before indexRow. indexRow equal to Count is rejected, so adding
            // at the end must go through addRow.
            if (indexRow > -1 && indexRow < m_ListRegenDauerSpende.Count)
            {
                VsxRegenDauerSpende newRds = new VsxRegenDauerSpende("", "");
                m_ListRegenDauerSpende.Insert(indexRow, newRds);
            }
        }

        public void addRow()
        {
            VsxRegenDauerSpende newRds = new VsxRegenDauerSpende("", "");
            m_ListRegenDauerSpende.Add(newRds);
        }

        /// <summary>
        /// getAsConcatString
        /// </summary>
        /// <param name="idxRowStart"></param>
        /// <param name="idxRowEnd"></param>
        /// <returns></returns>
        public String getAsConcatString(int idxRowStart, int idxRowEnd)
        {
            String str = "";
            // Joins rows idxRowStart through idxRowEnd inclusive. The result is empty if either
            // index is out of range or start is greater than end. For example, rows ("5","120")
            // and ("10","90") give "5\t120\r\n10\t90\r\n".
            if (idxRowStart > -1 && idxRowStart < m_ListRegenDauerSpende.Count &&
                idxRowEnd   > -1 && idxRowEnd   < m_ListRegenDauerSpende.Count)
            {
                for (int i = idxRowStart; i <= idxRowEnd; i++)
                {
                    str += m_ListRegenDauerSpende[i].getAsConcatString();
                }
            }
            return str;
        }

        /// <summary>
        /// addElementFromString
        /// </summary>
        /// <param name="str"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        public Boolean addElementFromString(String str, int idx)
        {
            // An empty string inserts nothing and returns false. Otherwise a row is always
            // inserted at idx, which must lie between 0 and Count, and splitConcatString's result
            // is returned.
            if (str.Length == 0)
            {
                return false;
            }

            VsxRegenDauerSpende regdurspd = new VsxRegenDauerSpende("");
            Boolean ret = regdurspd. splitConcatString(str);
            m_ListRegenDauerSpende.Insert(idx, regdurspd);

            return ret;
        }

        /// <summary>
        /// clearListSelectedElments
        /// </summary>
        public void clearListSelectedElments()
        {
            if (null == m_ListSelRegenDauerSpende)
            {
                // Created on first use so clearing works before anything has been selected.
                m_ListSelRegenDauerSpende = new System.Collections.Generic.List<VsxRegenDauerSpende>();
            }
            m_ListSelRegenDauerSpende.Clear();
        }
        /// <summary>
        /// addToListSelectedElements
        /// </summary>
        /// <param name="af"></param>
        public void addToListSelectedElements(VsxRegenDauerSpende af)
        {
            if (null == m_ListSelRegenDauerSpende)
            {
                m_ListSelRegenDauerSpende = new System.Collections.Generic.List<VsxRegenDauerSpende>();
            }
            m_ListSelRegenDauerSpende.Add(af);
        }
        /// <summary>
        /// getSelectedElementsAsConcatString
        /// </summary>
        /// <returns></returns>
        public String getSelectedElementsAsConcatString()
        {
            String str="";
            // Needs clearListSelectedElments or addToListSelectedElements to have run first,
            // because the list is created only there.
            foreach (VsxRegenDauerSpende re in m_ListSelRegenDauerSpende)
            {
                str += re.getAsConcatString();
            }
            return str;
        }
    }

    /// <summary>
    /// VsxRegenDauerSpende
    /// </summary>
    /// 
    public class VsxRegenDauerSpende
    {
        /// <summary>
        /// Regendauer
        /// </summary>
        private String m_Regendauer;

        /// <summary>
        /// Regenspende
        /// </summary>
        private String m_Regenspende;

        /// <summary>
        /// Regendauer property
        /// </summary>
        public String Regendauer
        {
            get { return m_Regendauer; }
            set { m_Regendauer = value; }
        }

        /// <summary>
        /// Regenspende property
        /// </summary>
        public String Regenspende
        {
            get { return m_Regenspende; }
            set { m_Regenspende = value; }
        }

        /// <summary>
        /// Constructor 1
        /// </summary>
        /// <param name="str"></param>
        public VsxRegenDauerSpende(String str)
        {
            // Both values start empty; addElementFromString fills them afterwards through
            // splitConcatString.
            m_Regendauer = "";
            m_Regenspende = "";
        }
        /// <summary>
        /// Constructor 2
        /// </summary>
        /// <param name="rd"></param>
        /// <param name="rs"></param>
        public VsxRegenDauerSpende(String rd, String rs)
        {
            m_Regendauer = rd;
            m_Regenspende = rs;
        }

        public String getAsConcatString()
        {
            // One row per line, Regendauer and Regenspende separated by a tab; splitConcatString
            // reads this back.
            return  Regendauer + "\t" +
                    Regenspende + "\r\n";
        }

        public Boolean splitConcatString(String str)
        {
            String[] sep = { "\t" };
            // Splits on tabs into at most 4 parts, and only the first two are used. For example,
            // "5\t120" gives Regendauer "5" and Regenspende "120". A string without a tab sets
            // only Regendauer and leaves Regenspende as it was. The method always returns true.
            String[] strArr = str.Split(sep, 4, StringSplitOptions.None);

            if (strArr.Length >= 1)
            {
                Regendauer = strArr[0];
            }
            if (strArr.Length >= 2)
            {
                Regenspende = strArr[1];
            }
            return true;
        }
    }
}
