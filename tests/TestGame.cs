using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The game is one singleton with a window, so its tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MadBoxing.Tests
{
    /// <summary>
    /// Runs the game as Program creates it, a frame at a time, with the keys that MonoGame's
    /// Keyboard reports set directly, since frames run this way read no window events.
    /// </summary>
    static class TestGame
    {
        /// <summary>
        /// The first frame also runs Initialize and LoadContent.
        /// </summary>
        public static MadBoxing Frame(params Keys[] keys)
        {
            MadBoxing game = MadBoxing.Instance;
            // The window's platform hands Keyboard this list when the game is created.
            List<Keys> keysDown = (List<Keys>)typeof(Keyboard)
                .GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            keysDown.Clear();
            keysDown.AddRange(keys);
            game.RunOneFrame();
            return game;
        }

        /// <summary>
        /// Waits out the menus' 100 ms move and 200 ms choice limits, then presses the keys for a frame.
        /// </summary>
        public static void Press(params Keys[] keys)
        {
            Thread.Sleep(210);
            Frame(keys);
        }

        /// <summary>
        /// Runs frames for the given time, or until the condition holds.
        /// </summary>
        public static void Play(int milliseconds, Func<bool> until = null)
        {
            DateTime start = DateTime.Now;
            while ((DateTime.Now - start).TotalMilliseconds < milliseconds && (until == null || !until()))
                Frame();
        }

        /// <summary>
        /// A fresh match on the match screen, set up as GameManager sets one up, with every roll of
        /// the AI giving aiRoll; its first frame is left to the caller.
        /// </summary>
        public static BoxingRing StartMatch(int aiRoll)
        {
            Frame();
            BoxingRing.Instance.InitializeAll();
            SetPrivate(AI.Instance, "random", new ScriptedRandom(aiRoll));
            MadBoxing.State = GameState.Game;
            return BoxingRing.Instance;
        }

        /// <summary>
        /// Puts the controls in simulator pad mode, with keypad 7, 1, 9 and 3 standing in for the
        /// pad's buttons bound to UpperLeft, LowerLeft, UpperRight and LowerRight, as no pad is here.
        /// </summary>
        public static void SimulatorPad(bool on)
        {
            BoxingControls controls = BoxingControls.Instance;
            MadBoxing.Instance.simulator = on;
            controls.usePad = on;
            controls.InitializeControls();
            if (on)
            {
                controls.Input.AssignControl(PlayerIndex.One, "UpperLeft", Keys.NumPad7);
                controls.Input.AssignControl(PlayerIndex.One, "LowerLeft", Keys.NumPad1);
                controls.Input.AssignControl(PlayerIndex.One, "UpperRight", Keys.NumPad9);
                controls.Input.AssignControl(PlayerIndex.One, "LowerRight", Keys.NumPad3);
            }
        }

        /// <summary>
        /// What the last frame drew, row by row.
        /// </summary>
        public static Color[] Screen()
        {
            Color[] pixels = new Color[MadBoxing.Width * MadBoxing.Height];
            MadBoxing.Instance.GraphicsDevice.GetBackBufferData(pixels);
            return pixels;
        }

        public static T Private<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void SetPrivate(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
        }
    }

    /// <summary>
    /// Gives the scripted values in turn, each kept within the asked range, then keeps giving the last.
    /// </summary>
    class ScriptedRandom : Random
    {
        private readonly Queue<int> values;
        private int last;

        public ScriptedRandom(params int[] values)
        {
            this.values = new Queue<int>(values);
        }

        public override int Next(int maxValue)
        {
            return Next(0, maxValue);
        }

        public override int Next(int minValue, int maxValue)
        {
            if (values.Count > 0)
                last = values.Dequeue();
            return Math.Clamp(last, minValue, maxValue - 1);
        }
    }
}
