/*
 * Kinds of element created by ElementAddition; the tests use Panel as the parent of Dialog
 * elements.
 */
namespace BrateVo.Drama
{
    public enum ElementType
    {
        Dialog,
        Panel,
        Image,
    }
}
