/*
 * Manages a speaker portrait made of two elements, an image and a name caption laid over its lower
 * edge, and emits instructions that show, hide, swap, flip and focus them together. The
 * constructor adds both elements fully transparent and hidden; Show and Hide make them visible or
 * hidden around a shared appearance animation, and Display changes only the picture. Focus and
 * Unfocus return instructions instead of adding them, so the caller decides where they go. The
 * caption rectangle is recomputed from Rectangle and Alignment whenever needed.
 */
using GeneratedCommon.Drama;

namespace BrateVo.Drama.Generator
{
    public class ConceptualCaptionedPortrait : ConceptualElement
    {
        public Rectangle Rectangle { get; }
        public PortraitAlignment Alignment { get; }

        string ImageName;
        string CaptionName;

        public ConceptualCaptionedPortrait(string name, InstructionBuildingContext context, Rectangle rectangle, PortraitAlignment alignment)
            : base(name, context)
        {
            ImageName = $"{name}.Image";
            CaptionName = $"{name}.Caption";
            Rectangle = rectangle;
            Alignment = alignment;

            var captionRectangle = GetCaptionRectangle();

            // Both elements start at opacity 0 and hidden, so nothing appears until Show raises
            // opacity.
            context.AddInstruction(InstructionFactory.Sequential(
                InstructionFactory.ElementAddition(ElementType.Image, ImageName),
                InstructionFactory.Position(ImageName, Rectangle.X, Rectangle.Y),
                InstructionFactory.Size(ImageName, Rectangle.Width, Rectangle.Height),
                InstructionFactory.Order(ImageName, ActorOrderOffset),
                InstructionFactory.Opacity(ImageName, 0, 0),
                InstructionFactory.Visibility(ImageName, false),

                InstructionFactory.ElementAddition(ElementType.Dialog, CaptionName),
                InstructionFactory.Order(CaptionName, CaptionOrderOffset),
                InstructionFactory.Position(CaptionName, captionRectangle.X, captionRectangle.Y),
                InstructionFactory.Size(CaptionName, captionRectangle.Width, captionRectangle.Height),
                InstructionFactory.DialogMargin(CaptionName, 20, 5, 5, 0),
                InstructionFactory.Opacity(CaptionName, 0, 0),
                InstructionFactory.Visibility(CaptionName, false),
                InstructionFactory.None()
            ));
        }

        /// <summary>
        /// Example: a left-aligned portrait at (0, 0), 400 by 600, gives marginX 40 and a caption
        /// 360 by 64 at (40, 550); right-aligned it sits at x 0. The caption's bottom runs 14
        /// pixels past the portrait's bottom edge.
        /// </summary>
        Rectangle GetCaptionRectangle()
        {
            var marginX = (int)(Rectangle.Width * 0.1);
            var width = Rectangle.Width - marginX;
            var height = 64;
            var margin = 14;

            var x = Rectangle.X + (Alignment == PortraitAlignment.Left ? marginX : 0);
            var y = Rectangle.Y + Rectangle.Height - height + margin;
            return new Rectangle { X = x, Y = y, Width = width, Height = height };
        }

        public void SetCaptionFont(int fontSize)
        {
            Context.AddInstruction(InstructionFactory.DialogFont(CaptionName, fontSize));
        }

        public void SetCaptionTextColor(Color color)
        {
            Context.AddInstruction(InstructionFactory.DialogTextColor(CaptionName, color));
        }

        public void SetCaptionBackground(string backgroundImage, Color backgroundColor)
        {
            Context.AddInstruction(InstructionFactory.DialogBackground(CaptionName, backgroundImage, backgroundColor));
        }

        public void Show(string actorPath, string facialPath, SpriteEffects? effects = null, int? duration = null, ActorAnimation animation = ActorAnimation.None)
        {
            // Visibility is turned on before the animation so a fade or slide runs on visible
            // elements.
            Context.AddInstruction(InstructionFactory.Sequential(
                InstructionFactory.Visibility(ImageName, true),
                InstructionFactory.Visibility(CaptionName, true),
                CreateDisplayInstruction(actorPath, facialPath, effects),
                CreateActorAppearanceInstruction(true, duration: duration, animation: animation),
                InstructionFactory.None()
            ));
        }

        public void Hide(int? duration = null, ActorAnimation animation = ActorAnimation.None)
        {
            // The hide animation runs before visibility is switched off, so it can still be seen.
            Context.AddInstruction(InstructionFactory.Sequential(
                CreateActorAppearanceInstruction(false, duration: duration, animation: animation),
                InstructionFactory.Visibility(ImageName, false),
                InstructionFactory.Visibility(CaptionName, false),
                InstructionFactory.None()
            ));
        }

        public void Display(string imagePath, string state, SpriteEffects? effects)
        {
            Context.AddInstruction(CreateDisplayInstruction(imagePath, state, effects));
        }

