/*
 * Horizontal and vertical text alignment values, passed to DialogTextAlignment and printed by
 * name.
 */
namespace BrateVo.Drama.PrimitiveTypes
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
    }

    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom,
    }
}
