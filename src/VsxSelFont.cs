/*
 * Keeps font settings (face name, height, weight, style, underline) and builds a WPF Typeface from
 * them. SetFont stores the values and maps the integer weight and style codes onto FontWeights and
 * FontStyles. setBold, setUnderline and the property setters only change stored fields and do not
 * rebuild the Typeface, so TheTypeface reflects the last SetFont call or a directly assigned
 * value. Init resets the face values and fills the size, y-offset and character-form fields, which
 * stay 0 until it is called.
 */
using System.Windows;
using System.Windows.Media;

public class VsxSelFont
{
	/// <summary>
	/// These are size selectors 0 to 4. They share the FS prefix with the style codes FS_UNDEF to
	/// FS_ITALIC below, and FS_NOR and FS_NORMAL both equal 1.
	/// </summary>
	public static 	int 	FS_DEF = 0;
	public static 	int 	FS_NOR = 1;
	public static 	int 	FS_UPP = 2;
	public static 	int 	FS_LOW = 3;
	public static 	int 	FS_BIG = 4;

	/// <summary>
	/// These are the weight codes SetFont reads; FW_UNDEF and any other unknown value end up as
	/// FontWeights.Normal.
	/// </summary>
	public static	int 	FW_UNDEF = 0;
	public static 	int 	FW_NORMAL = 1;
	public static 	int 	FW_BOLD = 2;
	public static 	int 	FW_LIGHT = 3;

	/// <summary>
	/// SetFont checks only FS_NORMAL and FS_ITALIC; every other style value falls back to
	/// FontStyles.Normal.
	/// </summary>
	public static	int		FS_UNDEF = 0;
	public static	int		FS_NORMAL = 1;
	public static	int		FS_ITALIC = 2;
	
	public static 	string	FN_ARIAL = "Arial";
	public static 	string	FN_IMPACT = "Impact";
	public static 	string	FN_TAHOMA = "Tahoma";
	public static 	string	FN_TIMES = "Times Roman";
	
	private 		bool 	m_Underline = false;

	private 		string	m_lfFaceName = FN_ARIAL;
	private 		int 	m_lfHeight = 20;
	private 		int 	m_lfWeight = FW_NORMAL;
	private 		int 	m_lfStyle = FS_NORMAL;

	/// <summary>
	/// Stays null until SetFont runs or TheTypeface is assigned.
	/// </summary>
	private Typeface 		m_typeFace;

	// variablen, die die Schriftgröße festlegen
	private int		m_intFSUpp;
	private int		m_intFSLow;
	private int 	m_intFSBig;
	private int		m_intFSNor;
	// variablen, die die y-Verschiebung in Abhängigkeit von der gewünschten Schriftgröße festlegen
	private int		m_intYUpp;
	private int		m_intYLow;
	private int 	m_intYBig		= 0;
	private int		m_intYNor		= 0;
	// variablen, die die Schriftform festlegen
	private int		m_intFormCharUpp;
	private int 	m_intFormCharLow;
	private int		m_intFormCharBig;
	private int		m_intFormCharNor;
	private int 	m_intFormCharSymbol;
	private int		m_intFormCharArial;
	// variablen, die die Schriftinformation hält
	private int		m_intDYChar = 0;
	private int		m_intDXChar;
	private	int		m_intYAct = 0;
	private int		m_intXAct = 0;

	// ------------------------------------------------------------------
	#region "public methods"
	public VsxSelFont()
	{
	}

	~VsxSelFont()
	{
	}

	public void Init()
	{
		m_lfFaceName	= FN_ARIAL;
		m_lfHeight		= 20;
		m_lfWeight		= FW_NORMAL;
		m_lfStyle		= FS_NORMAL;
		m_intFSUpp		= 12;
		m_intFSLow		= 12;
		m_intFSBig		= 25;
		m_intFSNor		= 15;
		m_intYUpp		= 5;
		m_intYLow		= -5;
		m_intYBig		= 0;
		m_intYNor		= 0;
		m_intFormCharUpp		= 64;
		m_intFormCharLow		= 167;
		m_intFormCharBig		= 36;
		m_intFormCharNor		= 63;
		m_intFormCharSymbol		= 126;
		m_intFormCharArial		= 35;
		// DY starts at the offset of the normal size, which is 0.
		m_intDYChar		= m_intYNor;
		m_intDXChar		= 10;
		m_intYAct		= 0;
		m_intXAct		= 0;
	}

	// setFont
	public 	bool		SetFont(string FaceName, int Height, int Weight)
	{
		// This short form always uses FS_NORMAL as the style.
		return SetFont(FaceName, Height, Weight, VsxSelFont.FS_NORMAL);
	}

	public 	bool		SetFont(string FaceName, int Height, int Weight, int Style)
	{
		this.m_lfFaceName = FaceName;
		this.m_lfHeight   = Height;
		this.m_lfWeight   = Weight;
		this.m_lfStyle    = Style;

		FontWeight fw = FontWeights.Normal;
		if (this.m_lfWeight == VsxSelFont.FW_NORMAL)
		{
			fw = FontWeights.Normal;
		}
		else if (this.m_lfWeight == VsxSelFont.FW_BOLD)
		{
			fw = FontWeights.Bold;
		}
		else if (this.m_lfWeight == VsxSelFont.FW_LIGHT)
		{
			fw = FontWeights.Light;
		}
		FontStyle fs = FontStyles.Normal;
		if (this.m_lfStyle == VsxSelFont.FS_NORMAL)
		{
			fs = FontStyles.Normal;
		}
		else if (this.m_lfStyle == VsxSelFont.FS_ITALIC)
		{
			fs = FontStyles.Italic;
		}

		// Height is not part of a Typeface and stays only in m_lfHeight. Example: ("Tahoma", 14,
		// FW_BOLD) gives family Tahoma, normal style and bold weight. The method always returns
		// true.
		this.m_typeFace = new Typeface(new FontFamily(this.m_lfFaceName), 
										fs, 
										fw,
										FontStretches.Normal);
		return true;
	}


	// Schriftattribute (Eigenschaften)
	public 	bool		setUnderline(bool set)
	{
		this.m_Underline	= set;
		// Returns the value just stored, so the result always equals set.
		return this.m_Underline;
	}

	public	bool		getUnderline()
	{
		return this.m_Underline;
	}

	public 	void		setBold(bool set)
	{
		if (set == true)
		{
			// Only the stored weight changes; m_typeFace becomes bold only on the next SetFont
			// call.
			this.m_lfWeight = VsxSelFont.FW_BOLD;
		}
		else
		{
			this.m_lfWeight = VsxSelFont.FW_NORMAL;
		}
	}
	#endregion // public methods

	// ------------------------------------------------------------------
	#region "public properties"
	public 	int		Height
	{
		get { return m_lfHeight; }
		set { m_lfHeight = value; }
	}

	public 	string	FaceName
	{
		get { return m_lfFaceName; }
		set { m_lfFaceName = value; }
	}

	public Typeface TheTypeface
	{
		// Replacing the typeface here leaves m_lfFaceName, weight and style unchanged, so they can
		// differ from it afterwards.
		set { m_typeFace = value; }
		get { return m_typeFace; }
	}
	#endregion // public properties
}
