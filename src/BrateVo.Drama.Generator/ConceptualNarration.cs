/*
 * Creates a full-screen, centered-text dialog sized from the context and emits narration sequences
 * that fade it in, step through messages with a reaction wait after each, and fade it out.
 */
using BrateVo.Drama.PrimitiveTypes;
using System.Collections.Generic;
using System.Linq;

namespace BrateVo.Drama.Generator
{
    public class ConceptualNarration : ConceptualWindow
    {
        public ConceptualNarration(string name, InstructionBuildingContext context)
            : base(name, context, new Rectangle { X = 0, Y = 0, Width = context.Width, Height = context.Height })
        {
            // Starts fully transparent rather than hidden, so Narrate controls appearance only
            // through opacity.
            Context.AddInstruction(InstructionFactory.Sequential(
                InstructionFactory.ElementAddition(ElementType.Dialog, Name),
                InstructionFactory.Opacity(name, 0, 0),
                InstructionFactory.Order(name, NarrationOrderOffset),
                InstructionFactory.Position(name, Rectangle.X, Rectangle.Y),
                InstructionFactory.Size(name, Rectangle.Width, Rectangle.Height),
                InstructionFactory.DialogTextAlignment(name, HorizontalAlignment.Center, VerticalAlignment.Center)
            ));
        }

        public void Narrate(IEnumerable<string> messages, int messageWaitDuration, int fadeDuration)
        {
            // messages must not be empty: First throws InvalidOperationException on an empty
            // sequence.
            var first = messages.First();

            // The first message is written while the dialog fades in over fadeDuration; each later
            // message passes fadeDuration to DialogMessage and gets its own reaction wait, and the
            // dialog fades out after the last one, so three messages give three waits.
            Context.AddInstruction(InstructionFactory.Sequential(
                InstructionFactory.Parallel(
                    InstructionFactory.DialogMessage(Name, first, messageWaitDuration),
                    InstructionFactory.Opacity(Name, 1, fadeDuration)
                ),
                InstructionFactory.WaitReaction(),
                InstructionFactory.Sequential(
                    messages.Skip(1).Select(x => InstructionFactory.Sequential(
                        InstructionFactory.DialogMessage(name: Name, x, waitDuration: messageWaitDuration, fadeDuration),
                        InstructionFactory.WaitReaction()
                    )).ToArray()
                ),
                InstructionFactory.Opacity(Name, 0, fadeDuration)
            ));
        }
    }
}
