/*
 * xUnit tests for message windows, the captioned window, narration and branches on an 800 × 600
 * context, comparing either all appended instructions or only the last. The window rectangle is
 * 10, 120, 300 × 100 with an inset of 5, so laid-out dialogs sit at 15, 125 and measure 290 × 90.
 * Several tests clear the list after construction so only the calls under test remain.
 */
using System.Linq;
using BrateVo.Drama.PrimitiveTypes;
using Xunit;

namespace BrateVo.Drama.Generator.Tests
{
    public class WindowTests
    {
        readonly InstructionBuildingContext context = new InstructionBuildingContext { Width = 800, Height = 600 };
        readonly Rectangle rectangle = new Rectangle { X = 10, Y = 120, Width = 300, Height = 100 };

        /// <summary>
        /// Joins every appended top-level instruction with newlines, including the layout added at
        /// construction.
        /// </summary>
        string Text() => string.Join("\n", context.Instructions);
        string Last() => context.Instructions.Last().ToString();

        [Fact]
        public void MessageWindowLaysOutHiddenDialogAndShowsMessageWithVoice()
        {
            // The last constructor argument insets the rectangle on all sides: 10 + 5 = 15, 120 +
            // 5 = 125, 300 - 2 × 5 = 290, 100 - 2 × 5 = 90.
            var window = new ConceptualMessageWindow("W", context, rectangle, 5);
            // With a voice, Show runs the message and PlaySound in Parallel; the message branch
            // waits for a reaction and then stops that same sound.
            window.Show("Hi", 30, "v.ogg");

            Assert.Equal("""
                Sequential
                  ElementAddition(Dialog, "W")
                  Visibility("W", False)
                  Order("W", 200)
                  Position("W", 15, 125)
                  Size("W", 290, 90)
                  DialogMargin("W", 20, 10, 20, 10)
                  None
                Parallel
                  Sequential
                    Visibility("W", True)
                    DialogMessage("W", "Hi", 30)
                    WaitReaction
                    StopSound("v.ogg")
                  PlaySound("v.ogg")
                """, Text());

            // Without a voice, neither PlaySound nor StopSound appears.
            window.Show("Bye", 30);
            Assert.DoesNotContain("Sound", Last());
        }

        [Fact]
        public void CaptionedMessageWindowPutsCaptionAndDialogInPanelAndFillsCaption()
        {
            // The captioned window is a hidden Panel holding two child dialogs; the caption sits
            // on top with order 1 over the dialog's 0.
            var window = new ConceptualCaptionedMessageWindow("T", context, rectangle, 5);
            window.Show("Bob", "Hi", 30);
            window.SetCaptionFont(18);
            window.SetCaptionTextColor(new Color(1, 2, 3));
            window.SetCaptionBackground("c.png", new Color(4, 5, 6, 7));

            // The caption is 145 wide, half of 290, and 50 high, placed right above the dialog at
            // 125 - 50 = 75. The speaker's name is written with wait 0, and the caption styling
            // calls go to T.Caption.
            Assert.Equal("""
                Sequential
                  ElementAddition(Panel, "T")
                  Visibility("T", False)
                  Order("T", 200)
                  ElementAddition(Dialog, "T.Caption", "T")
                  Visibility("T.Caption", True)
                  Position("T.Caption", 15, 75)
                  Size("T.Caption", 145, 50)
                  DialogMargin("T.Caption", 20, 5, 5, 0)
                  Order("T.Caption", 1)
                  ElementAddition(Dialog, "T.Dialog", "T")
                  Visibility("T.Dialog", True)
                  Position("T.Dialog", 15, 125)
                  Size("T.Dialog", 290, 90)
                  DialogMargin("T.Dialog", 20, 10, 20, 10)
                  Order("T.Dialog", 0)
                  None
                Parallel
                  Sequential
                    Visibility("T", True)
                    Sequential
                      Visibility("T.Caption", True)
                      DialogMessage("T.Caption", "Bob", 0)
                    DialogMessage("T.Dialog", "Hi", 30)
                    WaitReaction
                    None
                  None
                DialogFont("T.Caption", 18)
                DialogTextColor("T.Caption", rgba(1, 2, 3, 255))
                DialogBackground("T.Caption", "c.png", rgba(4, 5, 6, 7))
                """, Text());
        }

