/*
 * Declares an importer type that has only an empty constructor and finalizer.
 */
namespace VersickerungsExpert
{
    public class VsxRwnImporter
    {
        public VsxRwnImporter()
        {
        }
        ~VsxRwnImporter()
        {
        }
    }
}
