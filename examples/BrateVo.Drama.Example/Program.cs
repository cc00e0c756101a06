/*
 * Builds a short scripted scene for a 1280×720 screen. Each conceptual element is created against
 * one shared InstructionBuildingContext, and each method call appends instruction trees to it in
 * call order. The finished list is then printed as indented text, so the order of these calls is
 * the order of the script.
 */
using System;
using BrateVo.Drama.Generator;
using BrateVo.Drama.PrimitiveTypes;
using GeneratedCommon.Drama;

namespace BrateVo.Drama.Example
{
    public static class Program
    {
        public static void Main()
        {
            var context = new InstructionBuildingContext { Width = 1280, Height = 720 };
            var white = new Color(255, 255, 255);
            // Alpha 192 of 255 leaves the black backgrounds partly see-through; white keeps the
            // default alpha of 255.
            var black = new Color(0, 0, 0, 192);

            var narration = new ConceptualNarration("Narration", context);
            var alice = new ConceptualPortrait("Alice", context, new Rectangle { X = 0, Y = 120, Width = 400, Height = 600 }, PortraitAlignment.Left);
            // Bob's rectangle starts at 880, so 880 + 400 puts his right edge at the 1280 screen
            // width.
            var bob = new ConceptualCaptionedPortrait("Bob", context, new Rectangle { X = 880, Y = 120, Width = 400, Height = 600 }, PortraitAlignment.Right);
            // Both windows end at 520 + 200 = 720, the bottom of the screen.
            var window = new ConceptualMessageWindow("Window", context, new Rectangle { X = 0, Y = 520, Width = 1280, Height = 200 }, 10);
            var captioned = new ConceptualCaptionedMessageWindow("Talk", context, new Rectangle { X = 0, Y = 520, Width = 1280, Height = 200 }, 10);
            // The branch box is centered horizontally: 340 on each side of its 600 width.
            var branch = new ConceptualBranch("Choice", context, new Rectangle { X = 340, Y = 200, Width = 600, Height = 300 }, 10);

            narration.Narrate(new[] { "Spring, in a small town.", "Two friends meet again." }, 500, 1000);

            alice.Show("actors/alice.png", "smile", duration: 500, animation: ActorAnimation.Slide);
            bob.Show("actors/bob.png", "calm", SpriteEffects.FlipHorizontally, 500, ActorAnimation.Fade);
            bob.SetCaptionFont(24);
            bob.SetCaptionTextColor(white);
            bob.SetCaptionBackground("ui/caption.png", black);

            window.SetFont(28);
            window.SetTextColor(white);
            window.SetBackground("ui/window.png", black);
            window.SetTextAlignment(HorizontalAlignment.Left, VerticalAlignment.Top);
            window.Show("It has been a long time.", 30, "voices/alice01.ogg");

            // Focus returns its instruction, which is passed to AddInstruction so it lands between
            // the surrounding lines of dialogue; Unfocus below is handled the same way.
            context.AddInstruction(bob.Focus("Bob"));
            captioned.Show("Bob", "Too long. Shall we walk?", 30);
            context.AddInstruction(bob.Unfocus());
            // An empty speaker name hides the caption, as the window tests check.
            captioned.Show("", "A bell rings in the distance.", 30);

            window.Shake(8, duration: 300);
            captioned.Fade(0.5, true, 500);

            branch.Branch(new[]
            {
                new BranchItem { Description = "Walk to the river", SectionIdentifier = "River", FontSize = 28, TextColor = white, BackgroundColor = black },
                new BranchItem { Description = "Go home", SectionIdentifier = "Home", FontSize = 28, TextColor = white, BackgroundColor = black },
            });

            alice.Hide(500, ActorAnimation.Fade);

            // Each top-level instruction prints as a tree, with children indented two spaces per
            // level.
            foreach (var instruction in context.Instructions)
            {
                Console.WriteLine(instruction);
            }
        }
    }
}