        [Fact]
        public void CaptionedMessageWindowHidesCaptionForEmptySpeakerAndStylesItsInnerDialog()
        {
            var window = new ConceptualCaptionedMessageWindow("T", context, rectangle, 5);
            // An empty speaker hides the caption instead of writing a name.
            window.Show("", "Hi", 30);
            Assert.Contains("""
                    Visibility("T", True)
                    Visibility("T.Caption", False)
                    DialogMessage("T.Dialog", "Hi", 30)
                """, Last());

            // Plain styling on the captioned window goes to its inner dialog, T.Dialog.
            window.SetFont(20);
            Assert.Equal("""DialogFont("T.Dialog", 20)""", Last());
        }

        [Fact]
        public void NarrationCoversScreenAndFadesThroughEachMessage()
        {
            // Narration fills the whole context size, starts at opacity 0, sits at order 2000 and
            // centers its text.
            var narration = new ConceptualNarration("N", context);
            narration.Narrate(new[] { "one", "two" }, 500, 1000);

            // The first message fades in over 1000 while it is written with wait 500. Later
            // messages use the fade-duration overload, each followed by a reaction wait, and a
            // final fade to 0 over 1000 ends the narration.
            Assert.Equal("""
                Sequential
                  ElementAddition(Dialog, "N")
                  Opacity("N", 0, 0)
                  Order("N", 2000)
                  Position("N", 0, 0)
                  Size("N", 800, 600)
                  DialogTextAlignment("N", Center, Center)
                Sequential
                  Parallel
                    DialogMessage("N", "one", 500)
                    Opacity("N", 1, 1000)
                  WaitReaction
                  Sequential
                    Sequential
                      DialogMessage("N", "two", 500, 1000)
                      WaitReaction
                  Opacity("N", 0, 1000)
                """, Text());
        }

        [Fact]
        public void BranchStacksItemsWaitsForChoiceThenRemovesThemAndLoadsProcedure()
        {
            // Items are named after the branch with a 1-based index, B1 and B2, and stack downward
            // inside the inset rectangle: B2 sits at 125 + 30 + 5 = 160.
            var branch = new ConceptualBranch("B", context, rectangle, 5);
            branch.Branch(new[]
            {
                new BranchItem { Description = "Left", SectionIdentifier = "GoLeft", FontSize = 20 },
                new BranchItem { Description = "Right", SectionIdentifier = "GoRight", FontSize = 20 },
            });

            var text = Text();
            Assert.Contains("""
                      Position("B1", 15, 125)
                      Size("B1", 290, 30)
                      DialogMargin("B1", 20, 10, 20, 10)
                      DialogMessage("B1", "Left", 0)
                """, text);
            Assert.Contains("""Position("B2", 15, 160)""", text);
            // After the choice wait, which pairs each item with its section, all items are removed
            // in Parallel and then LoadProcedure follows.
            Assert.EndsWith("""
                  WaitReaction([B1 -> GoLeft, B2 -> GoRight])
                  Parallel
                    ElementRemoves("B1")
                    ElementRemoves("B2")
                  LoadProcedure
                """.TrimEnd(), text);
        }

        [Fact]
        public void WindowStylingAimsAtItsDialog()
        {
            var window = new ConceptualMessageWindow("W", context, rectangle, 5);
            // Clearing drops the layout instructions so only the styling calls are compared.
            context.Instructions.Clear();
            window.SetFont(20);
            window.SetTextColor(new Color(1, 2, 3));
            window.SetTextAlignment(HorizontalAlignment.Right, VerticalAlignment.Bottom);
            // A null background image prints as null.
            window.SetBackground(null, new Color(4, 5, 6));

            Assert.Equal("""
                DialogFont("W", 20)
                DialogTextColor("W", rgba(1, 2, 3, 255))
                DialogTextAlignment("W", Right, Bottom)
                DialogBackground("W", null, rgba(4, 5, 6, 255))
                """, Text());
        }

        [Fact]
        public void ElementEffectsWaitOnlyWhenAsked()
        {
            var window = new ConceptualMessageWindow("W", context, rectangle, 5);
            context.Instructions.Clear();
            window.SetVisibility(true);
            window.Shake(2.5, duration: 300);
            // Only Fade with true appends a WaitReaction; Shake and SetVisibility each add just
            // their own instruction.
            window.Fade(0.5, true, 400);

            Assert.Equal("""
                Visibility("W", True)
                Shake("W", 2.5, 300)
                Fade("W", 0.5, 400)
                WaitReaction
                """, Text());
        }
    }
}
