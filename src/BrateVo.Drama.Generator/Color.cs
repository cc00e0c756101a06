/*
 * An RGBA color of four bytes. Alpha defaults to 255, and ToString gives the "rgba(r, g, b, a)"
 * form seen in rendered instructions.
 */
namespace BrateVo.Drama
{
    public struct Color
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public byte A { get; set; }

        public Color(byte r, byte g, byte b, byte a = 255)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public override string ToString() => $"rgba({R}, {G}, {B}, {A})";
    }
}
