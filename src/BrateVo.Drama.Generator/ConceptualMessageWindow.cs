/*
 * Creates a single dialog used as a message window, inset by a margin inside its rectangle, and
 * emits instructions that show a message in it with optional voice playback.
 */
namespace BrateVo.Drama.Generator
{
    public class ConceptualMessageWindow : ConceptualWindow
    {
        public int Margin { get; }

        public ConceptualMessageWindow(string name, InstructionBuildingContext context, Rectangle rectangle, int margin)
            : base(name, context, rectangle)
        {
            Margin = margin;
            // Example: rectangle at (0, 500), 1280 by 220, with margin 10 gives a dialog at (10,
            // 510) sized 1260 by 200.
            var marginSize = margin * 2;
            var x = Rectangle.X + Margin;
            var y = Rectangle.Y + Margin;
            var width = Rectangle.Width - marginSize;
            var height = Rectangle.Height - marginSize;

            // Added hidden; Show turns it visible.
            Context.AddInstruction(InstructionFactory.Sequential(
                InstructionFactory.ElementAddition(ElementType.Dialog, Name),
                InstructionFactory.Visibility(Name, false),
                InstructionFactory.Order(Name, MessageWindowOrderOffset),
                InstructionFactory.Position(Name, x, y),
                InstructionFactory.Size(Name, width, height),
                InstructionFactory.DialogMargin(Name, 20, 10, 20, 10),
                InstructionFactory.None()
            ));
        }

        public void Show(string message, int waitDuration, string voice = null)
        {
            // The voice, if given, starts in parallel with the message sequence and is stopped
            // after the reaction wait; a null voice adds no sound instructions.
            Context.AddInstruction(InstructionFactory.Parallel(
                InstructionFactory.Sequential(
                    InstructionFactory.Visibility(Name, true),
                    InstructionFactory.DialogMessage(name: Name, message, waitDuration: waitDuration),
                    InstructionFactory.WaitReaction(),
                    voice != null ? InstructionFactory.StopSound(voice) : InstructionFactory.None()
                ),
                voice != null ? InstructionFactory.PlaySound(voice) : InstructionFactory.None()
            ));
        }
    }
}
