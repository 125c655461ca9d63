/*
 * Groups the data of one sub-project: base data, the rain statistic, the connected-area manager,
 * the list of element models and the element being edited. The constructor creates all parts and
 * fills the list with one instance of each standard element, so every element exists from the
 * start. The setActWorkElt methods search the list by class, and for the channel types also by
 * RTyp, and store the first match in ActualWorkElt. Input dialogs call one of them and then read
 * ActualWorkElt.
 */
using System;
using System.Collections.Generic;

public class VsxSubProject
{
	/// <summary>
	/// Not set by the constructor; it stays null until the MainProject setter is used.
	/// </summary>
	private VsxMainProject m_MainProject;
	// Geokonstruktionen, Versickerungsmodule, Teilzugeordnete Regendaten...
	private VsxGrunddaten m_VsxGrundDaten;
	private VsxRegenDatenKostra m_VsxRegDatKostra;
	private VsxAngeschlFlaechenMgr m_VsxAngeschlFlaechenMgr;
	// die Versickerungsmodule
	private List<PrjBaseElt> m_listVsxElements;

	// die aktuell zu bearbeitende Eingabemaske.
	private PrjBaseElt m_PrjActualWorkElt;

	// get/set
	public			VsxMainProject 	MainProject
	{
		get { return m_MainProject; }
		set { m_MainProject = value; }
	}
	public		VsxGrunddaten	GrundDaten
	{
		get { return m_VsxGrundDaten; }
		set { m_VsxGrundDaten = value; }
	}
	public		VsxRegenDatenKostra	RegenDatenKostra
	{
		get { return m_VsxRegDatKostra; }
		set { m_VsxRegDatKostra = value; }
	}
	public		VsxAngeschlFlaechenMgr	AngeschlFlaechenMgr
	{
		get { return m_VsxAngeschlFlaechenMgr; }
		set { m_VsxAngeschlFlaechenMgr = value; }
	}
	public		PrjBaseElt		ActualWorkElt
	{
		get { return m_PrjActualWorkElt; }
		set { m_PrjActualWorkElt = value; }
	}

	// ------------------------------------------------------------------
	#region "public methods"
	public VsxSubProject()
	{
		// alle Versicherugnsmodule initialisieren
		m_VsxGrundDaten = new VsxGrunddaten();
		m_listVsxElements = new List<PrjBaseElt>();
		m_VsxAngeschlFlaechenMgr = new VsxAngeschlFlaechenMgr();
		m_VsxRegDatKostra = new VsxRegenDatenKostra();
		// damit alle gerechnet werden und nachbearbeitet werden können.
		addStdSetOfElements();
	}

	~VsxSubProject()
	{
	}

	public	int	getNumElements()
	{
		return m_listVsxElements.Count;
	}

	public 	bool	isActVsxElement()
	{
		// Null, or any element that does not derive from VsxBaseElt, gives false.
		if (ActualWorkElt is VsxBaseElt)
		{
			return true;
		}
		return false;
	}

	/// Idx-ten Elt holen
	public	PrjBaseElt	getElement(int idx)
	{
		// Only the upper bound is checked and gives null; a negative idx reaches the list indexer,
		// which throws ArgumentOutOfRangeException.
		if (idx >= m_listVsxElements.Count)
		{
			return null;
		}
		return m_listVsxElements[idx];
	}

	/// Versickerungselement einfügen
	public	void	addElement(PrjBaseElt elt)
	{
		// There is no duplicate check: a second element of a type already present is appended
		// after the first, and the setActWorkElt searches keep returning the first.
		m_listVsxElements.Add(elt);
	}

	/// alle Elemente entfernen
	public	void	removeElements()
	{
		// Afterwards every setActWorkElt call returns false until elements are added again.
		m_listVsxElements.Clear();
	}

	/// Hilfsmethode, damit alle Standardelement im MainProject vorliegen
	private void addStdSetOfElements()
	{
		// Builds the ten standard elements. The list order is 0 Flaeche, 1 Mulde, 2 Rigole, 3
		// Schacht, 4 MuRi, 5 Becken, then the four channel elements at 6 to 9.
		VsxFlaecheElt	FlaecheElt = new VsxFlaecheElt();
		VsxMuldeElt		MuldeElt = new VsxMuldeElt();
		VsxRigoleElt	RigoleElt = new VsxRigoleElt();
		VsxSchachtElt	SchachtElt = new VsxSchachtElt();
		VsxMuRiElt		MuriElt = new VsxMuRiElt();
		VsxBeckenElt	BeckenElt = new VsxBeckenElt();

		// The two RinBSRinne and the two RinMuRinne instances differ only in the type code passed
		// here, which the channel search methods compare with RTyp.
		RinBSRinne		BordRinneElt = new RinBSRinne(RinBaseElt.RT_BORDRINNE);
		RinBSRinne		SpitzRinneElt = new RinBSRinne(RinBaseElt.RT_SPITZRINNE);
		RinMuRinne		MuldenRinneElt = new RinMuRinne(RinBaseElt.RT_MULDENRINNE);
		RinMuRinne		StrassenMuldeElt = new RinMuRinne(RinBaseElt.RT_STRASSENMULDE);

		m_listVsxElements.Add(FlaecheElt);
		m_listVsxElements.Add(MuldeElt);
		m_listVsxElements.Add(RigoleElt);
		m_listVsxElements.Add(SchachtElt);
		m_listVsxElements.Add(MuriElt);
		m_listVsxElements.Add(BeckenElt);
		m_listVsxElements.Add(BordRinneElt);
		m_listVsxElements.Add(SpitzRinneElt);
		m_listVsxElements.Add(MuldenRinneElt);
		m_listVsxElements.Add(StrassenMuldeElt);
	}

