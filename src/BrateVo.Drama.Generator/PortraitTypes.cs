/*
 * Options for portraits: which side a portrait sits on, how it appears or disappears, and flag
 * values for flipping its sprite, plus helpers that read those flags from a nullable value.
 */
using System;

namespace GeneratedCommon.Drama
{
    public enum PortraitAlignment
    {
        Left,
        Right,
    }

    public enum ActorAnimation
    {
        None,
        Fade,
        Slide,
    }

    [Flags]
    public enum SpriteEffects
    {
        None = 0,
        FlipHorizontally = 1,
        FlipVertically = 2,
    }

    public static class SpriteEffectsExtensions
    {
        /// <summary>
        /// A null value counts as no flip; with both flags set (value 3), both helpers return true.
        /// </summary>
        public static bool IsFlipHorizontally(this SpriteEffects? effects) => effects.HasValue && effects.Value.HasFlag(SpriteEffects.FlipHorizontally);
        public static bool IsFlipVertically(this SpriteEffects? effects) => effects.HasValue && effects.Value.HasFlag(SpriteEffects.FlipVertically);
    }
}
