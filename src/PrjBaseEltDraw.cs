/// <summary>
/// Empty base type for the drawing objects that elements hold.
/// </summary>
public class PrjBaseEltDraw
{
    public PrjBaseEltDraw() { }
    ~PrjBaseEltDraw()
    {
    }

}