	/// das zu bearbeitende Modell muss korrekt kontrolliert werden, ob das auch
	/// so existiert bzw. wie erzeugt wurde.
	public bool setActWorkEltFlaeche()
	{
		// Clearing first means a failed search does not leave the element from an earlier call in
		// place.
		ActualWorkElt = null;
		foreach (PrjBaseElt elt in m_listVsxElements)
		{
			if (elt is VsxFlaecheElt)
			{
				ActualWorkElt = elt;
				return true;
			}
		}
		return false;
	}

	public bool setActWorkEltMulde()
	{
		ActualWorkElt = null;
		foreach (PrjBaseElt elt in m_listVsxElements)
		{
			if (elt is VsxMuldeElt)
			{
				ActualWorkElt = elt;
				return true;
			}
		}
		return false;
	}

	public bool setActWorkEltRigole()
	{
		ActualWorkElt = null;
		foreach (PrjBaseElt elt in m_listVsxElements)
		{
			if (elt is VsxRigoleElt)
			{
				ActualWorkElt = elt;
				return true;
			}
		}
		return false;
	}

	public bool setActWorkEltSchacht()
	{
		ActualWorkElt = null;
		foreach (PrjBaseElt elt in m_listVsxElements)
		{
			if (elt is VsxSchachtElt)
			{
				ActualWorkElt = elt;
				return true;
			}
		}
		return false;
	}

	public bool setActWorkEltMuri()
	{
		ActualWorkElt = null;
		foreach (PrjBaseElt elt in m_listVsxElements)
		{
			if (elt is VsxMuRiElt)
			{
				ActualWorkElt = elt;
				return true;
			}
		}
		return false;
	}

	public bool setActWorkEltBecken()
	{
		ActualWorkElt = null;
		foreach (PrjBaseElt elt in m_listVsxElements)
		{
			if (elt is VsxBeckenElt)
			{
				ActualWorkElt = elt;
				return true;
			}
		}
		return false;
	}

	/// Offene Rinnen

	public bool setActWorkEltBordRinne()
	{
		ActualWorkElt = null;
		foreach (PrjBaseElt elt in m_listVsxElements)
		{
			// The class test alone matches both RinBSRinne instances; RTyp decides which of the
			// two is taken.
			if ((elt is RinBSRinne) && (((RinBSRinne)elt).RTyp == RinBaseElt.RT_BORDRINNE))
			{
				ActualWorkElt = elt;
				return true;
			}
		}
		return false;
	}

	public bool setActWorkEltSpitzRinne()
	{
		ActualWorkElt = null;
		foreach (PrjBaseElt elt in m_listVsxElements)
		{
			if ((elt is RinBSRinne) && (((RinBSRinne)elt).RTyp == RinBaseElt.RT_SPITZRINNE))
			{
				ActualWorkElt = elt;
				return true;
			}
		}
		return false;
	}

	public bool setActWorkEltMuldenrinne()
	{
		ActualWorkElt = null;
		foreach (PrjBaseElt elt in m_listVsxElements)
		{
			// Both RinMuRinne instances pass the class test; RTyp selects the RT_MULDENRINNE one
			// rather than the RT_STRASSENMULDE one.
			if ((elt is RinMuRinne) && (((RinMuRinne)elt).RTyp == RinBaseElt.RT_MULDENRINNE))
			{
				ActualWorkElt = elt;
				return true;
			}
		}
		return false;
	}

	public bool setActWorkEltStrassenMulde()
	{
		ActualWorkElt = null;
		foreach (PrjBaseElt elt in m_listVsxElements)
		{
			if ((elt is RinMuRinne) && (((RinMuRinne)elt).RTyp == RinBaseElt.RT_STRASSENMULDE))
			{
				ActualWorkElt = elt;
				return true;
			}
		}
		return false;
	}
	#endregion // public methods
}
