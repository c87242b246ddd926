// Stand-in for the outside XnaInput library's pad axes: a Generator gives the analog value of one
// stick axis (-1 to 1) or trigger (0 to 1) of a pad's current state.
using System;
using Microsoft.Xna.Framework.Input;

namespace XnaInput.Pad
{
    public class Generator
    {
        private readonly Func<GamePadState, float> axis;

        public Generator(Func<GamePadState, float> axis)
        {
            this.axis = axis;
        }

        public float Read(GamePadState state)
        {
            return axis(state);
        }
    }

    public static class ThumbSticks
    {
        public static class Left
        {
            public static readonly Func<GamePadState, float> X = state => state.ThumbSticks.Left.X;
            public static readonly Func<GamePadState, float> Y = state => state.ThumbSticks.Left.Y;
        }

        public static class Right
        {
            public static readonly Func<GamePadState, float> X = state => state.ThumbSticks.Right.X;
            public static readonly Func<GamePadState, float> Y = state => state.ThumbSticks.Right.Y;
        }
    }

    public static class Triggers
    {
        public static readonly Func<GamePadState, float> Left = state => state.Triggers.Left;
        public static readonly Func<GamePadState, float> Right = state => state.Triggers.Right;
    }
}
