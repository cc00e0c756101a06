/*
 * Settings for one branch choice: label text, target section identifier, font size, text color and
 * background image or color.
 */
namespace BrateVo.Drama.Generator
{
    public class BranchItem
    {
        public string Description { get; set; }
        public string SectionIdentifier { get; set; }
        public int FontSize { get; set; }
        public Color TextColor { get; set; }
        public string BackgroundImage { get; set; }
        public Color BackgroundColor { get; set; }
    }
}
