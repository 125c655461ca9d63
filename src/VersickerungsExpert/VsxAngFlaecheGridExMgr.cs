using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace VersickerungsExpert
{
    /// <summary>
    /// Manager-Klasse für die Liste der angeschlossenen versiegelten Flächen in der DataGrid-Darstellung für Bordrinne
    /// ListAngFlaechen beinhaltet die Liste der agbeschlossenen versiegelten Flächen: die sich verändernden Datenelemente werden 
    /// hier verwaltet und nicht direkt in die DataGrid-Darstellung geschrieben. Von hier aus erfolgt auch die Datensynchronisation
    /// von Web-Page, DataGrid  und Datenobjekt: die Elemente der ListAngFlaechen sind NotifyPropertyChanged-enabled und bei Änderung
    /// wird die Datengrid-Darstellung sofort mit den geänderten Daten aktualisiert
    /// </summary>
    public class VsxAngFlaecheGridExMgr
    {
        #region Data Members
        /// <summary>
        /// Liste der angeschlossenen Flächen als ObservableCollection für Update bei Änderungen an der Datengrid-Darstellung
        /// </summary>
        ObservableCollection<VsxAngFlaecheGridEx> m_ListAngFlaechen;
        /// <summary>
        /// Liste der als selected in DataGrid Control markierten Elemente
        /// </summary>
        List<VsxAngFlaecheGridEx> m_ListSelectedAngFl;

        #endregion Data Members

        #region Accessors

        public ObservableCollection <VsxAngFlaecheGridEx> ListAngFlaechen
        {
            get { return m_ListAngFlaechen; }
            set { m_ListAngFlaechen = value; }
        }


        #endregion Accessors

        public VsxAngFlaecheGridExMgr()
        {


        }
       /// <summary>
       /// copy the values of the received List<VsxAngFlaecheGridEx> listAngFlaechen to this object m_ListAngFlaechen
       /// The object m_ListAngFlaechen is represented by the datagrid control for editing or processing the individual fields
       /// </summary>
       /// <param name="listAngFlaechen"></param>
       /// <returns></returns>
        public ObservableCollection<VsxAngFlaecheGridEx> copyListAngFlaechen(List <VsxAngeschlFlaeche> listAngeschlFlaeche)
        {
            // Replaces the whole collection rather than clearing it, so a grid still bound to the
            // previous instance keeps showing the old rows until it is given the returned
            // collection.
            m_ListAngFlaechen = new ObservableCollection<VsxAngFlaecheGridEx>();
            // A null list throws here; an empty list gives an empty table.
            foreach ( VsxAngeschlFlaeche item in listAngeschlFlaeche)
            {
                m_ListAngFlaechen.Add(new VsxAngFlaecheGridEx(item));
            }
            return m_ListAngFlaechen;
        }
        public int getCount()
        {
            return m_ListAngFlaechen.Count;
        }

        /// <summary>
        /// From list in this object copy the values back to the received receiving list
        /// Depending on the dialog unit for Teilflaeche, values are rcalculated to qm or ha
        /// </summary>
        /// <param name="listAngFlaechen"></param>
        /// <param name="iUnit"></param>
        /// <returns></returns>
        public List<VsxAngeschlFlaeche> copyElementsFromList(List<VsxAngeschlFlaeche> listAngFlaechen, int iUnit)
        {
            // The receiving list is emptied first, so its previous entries are lost even when this
            // table has no rows.
            listAngFlaechen.Clear();
            // Values held in ha are rescaled to m² in place before copying, so after this call the
            // table itself holds m² values, not only the returned list.
            if (iUnit == VsxSystem.UNIT_HA)
            {
                recalcValuesOnUnitChange(VsxSystem.UNIT_M2);
            }
            
                foreach (VsxAngFlaecheGridEx item in m_ListAngFlaechen)
                {
                     // The sealed area Au is not passed on; it is derived from Ae and psi wherever
                     // it is needed.
                     listAngFlaechen.Add(item.getObjFromDataGrid());
                }
            return listAngFlaechen;
        }
        public double calcAngeschlFlaecheAeGes()
        {
            double dAeGes = 0.0;
            foreach (VsxAngFlaecheGridEx angFl in m_ListAngFlaechen)
            {
                // Each value is parsed from the text of the cell, so the sum is in whatever unit
                // the table currently holds.
                double dAe = VsxSystem.ExStrtoDbl(angFl.AngeschlTeilflaeche);
                dAeGes += dAe;
            }
            return dAeGes;
        }
        public double calcUndurchlFlaecheAuGes()
        {
            double dAuGes = 0.0;
            foreach (VsxAngFlaecheGridEx angFl in m_ListAngFlaechen)
            {
                double dAe = VsxSystem.ExStrtoDbl(angFl.AngeschlTeilflaeche);
                double dPsi = VsxSystem.ExStrtoDbl(angFl.MittlAbflussbeiwertPsiM);
                double dAu = dAe * dPsi;
                // Writes the unrounded product back into each row as a side effect, unlike
                // calcUndurchlFlaecheAu, which formats it to two decimals.
                angFl.UndurchlFlaecheAu = dAu.ToString();
                dAuGes += dAu;
            }
            return dAuGes;
        }
        /// <summary>
        /// Recomputes Au = Ae * psi for one row, e.g. 250 m² * 0.9 = "225.00". Returns null for an
        /// index out of range.
        /// </summary>
        public VsxAngFlaecheGridEx calcUndurchlFlaecheAu(int indexRow)
        {
            if (indexRow >-1 && indexRow < m_ListAngFlaechen.Count)
            {
                VsxAngFlaecheGridEx angFl = m_ListAngFlaechen[indexRow]; 
                    double dAe = VsxSystem.ExStrtoDbl(angFl.AngeschlTeilflaeche);
                double dPsi = VsxSystem.ExStrtoDbl(angFl.MittlAbflussbeiwertPsiM);
                double dAu = dAe * dPsi;
                
                // The row is replaced by a copy rather than edited in place, because the items
                // raise no change notification, and replacing the item makes the
                // ObservableCollection report the change to the grid.
                VsxAngFlaecheGridEx tmpAngFl = new VsxAngFlaecheGridEx(angFl);
                tmpAngFl.UndurchlFlaecheAu = string.Format("{0:f2}", dAu);
                m_ListAngFlaechen[indexRow] = tmpAngFl;

                return m_ListAngFlaechen[indexRow];
            }
            return null;
        }
        /// <summary>
        /// Werte für Teilflächen umrechnen vor Überübertragung nach VersExpert
        /// </summary>
        /// <param name="iUnit"></param>
        /// <returns></returns>
        public bool recalcValuesOnUnitChange(int iUnit )
        {
            // iUnit is the target unit: to m² multiplies by 10000 (0.5 ha -> 5000.00), to ha by
            // 0.0001 (5000 m² -> 0.500000).
            double dFaktor = 1.0;
            if (iUnit == VsxSystem.UNIT_M2)
            {
                dFaktor = 10000.0;
            }
            else if (iUnit == VsxSystem.UNIT_HA)
            {
                dFaktor = 0.0001;
            }
            else // kein gültiges Flächenmass: ignorieren
            {
                // For any other unit code the rows are left untouched.
                return false;
            }
            for (int idx = 0; idx < m_ListAngFlaechen.Count; idx++)
            {
                VsxAngFlaecheGridEx angFl = m_ListAngFlaechen[idx];
                double dAe = VsxSystem.ExStrtoDbl(angFl.AngeschlTeilflaeche);
                double dAu = VsxSystem.ExStrtoDbl(angFl.UndurchlFlaecheAu);

                dAe *= dFaktor;
                dAu *= dFaktor;

                VsxAngFlaecheGridEx tmpAngFl = new VsxAngFlaecheGridEx(angFl);
                // Values in ha keep six decimals, so m² with two decimals come back unchanged
                // (30 m² -> 0.003000 ha -> 30.00 m²).
                string strFormat = (iUnit == VsxSystem.UNIT_HA) ? "{0:f6}" : "{0:f2}";
                tmpAngFl.AngeschlTeilflaeche = string.Format(strFormat, dAe);
                tmpAngFl.UndurchlFlaecheAu = string.Format(strFormat, dAu);
                // The row is replaced by a copy here too, so the grid is told about the change.
                m_ListAngFlaechen[idx] = tmpAngFl;
            }

            return true;
        }
        public double calcMittlAbflussbeiwertPsim()
        {
            
            // -1.0 marks an error. Callers must check for it, because it is not a valid
            // coefficient.
            if (m_ListAngFlaechen.Count == 0)
            {
                VsxSystem.logMsg("Fehler bei Berechnung Mittelwert der Abflussbeiwerte Psi,m: Anzahl der angeschl Flächen = 0!", 0);
                return -1.0;
            }
            // This also rewrites Au in every row, see calcUndurchlFlaecheAuGes.
            double dUndurchlFlGes = this.calcUndurchlFlaecheAuGes();
            double dFlGesamt = this.calcAngeschlFlaecheAeGes();
            if (dFlGesamt < 1E-10)
            {
                VsxSystem.logMsg("Fehler bei Berechnung Mittelwert der Abflussbeiwerte Psi,m: Summe der angeschl Teilflächen = 0!", 0);
                return -1.0;
            }
            // The result is weighted by area: (100*0.9 + 300*0.5) / 400 = 0.6.
            return ( dUndurchlFlGes / dFlGesamt);
        }
        public void removeRowAt(int indexRow)
        {
            if (indexRow > -1 && indexRow < m_ListAngFlaechen.Count)
            {
                m_ListAngFlaechen.RemoveAt(indexRow);
            }
            return;
        }
        public void addRow()
        {
            // The string argument is ignored by this constructor; the row starts with empty values
            // and the description "Fläche".
            VsxAngFlaecheGridEx angFl = new VsxAngFlaecheGridEx("");
            m_ListAngFlaechen.Add(angFl);
            return;
        }
        public void insertRowAt(int indexRow)
        {
            // An index equal to Count is rejected, so this method cannot append at the end; use
            // addRow for that.
            if (indexRow > -1 && indexRow < m_ListAngFlaechen.Count)
            {
                VsxAngFlaecheGridEx angFl = new VsxAngFlaecheGridEx("");
                m_ListAngFlaechen.Insert(indexRow,angFl);
            }
        }
        public bool setAngeschlFlaecheAe(int indexRow, string strAe)
        {
            if (indexRow > -1 && indexRow < m_ListAngFlaechen.Count)
            {
                m_ListAngFlaechen[indexRow].AngeschlTeilflaeche = strAe;
                return true;
            }
            return false;
        }
      
        public bool setAbflussbeiwertPsim(int indexRow, string strPsim)
        {
            if (indexRow > -1 && indexRow < m_ListAngFlaechen.Count)
            {
                m_ListAngFlaechen[indexRow].MittlAbflussbeiwertPsiM = strPsim;
                return true;
            }
            return false;
        }
        public bool setBeschreibungFlaeche(int indexRow, string strBeschr)
        {
            if (indexRow > -1 && indexRow < m_ListAngFlaechen.Count)
            {
                m_ListAngFlaechen[indexRow].Beschreibung = strBeschr;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Getter getAsConcatString: returns the rows idxRowStart to idxRowEnd as concatenated string
        /// </summary>
        /// <returns></returns>
        public string getAsConcatString(int idxRowStart, int idxRowEnd)
        {
            string tmpConcatStr = "";
            // Both ends must be valid indices. If idxRowEnd < idxRowStart, the result is an empty
            // string.
            if (idxRowStart >-1 && idxRowStart < m_ListAngFlaechen.Count && idxRowEnd > -1 && idxRowEnd < m_ListAngFlaechen.Count  )
            {
                // The range includes both idxRowStart and idxRowEnd.
                for (int iIdx = idxRowStart; iIdx <= idxRowEnd; iIdx++)
                {
                    tmpConcatStr += m_ListAngFlaechen[iIdx].getAsConcatString();
                }
            }
            return tmpConcatStr;
        }
        /// <summary>
        /// Getter splitConcatString: wandelt die Zeilenelemente, die in einem String zusammengestellt
        /// sind, in das angeschl Flächen Objekt
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool addAngFlaecheFromString(string str, int idx)
        {
            // An empty string inserts nothing. A null string throws here.
            if (str.Length == 0)
            {
                return false;
            }
            VsxAngFlaecheGridEx angFl = new VsxAngFlaecheGridEx("");
            bool bResult = angFl.splitConcatString(str);

            // idx is not checked, so it must be between 0 and Count inclusive.
            m_ListAngFlaechen.Insert(idx, angFl);
            // The return value is always true for a non-empty string, because splitConcatString
            // never fails.
            return bResult;
        }
        #region SelectedElements

        /// <summary>
        /// initialize and/or clear the list of selected elements
        /// </summary>
        public void clearListSelectedAngFl()
        {
            if (m_ListSelectedAngFl == null)
            {
                m_ListSelectedAngFl = new List<VsxAngFlaecheGridEx>();
            }
            m_ListSelectedAngFl.Clear();
            return;
        }
        /// <summary>
        /// add one element to the List of selected elements in the dialog
        /// </summary>
        /// <param name="af"> Objekt Angeschlossene Fläche</param>
        public void addToListSelectedAngFl(VsxAngFlaecheGridEx af)
        {
            if (m_ListSelectedAngFl == null)
            {
                m_ListSelectedAngFl = new List<VsxAngFlaecheGridEx>();
            }
            m_ListSelectedAngFl.Add(af);
            return;
        }
        /// <summary>
        /// Retrieve from the List of selected elements a formattet string with the following items <angeschl Fl><psim> <un Fl> <beschreibung fläche>, separated with '\r\n'
        /// </summary>
        /// <returns></returns>
        public string getSelectedAngFlAsConcatString()
        {
            string tmpConcatStr = "";
            // Throws if neither clearListSelectedAngFl nor addToListSelectedAngFl has been called
            // before.
            foreach (VsxAngFlaecheGridEx angFl in m_ListSelectedAngFl)
            {
                tmpConcatStr += angFl.getAsConcatString();
            }
            return tmpConcatStr;
        }
        #endregion SelectedElements
    }
}
