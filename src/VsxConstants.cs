/// <summary>
/// Mode values for BaseEltCalc.processCalc.
/// </summary>
public static class VsxConstants
{
    public static class CALC_FULL
    {
        /// <summary>
        /// The full calculation run from a page, as the other gutter pages run it with 0.
        /// </summary>
        public const int INTERN = 0;
    }
}
