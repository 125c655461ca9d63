/*
 * Builds the Rigole chart: processGraph creates a fresh VsxRigoleCalcGraph and runs its
 * calculation for the sub-project in the given mode. Only when that calculation succeeds is its
 * chart data handed to the shared base graph processing.
 */
using VersickerungsExpert.Properties;

/**************************************************************************
*VsxRigoleDrawGraph.cs
*
* Public class
***************************************************************************
*/

public class VsxRigoleDrawGraph : VsxBaseEltDrawGraph
{
	// Konstuktor
	#region Constructor
	//*************************************************************************
	// Konstruktoren/Destruktoren
	//*************************************************************************

	public VsxRigoleDrawGraph()
	{
	}

	// Destruktoren
	~VsxRigoleDrawGraph()
	{
	}

	#endregion

	// static Methoden
	#region static Methods
	public static bool processGraph( VsxSubProject project, int mode )
	{
		bool bresult;

		VsxRigoleCalcGraph rigoleCalcGraph = new VsxRigoleCalcGraph( );

		bresult = rigoleCalcGraph.processCalc( project, mode );
      
		// A failed calculation returns false without touching the graph page.
		if( bresult )
			// Graph-Page:
			bresult = VsxBaseEltCalcGraph.processGraph( rigoleCalcGraph.ChartData );

		return bresult;
	}


	#endregion static Methods

}
