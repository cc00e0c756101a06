/*
 * Base for dialog-based windows that keeps the layout rectangle and routes text and background
 * settings to DialogName.
 */
using BrateVo.Drama.PrimitiveTypes;

namespace BrateVo.Drama.Generator
{
    public abstract class ConceptualWindow : ConceptualElement
    {
        public Rectangle Rectangle { get; }
        /// <summary>
        /// Set to the element name here; a subclass can override it with its own backing value, and
        /// the setters below then act on that element instead, such as the inner dialog of a
        /// captioned window.
        /// </summary>
        protected virtual string DialogName { get; }

        public ConceptualWindow(string name, InstructionBuildingContext context, Rectangle rectangle)
            : base(name, context)
        {
            Rectangle = rectangle;
            DialogName = name;
        }

        public virtual void SetFont(int fontSize)
        {
            Context.AddInstruction(InstructionFactory.DialogFont(DialogName, fontSize));
        }

        public virtual void SetTextColor(Color color)
        {
            Context.AddInstruction(InstructionFactory.DialogTextColor(DialogName, color));
        }

        public virtual void SetTextAlignment(HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment)
        {
            Context.AddInstruction(InstructionFactory.DialogTextAlignment(DialogName, horizontalAlignment, verticalAlignment));
        }

        public virtual void SetBackground(string backgroundImage, Color color)
        {
            Context.AddInstruction(InstructionFactory.DialogBackground(DialogName, backgroundImage, color));
        }
    }
}
