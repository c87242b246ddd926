using System.Collections.Generic;
using System.Reflection;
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
    }
}
