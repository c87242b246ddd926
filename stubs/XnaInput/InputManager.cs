// Stand-in for the outside XnaInput library, which no registry serves: named controls bound to a
// key, a pad button or a pad axis, read from MonoGame's Keyboard and GamePad each time they are asked.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using XnaInput.Pad;

namespace XnaInput
{
    public class InputManager
    {
        private readonly Dictionary<(PlayerIndex, string), Func<float>> controls =
            new Dictionary<(PlayerIndex, string), Func<float>>();

        /// <summary>
        /// The game is taken as the library's callers hand it in; the state is read straight from
        /// MonoGame, so nothing of the game is needed.
        /// </summary>
        public InputManager(Game game)
        {
        }

        /// <summary>
        /// Assigning a name again replaces its binding.
        /// </summary>
        public void AssignControl(PlayerIndex player, string name, Keys key)
        {
            controls[(player, name)] = () => Keyboard.GetState().IsKeyDown(key) ? 1 : 0;
        }

        public void AssignControl(PlayerIndex player, string name, Buttons button)
        {
            controls[(player, name)] = () => GamePad.GetState(player).IsButtonDown(button) ? 1 : 0;
        }

        public void AssignControl(PlayerIndex player, string name, Generator generator)
        {
            controls[(player, name)] = () => generator.Read(GamePad.GetState(player));
        }

        /// <summary>
        /// 1 while a bound key or button is down, else 0; an axis as the pad reports it; 0 for a
        /// name that has no binding.
        /// </summary>
        public float ControlState(PlayerIndex player, string name)
        {
            Func<float> read;
            return controls.TryGetValue((player, name), out read) ? read() : 0;
        }
    }
}
