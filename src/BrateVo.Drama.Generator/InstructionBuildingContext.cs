/*
 * Holds the screen size that elements lay out against and the ordered list of instructions they
 * append; the list is public, so callers may read or clear it.
 */
using System.Collections.Generic;

namespace BrateVo.Drama.Generator
{
    public class InstructionBuildingContext
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public List<Instruction> Instructions { get; } = new List<Instruction>();

        public void AddInstruction(Instruction instruction) => Instructions.Add(instruction);
    }
}
