/// <summary>
/// Gutter drawing base whose form needs one page instead of two.
/// </summary>
public class RinBaseEltDrawForm : PrjBaseEltDrawForm
{

    public RinBaseEltDrawForm() {
    }
    ~RinBaseEltDrawForm() { }

    override public int getNumOfPages()
    {
        return (1);
    }

}
