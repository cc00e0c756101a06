/*
 * xUnit tests that build plain and captioned portraits on a fresh context and compare the
 * instruction trees they append. xUnit makes a new class instance for each test, so context starts
 * empty every time. Expected text is written as raw string literals, whose shared indentation is
 * stripped, so nesting compares as the renderer's two spaces per level.
 */
using System.Linq;
using GeneratedCommon.Drama;
using Xunit;

namespace BrateVo.Drama.Generator.Tests
{
    public class PortraitTests
    {
        readonly InstructionBuildingContext context = new InstructionBuildingContext();
        readonly Rectangle rectangle = new Rectangle { X = 100, Y = 50, Width = 200, Height = 300 };

        /// <summary>
        /// Renders only the most recently appended instruction, which is the one each call under
        /// test adds.
        /// </summary>
        string Last() => context.Instructions.Last().ToString();

        [Fact]
        public void PortraitShowsHidesDisplaysAndFocuses()
        {
            var portrait = new ConceptualPortrait("P", context, rectangle, PortraitAlignment.Left);
            // Construction already appends a layout instruction placing the image at the
            // rectangle's origin, 100, 50.
            Assert.Contains("""Position("P.Image", 100, 50)""", Last());

            portrait.Show("a.png", "smile");
            // Show gives visibility first, then image and state with None in the unused slots.
            // Next comes an appearance with opacity 1 at duration 0, the same as
            // ActorAnimation.None, and then a trailing None.
            Assert.Equal("""
                Sequential
                  Visibility("P.Image", True)
                  Sequential
                    ActorImage("P.Image", "a.png")
                    None
                    State("P.Image", "smile")
                    None
                  Sequential
                    Opacity("P.Image", 1, 0)
                  None
                """, Last());

            // A fade hide lowers opacity to 0 over 300 before making the image invisible.
            portrait.Hide(300, ActorAnimation.Fade);
            Assert.Equal("""
                Sequential
                  Sequential
                    Opacity("P.Image", 0, 300)
                  Visibility("P.Image", False)
                  None
                """, Last());

            // Display swaps image and state without the visibility step that Show starts with.
            portrait.Display("b.png", "sad", null);
            Assert.StartsWith("""
                Sequential
                  ActorImage("P.Image", "b.png")
                """, Last());

            // Focus raises the image order from 100 to 101, and Unfocus puts it back.
            Assert.Equal("Sequential\n  Order(\"P.Image\", 101)\n  None", portrait.Focus().ToString());
            Assert.Equal("Sequential\n  Order(\"P.Image\", 100)\n  None", portrait.Unfocus().ToString());
        }

        [Fact]
        public void CaptionedPortraitSlidesItsCaptionAlongAndWritesTheFocusedName()
        {
            // With Right alignment the caption sits at the portrait's X, 100, and is 180 wide,
            // which is 20 less than the portrait's 200.
            var portrait = new ConceptualCaptionedPortrait("C", context, rectangle, PortraitAlignment.Right);
            Assert.Contains("""
                  Position("C.Caption", 100, 300)
                  Size("C.Caption", 180, 64)
                """, Last());

            // Slide moves image and caption together in Parallel. Each starts left by its own
            // width (100 - 200 = -100, 100 - 180 = -80), turns opaque at once, then moves back to
            // its place over 400.
            portrait.Show("c.png", "s", duration: 400, animation: ActorAnimation.Slide);
            Assert.Equal("""
                Sequential
                  Visibility("C.Image", True)
                  Visibility("C.Caption", True)
                  Sequential
                    ActorImage("C.Image", "c.png")
                    None
                    State("C.Image", "s")
                    None
                  Parallel
                    Sequential
                      Position("C.Image", -100, 50)
                      Opacity("C.Image", 1, 0)
                      Position("C.Image", 100, 50, 400)
                    Sequential
                      Position("C.Caption", -80, 300)
                      Opacity("C.Caption", 1, 0)
                      Position("C.Caption", 100, 300, 400)
                  None
                """, Last());

            portrait.Hide(400, ActorAnimation.Fade);
            Assert.Equal("""
                Sequential
                  Parallel
                    Sequential
                      Opacity("C.Image", 0, 400)
                    Sequential
                      Opacity("C.Caption", 0, 400)
                  Visibility("C.Image", False)
                  Visibility("C.Caption", False)
                  None
                """, Last());

            // Focus with a name writes it into the caption with wait 0 and raises both orders by
            // one: image to 101, caption to 301.
            Assert.Equal("""
                Sequential
                  DialogMessage("C.Caption", "Bob", 0)
                  Order("C.Image", 101)
                  Order("C.Caption", 301)
                  None
                """, portrait.Focus("Bob").ToString());
            Assert.Equal("Sequential\n  Order(\"C.Image\", 100)\n  Order(\"C.Caption\", 300)\n  None", portrait.Unfocus().ToString());
        }

        [Fact]
        public void LeftCaptionedPortraitIndentsItsCaption()
        {
            // Left alignment indents the caption by 20, from 100 to 120.
            new ConceptualCaptionedPortrait("C", context, rectangle, PortraitAlignment.Left);
            Assert.Contains("""Position("C.Caption", 120, 300)""", Last());
        }

        [Theory]
        [InlineData(null, "None")]
        [InlineData(SpriteEffects.FlipHorizontally, """Rotation("P.Image", 180, 0, 1, 0)""")]
        [InlineData(SpriteEffects.FlipVertically, """Rotation("P.Image", 180, 1, 0, 0)""")]
        [InlineData(SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically, """Rotation("P.Image", 180, 0, 0, -1)""")]
        public void EachSpriteEffectGivesItsRotation(SpriteEffects? effects, string rotation)
        {
            new ConceptualPortrait("P", context, rectangle, PortraitAlignment.Left).Display("a.png", "s", effects);
            // Children[1] of Display's sequence is the rotation slot, just after ActorImage.
            Assert.Equal(rotation, context.Instructions.Last().Children[1].ToString());
        }

        [Fact]
        public void EmptyStateAddsNoStateInstruction()
        {
            new ConceptualPortrait("P", context, rectangle, PortraitAlignment.Left).Display("a.png", "", null);
            Assert.DoesNotContain("State", Last());
        }

        [Theory]
        [InlineData(PortraitAlignment.Left, ActorAnimation.None, "Sequential\n  Opacity(\"P.Image\", 1, 0)")]
        [InlineData(PortraitAlignment.Left, ActorAnimation.Fade, "Sequential\n  Opacity(\"P.Image\", 1, 500)")]
        [InlineData(PortraitAlignment.Left, ActorAnimation.Slide, "Sequential\n  Position(\"P.Image\", 300, 50)\n  Opacity(\"P.Image\", 1, 0)\n  Position(\"P.Image\", 100, 50, 500)")]
        [InlineData(PortraitAlignment.Right, ActorAnimation.Slide, "Sequential\n  Position(\"P.Image\", -100, 50)\n  Opacity(\"P.Image\", 1, 0)\n  Position(\"P.Image\", 100, 50, 500)")]
        public void EachAnimationGivesItsAppearance(PortraitAlignment alignment, ActorAnimation animation, string appearance)
        {
            new ConceptualPortrait("P", context, rectangle, alignment).Show("a.png", "s", duration: 500, animation: animation);
            // Children[2] of Show's sequence is the appearance step, after visibility and image.
            Assert.Equal(appearance, context.Instructions.Last().Children[2].ToString());
        }
    }
}