        /// <summary>
        /// Sets the caption text to the given name and lifts both elements one step above the base
        /// actor and caption orders, so a focused portrait ranks above unfocused ones; the result
        /// must be added by the caller.
        /// </summary>
        public Instruction Focus(string name)
        {
            return InstructionFactory.Sequential(
                InstructionFactory.DialogMessage(CaptionName, name, 0),
                InstructionFactory.Order(ImageName, ActorOrderOffset + 1),
                InstructionFactory.Order(CaptionName, CaptionOrderOffset + 1),
                InstructionFactory.None()
            );
        }

        /// <summary>
        /// Restores the base orders set in the constructor; the caption text is left as Focus set
        /// it.
        /// </summary>
        public Instruction Unfocus()
        {
            return InstructionFactory.Sequential(
                InstructionFactory.Order(ImageName, ActorOrderOffset),
                InstructionFactory.Order(CaptionName, CaptionOrderOffset),
                InstructionFactory.None()
            );
        }

        private Instruction CreateDisplayInstruction(string imagePath, string state, SpriteEffects? effects)
        {
            // A null or empty state skips the state instruction.
            return InstructionFactory.Sequential(
                InstructionFactory.ActorImage(ImageName, imagePath),
                GetRotationInstruction(effects),
                !string.IsNullOrEmpty(state) ? InstructionFactory.State(ImageName, state) : InstructionFactory.None(),
                InstructionFactory.None()
            );
        }

        /// <summary>
        /// A flip in both directions becomes one 180-degree rotation with (0, 0, -1), a horizontal
        /// flip one with (0, 1, 0), a vertical flip one with (1, 0, 0); with no flip no rotation is
        /// added.
        /// </summary>
        Instruction GetRotationInstruction(SpriteEffects? effects)
        {
            bool isFlipVertically = effects.IsFlipVertically();
            bool isFlipHorizontally = effects.IsFlipHorizontally();

            var degree = isFlipVertically || isFlipHorizontally ? 180 : 0;
            if (isFlipHorizontally && isFlipVertically)
                return InstructionFactory.Rotation(ImageName, degree, 0, 0, -1);
            if (isFlipHorizontally)
                return InstructionFactory.Rotation(ImageName, degree, 0, 1, 0);
            if (isFlipVertically)
                return InstructionFactory.Rotation(ImageName, degree, 1, 0, 0);
            return InstructionFactory.None();
        }

        private Instruction CreateActorAppearanceInstruction(bool appeared, int? duration = null, ActorAnimation animation = ActorAnimation.None)
        {
            // A missing duration means 0, so Fade or Slide without one completes at once;
            // ActorAnimation.None is an instant fade, and any other value adds nothing, leaving
            // opacity as it was.
            switch (animation)
            {
                case ActorAnimation.None:
                    return CreateAppearanceInstruction(appeared);
                case ActorAnimation.Fade:
                    return CreateFadeInstruction(appeared, duration ?? 0);
                case ActorAnimation.Slide:
                    return CreateSlideInstruction(appeared, duration: duration ?? 0);
                default:
                    return InstructionFactory.None();
            }
        }

        private Instruction CreateAppearanceInstruction(bool appeared) => CreateFadeInstruction(appeared, 0);

        private Instruction CreateFadeInstruction(bool appeared, int duration)
        {
            // Image and caption fade in parallel toward opacity 1 when appearing or 0 when hiding.
            return InstructionFactory.Parallel(
                InstructionFactory.Sequential(
                    InstructionFactory.Opacity(ImageName, appeared ? 1 : 0, duration)
                ),
                InstructionFactory.Sequential(
                    InstructionFactory.Opacity(CaptionName, appeared ? 1 : 0, duration)
                )
            );
        }

        private Instruction CreateSlideInstruction(bool appeared, int? duration = 0)
        {
            // Local helper shared by image and caption so both move by their own width in the same
            // direction.
            Instruction[] Slide(string name, Rectangle rect)
            {
                // The off-position is one width to the left for Right alignment and one width to
                // the right otherwise: X 800, width 400 gives 400 or 1200.
                var x = Alignment == PortraitAlignment.Right ? rect.X - rect.Width : rect.X + rect.Width;
                // Appearing jumps to the off-position, becomes opaque, then moves back over
                // duration; hiding moves out over duration, turns transparent, then snaps back so
                // the next Show starts from the rectangle.
                return appeared ?
                    new Instruction[] {
                        InstructionFactory.Position(name, x, rect.Y),
                        InstructionFactory.Opacity(name, 1, 0),
                        InstructionFactory.Position(name, rect.X, rect.Y, duration ?? 0),
                    } : new Instruction[] {
                        InstructionFactory.Position(name, x, rect.Y, duration ?? 0),
                        InstructionFactory.Opacity(name, 0, 0),
                        InstructionFactory.Position(name, rect.X, rect.Y),
                    };
            }

            // The caption uses its own rectangle so it slides in step with the image.
            return InstructionFactory.Parallel(
                InstructionFactory.Sequential(Slide(ImageName, Rectangle)),
                InstructionFactory.Sequential(Slide(CaptionName, GetCaptionRectangle()))
            );
        }
    }
}
