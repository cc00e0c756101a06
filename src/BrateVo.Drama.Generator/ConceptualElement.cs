/*
 * Base for every scene object that emits instructions: it holds the element name and the shared
 * context, defines order bands per kind of element, and offers visibility, shake and fade effects
 * on the named element.
 */
namespace BrateVo.Drama.Generator
{
    public abstract class ConceptualElement
    {
        /// <summary>
        /// Order bands are kept far apart so a focus step of +1 never reaches the next kind's band.
        /// </summary>
        protected const int BackgroundOrderOffset = 0;
        protected const int ActorOrderOffset = 100;
        protected const int MessageWindowOrderOffset = 200;
        protected const int CaptionOrderOffset = 300;
        protected const int BranchOrderOffset = 1000;
        protected const int NarrationOrderOffset = 2000;

        public string Name { get; }
        public InstructionBuildingContext Context { get; }

        public ConceptualElement(string name, InstructionBuildingContext context)
        {
            Name = name;
            Context = context;
        }

        public virtual void SetVisibility(bool isVisible) => Context.AddInstruction(InstructionFactory.Visibility(Name, isVisible));

        /// <summary>
        /// Passing true appends a reaction wait right after the effect instruction.
        /// </summary>
        public virtual void Shake(double distance, bool isWaitReactionAfterEffect = false, int duration = 0)
        {
            Context.AddInstruction(InstructionFactory.Shake(Name, distance, duration));
            if (isWaitReactionAfterEffect)
            {
                Context.AddInstruction(InstructionFactory.WaitReaction());
            }
        }

        public virtual void Fade(double opacity, bool isWaitReactionAfterEffect = false, int duration = 0)
        {
            Context.AddInstruction(InstructionFactory.Fade(Name, opacity, duration));
            if (isWaitReactionAfterEffect)
            {
                Context.AddInstruction(InstructionFactory.WaitReaction());
            }
        }
    }
}
