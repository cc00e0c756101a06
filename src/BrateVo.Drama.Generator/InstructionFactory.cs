/*
 * Builds every instruction node. Each method's name becomes the node's kind through nameof, so
 * renaming a method changes the rendered output. Leaf instructions get an empty child array, while
 * Sequential and Parallel take no arguments and hold child instructions instead. Overloads that
 * share a kind differ only by trailing arguments, such as a duration or a parent element name.
 */
using BrateVo.Drama.PrimitiveTypes;

namespace BrateVo.Drama
{
    public static class InstructionFactory
    {
        /// <summary>
        /// An empty child array, not null, keeps Instruction.ToString working on leaves.
        /// </summary>
        static Instruction Create(string kind, params object[] arguments) => new Instruction(kind, arguments, new Instruction[0]);

        /// <summary>
        /// Sequential and Parallel are argument-free containers whose kind names how their children
        /// are grouped.
        /// </summary>
        public static Instruction Sequential(params Instruction[] instructions) => new Instruction(nameof(Sequential), new object[0], instructions);
        public static Instruction Parallel(params Instruction[] instructions) => new Instruction(nameof(Parallel), new object[0], instructions);
        /// <summary>
        /// None is a placeholder leaf; the tests show it filling slots where no rotation, state or
        /// sound step is needed.
        /// </summary>
        public static Instruction None() => Create(nameof(None));

        public static Instruction ElementAddition(ElementType type, string name) => Create(nameof(ElementAddition), type, name);
        /// <summary>
        /// The three-argument form names a parent element, as when a caption and a dialog are added
        /// inside a panel.
        /// </summary>
        public static Instruction ElementAddition(ElementType type, string name, string parentName) => Create(nameof(ElementAddition), type, name, parentName);
        public static Instruction ElementRemoves(string name) => Create(nameof(ElementRemoves), name);

        public static Instruction Visibility(string name, bool isVisible) => Create(nameof(Visibility), name, isVisible);
        public static Instruction Opacity(string name, double opacity, int duration) => Create(nameof(Opacity), name, opacity, duration);
        public static Instruction Order(string name, int order) => Create(nameof(Order), name, order);
        public static Instruction Position(string name, int x, int y) => Create(nameof(Position), name, x, y);
        /// <summary>
        /// The overload with a duration is the animated move; the tests use it to slide a portrait
        /// back to its resting place.
        /// </summary>
        public static Instruction Position(string name, int x, int y, int duration) => Create(nameof(Position), name, x, y, duration);
        public static Instruction Size(string name, int width, int height) => Create(nameof(Size), name, width, height);
        /// <summary>
        /// The tests express flips as a 180-degree turn around an axis: horizontal about (0, 1, 0),
        /// vertical about (1, 0, 0), both about (0, 0, -1).
        /// </summary>
        public static Instruction Rotation(string name, double degree, double x, double y, double z) => Create(nameof(Rotation), name, degree, x, y, z);

        public static Instruction DialogMessage(string name, string message, int waitDuration) => Create(nameof(DialogMessage), name, message, waitDuration);
        /// <summary>
        /// The fadeDuration form is used by narration for every message after the first.
        /// </summary>
        public static Instruction DialogMessage(string name, string message, int waitDuration, int fadeDuration) => Create(nameof(DialogMessage), name, message, waitDuration, fadeDuration);
        public static Instruction DialogFont(string name, int fontSize) => Create(nameof(DialogFont), name, fontSize);
        public static Instruction DialogTextColor(string name, Color color) => Create(nameof(DialogTextColor), name, color);
        public static Instruction DialogBackground(string name, string backgroundImage, Color color) => Create(nameof(DialogBackground), name, backgroundImage, color);
        public static Instruction DialogMargin(string name, int left, int top, int right, int bottom) => Create(nameof(DialogMargin), name, left, top, right, bottom);
        public static Instruction DialogTextAlignment(string name, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment) => Create(nameof(DialogTextAlignment), name, horizontalAlignment, verticalAlignment);

        public static Instruction ActorImage(string name, string imagePath) => Create(nameof(ActorImage), name, imagePath);
        public static Instruction State(string name, string state) => Create(nameof(State), name, state);
        public static Instruction PlaySound(string voice) => Create(nameof(PlaySound), voice);
        public static Instruction StopSound(string voice) => Create(nameof(StopSound), voice);

        public static Instruction Shake(string name, double distance, int duration) => Create(nameof(Shake), name, distance, duration);
        public static Instruction Fade(string name, double opacity, int duration) => Create(nameof(Fade), name, opacity, duration);

        public static Instruction WaitReaction() => Create(nameof(WaitReaction));
        /// <summary>
        /// The array is wrapped in a new object array so it stays a single argument. Passed bare,
        /// array covariance would let params spread each item into its own argument. It renders as
        /// "[B1 -&gt; GoLeft, B2 -&gt; GoRight]".
        /// </summary>
        public static Instruction WaitReaction(SelectionItemLoadProcedure[] selectionItems) => Create(nameof(WaitReaction), new object[] { selectionItems });
        public static Instruction LoadProcedure() => Create(nameof(LoadProcedure));
    }
}
