/*
 * Turns a list of choices into one instruction that lays them out as stacked dialogs, waits for a
 * selection, removes every choice and then loads a procedure. Branch names each choice, builds its
 * dialog through CreateBranchItem, and pairs each dialog name with the item's section identifier
 * for the wait step.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrateVo.Drama.Generator
{
    public class ConceptualBranch : ConceptualElement
    {
        public Rectangle Rectangle { get; }
        public int Margin { get; }

        public ConceptualBranch(string name, InstructionBuildingContext context, Rectangle rectangle, int margin)
            : base(name, context)
        {
            Margin = margin;
            Rectangle = rectangle;
        }

        public void Branch(IEnumerable<BranchItem> items)
        {
            // Choice elements are named Name plus a 1-based index, e.g. "Menu1", "Menu2"; items is
            // enumerated several times, so it must yield the same items in the same order each
            // time.
            var names = Enumerable.Range(1, items.Count()).Select(x => $"{Name}{x}").ToArray();

            Context.AddInstruction(InstructionFactory.Sequential(
                InstructionFactory.Parallel(items.Select((x, i) => CreateBranchItem(x, i, names[i])).ToArray()),
                InstructionFactory.WaitReaction(items.Select((x, i) => new SelectionItemLoadProcedure { ElementName = names[i], ProcedureName = x.SectionIdentifier }).ToArray()),
                InstructionFactory.Parallel(names.Select(x => InstructionFactory.ElementRemoves(x)).ToArray()),
                InstructionFactory.LoadProcedure()
            ));
        }

        Instruction CreateBranchItem(BranchItem item, int index, string name)
        {
            // Example: Rectangle at (100, 50), width 600, Margin 10, FontSize 30 gives width 580,
            // height 50, x 110, and y 60 for index 0, 120 for index 1.
            var marginSize = Margin * 2;
            var width = Rectangle.Width - marginSize;
            var height = item.FontSize + marginSize;
            var x = Rectangle.X + Margin;
            var y = Rectangle.Y + Margin + (height + Margin) * index;

            return InstructionFactory.Sequential(
                InstructionFactory.ElementAddition(ElementType.Dialog, name),
                InstructionFactory.DialogBackground(name, item.BackgroundImage, item.BackgroundColor),
                InstructionFactory.DialogTextColor(name, item.TextColor),
                InstructionFactory.DialogFont(name, item.FontSize),
                InstructionFactory.Order(name, BranchOrderOffset),
                InstructionFactory.Position(name, x, y),
                InstructionFactory.Size(name, width, height),
                InstructionFactory.DialogMargin(name, 20, 10, 20, 10),
                InstructionFactory.DialogMessage(name, item.Description, 0),
                InstructionFactory.Visibility(name, true)
            );
        }
    }
}
