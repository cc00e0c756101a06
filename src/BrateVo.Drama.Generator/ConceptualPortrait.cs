/*
 * Manages a single portrait image and emits instructions that show, hide, swap, flip and reorder
 * it. The constructor adds the image transparent and hidden; Show makes it visible, sets the
 * picture and runs an appearance animation, Hide animates before hiding, and Display only swaps
 * the picture. Focus and Unfocus return instructions rather than adding them.
 */
using GeneratedCommon.Drama;

namespace BrateVo.Drama.Generator
{
    public class ConceptualPortrait : ConceptualElement
    {
        public Rectangle Rectangle { get; }
        public PortraitAlignment Alignment { get; }

        /// <summary>
        /// Image element name, Name with ".Image" appended; every instruction here targets it
        /// rather than Name.
        /// </summary>
        string ImageName;

        public ConceptualPortrait(string name, InstructionBuildingContext context, Rectangle rectangle, PortraitAlignment alignment)
            : base(name, context)
        {
            ImageName = $"{name}.Image";
            Rectangle = rectangle;
            Alignment = alignment;

            // Opacity 0 as well as hidden, so Show must raise opacity through the appearance step
            // for the image to appear.
            context.AddInstruction(InstructionFactory.Sequential(
                InstructionFactory.ElementAddition(ElementType.Image, ImageName),
                InstructionFactory.Position(ImageName, Rectangle.X, Rectangle.Y),
                InstructionFactory.Size(ImageName, Rectangle.Width, Rectangle.Height),
                InstructionFactory.Order(ImageName, ActorOrderOffset),
                InstructionFactory.Opacity(ImageName, 0, 0),
                InstructionFactory.Visibility(ImageName, false),
                InstructionFactory.None()
            ));
        }

        public void Show(string actorPath, string facialPath, SpriteEffects? effects = null, int? duration = null, ActorAnimation animation = ActorAnimation.None)
        {
            // Visibility first so the appearance animation is seen; Hide reverses this order.
            Context.AddInstruction(InstructionFactory.Sequential(
                InstructionFactory.Visibility(ImageName, true),
                CreateDisplayInstruction(actorPath, facialPath, effects),
                CreateActorAppearanceInstruction(true, duration: duration, animation: animation),
                InstructionFactory.None()
            ));
        }

        public void Hide(int? duration = null, ActorAnimation animation = ActorAnimation.None)
        {
            Context.AddInstruction(InstructionFactory.Sequential(
                CreateActorAppearanceInstruction(false, duration: duration, animation: animation),
                InstructionFactory.Visibility(ImageName, false),
                InstructionFactory.None()
            ));
        }

        public void Display(string imagePath, string state, SpriteEffects? effects)
        {
            Context.AddInstruction(CreateDisplayInstruction(imagePath, state, effects));
        }

        /// <summary>
        /// Lifts the image one step above ActorOrderOffset so it ranks above unfocused portraits;
        /// the caller must add the returned instruction.
        /// </summary>
        public Instruction Focus()
        {
            return InstructionFactory.Sequential(
                InstructionFactory.Order(ImageName, ActorOrderOffset + 1),
                InstructionFactory.None()
            );
        }

        /// <summary>
        /// Restores the base order set by the constructor.
        /// </summary>
        public Instruction Unfocus()
        {
            return InstructionFactory.Sequential(
                InstructionFactory.Order(ImageName, ActorOrderOffset),
                InstructionFactory.None()
            );
        }

        private Instruction CreateDisplayInstruction(string imagePath, string state, SpriteEffects? effects)
        {
            // A null or empty state adds no state instruction.
            return InstructionFactory.Sequential(
                InstructionFactory.ActorImage(ImageName, imagePath),
                GetRotationInstruction(effects),
                !string.IsNullOrEmpty(state) ? InstructionFactory.State(ImageName, state) : InstructionFactory.None(),
                InstructionFactory.None()
            );
        }

        /// <summary>
        /// Both flips give a 180-degree rotation with (0, 0, -1), a horizontal flip (0, 1, 0), a
        /// vertical flip (1, 0, 0); with no flip nothing is added.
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
            // A null duration becomes 0; None is an instant opacity change, and an unlisted value
            // adds nothing, so Show would leave the image at opacity 0.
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

        /// <summary>
        /// Wraps one opacity change, to 1 when appearing or 0 when hiding, over duration.
        /// </summary>
        private Instruction CreateFadeInstruction(bool appeared, int duration)
        {
            return InstructionFactory.Sequential(
                InstructionFactory.Opacity(ImageName, appeared ? 1 : 0, duration)
            );
        }

        private Instruction CreateSlideInstruction(bool appeared, int? duration = 0)
        {
            // Off-position: one width left of X for Right alignment, one width right otherwise; X
            // 900, width 300 gives 600 or 1200.
            var x = Alignment == PortraitAlignment.Right ? Rectangle.X - Rectangle.Width : Rectangle.X + Rectangle.Width;

            // Appearing jumps off, turns opaque and moves in over duration; hiding moves out over
            // duration, turns transparent and snaps back to Rectangle so the next slide-in starts
            // from the right place.
            return appeared ?
                InstructionFactory.Sequential(
                    InstructionFactory.Position(ImageName, x, Rectangle.Y),
                    InstructionFactory.Opacity(ImageName, 1, 0),
                    InstructionFactory.Position(ImageName, Rectangle.X, Rectangle.Y, duration ?? 0)
                ) : InstructionFactory.Sequential(
                    InstructionFactory.Position(ImageName, x, Rectangle.Y, duration ?? 0),
                    InstructionFactory.Opacity(ImageName, 0, 0),
                    InstructionFactory.Position(ImageName, Rectangle.X, Rectangle.Y)
                );
        }
    }
}
