/*
 * Pairs a portrait's alignment with the name to focus on.
 */
using GeneratedCommon.Drama;

namespace BrateVo.Drama.Generator
{
    public class FocusPortrait
    {
        public PortraitAlignment Alignment { get; set; }
        public string Name { get; set; }
    }
}
