/*
 * Builds a message window made of a hidden panel holding two dialogs, a caption for a speaker name
 * placed just above the message area and the message dialog itself, then emits instructions to
 * show text in it. The constructor emits all setup in one sequence, and Show reveals the panel and
 * fills caption and message. The caption setters target only the caption, while the inherited
 * setters reach the message dialog through the overridden DialogName.
 */
namespace BrateVo.Drama.Generator
{
    public class ConceptualCaptionedMessageWindow : ConceptualWindow
    {
        public int Margin { get; }

        string CaptionName { get; }
        /// <summary>
        /// Overrides the base value so inherited SetFont, SetTextColor and the like act on the
        /// inner message dialog rather than the panel.
        /// </summary>
        protected override string DialogName { get; }

        public ConceptualCaptionedMessageWindow(string name, InstructionBuildingContext context, Rectangle rectangle, int margin)
            : base(name, context, rectangle)
        {
            Margin = margin;
            var marginSize = margin * 2;
            var x = Rectangle.X + Margin;
            var y = Rectangle.Y + Margin;
            var width = Rectangle.Width - marginSize;
            var height = Rectangle.Height - marginSize;

            var captionHeight = 50;
            var captionX = x;
            // The caption sits directly above the message area: with Rectangle.Y 500 and margin
            // 10, the dialog starts at y 510 and the caption, 50 high, at y 460, spanning half the
            // dialog's width.
            var captionY = y - captionHeight;
            var captionWidth = width / 2;

            DialogName = $"{name}.Dialog";
            CaptionName = $"{name}.Caption";

            // The panel stays hidden until Show; the caption (order 1) and the message dialog
            // (order 0) are added as its children.
            Context.AddInstruction(InstructionFactory.Sequential(
                InstructionFactory.ElementAddition(ElementType.Panel, name),
                InstructionFactory.Visibility(name, false),
                InstructionFactory.Order(name, MessageWindowOrderOffset),

                InstructionFactory.ElementAddition(ElementType.Dialog, CaptionName, name),
                InstructionFactory.Visibility(CaptionName, true),
                InstructionFactory.Position(CaptionName, captionX, captionY),
                InstructionFactory.Size(CaptionName, captionWidth, captionHeight),
                InstructionFactory.DialogMargin(CaptionName, 20, 5, 5, 0),
                InstructionFactory.Order(CaptionName, 1),

                InstructionFactory.ElementAddition(ElementType.Dialog, DialogName, name),
                InstructionFactory.Visibility(DialogName, true),
                InstructionFactory.Position(DialogName, x, y),
                InstructionFactory.Size(DialogName, width, height),
                InstructionFactory.DialogMargin(DialogName, 20, 10, 20, 10),
                InstructionFactory.Order(DialogName, 0),

                InstructionFactory.None()
            ));
        }

        public void Show(string name, string message, int waitDuration, string voice = null)
        {
            // A null or empty name hides the caption instead of showing an empty one.
            var nameInstruction = string.IsNullOrEmpty(name) ? InstructionFactory.Visibility(CaptionName, false) :
                InstructionFactory.Sequential(
                    InstructionFactory.Visibility(CaptionName, true),
                    InstructionFactory.DialogMessage(CaptionName, name, 0)
                );
            // The voice plays alongside the message sequence and is stopped only after the
            // reaction has been awaited.
            Context.AddInstruction(InstructionFactory.Parallel(
                InstructionFactory.Sequential(
                    InstructionFactory.Visibility(Name, true),
                    nameInstruction,
                    InstructionFactory.DialogMessage(name: DialogName, message, waitDuration: waitDuration),
                    InstructionFactory.WaitReaction(),
                    voice != null ? InstructionFactory.StopSound(voice) : InstructionFactory.None()
                ),
                voice != null ? InstructionFactory.PlaySound(voice) : InstructionFactory.None()
            ));
        }

        public void SetCaptionFont(int fontSize)
        {
            Context.AddInstruction(InstructionFactory.DialogFont(CaptionName, fontSize));
        }

        public void SetCaptionTextColor(Color color)
        {
            Context.AddInstruction(InstructionFactory.DialogTextColor(CaptionName, color));
        }

        public void SetCaptionBackground(string backgroundImage, Color color)
        {
            Context.AddInstruction(InstructionFactory.DialogBackground(CaptionName, backgroundImage, color));
        }
    }
}
