/*
 * Maps player one's keyboard or gamepad inputs to named boxing controls and turns the current
 * input into one control name per call. A single lazily created instance owns the InputManager.
 * Its constructor picks the keyboard layout, and InitializeControls binds names such as UpperLeft
 * to keys, buttons, triggers or stick axes, depending on usePad and the simulator flag.
 * CheckControls then polls those names in a fixed priority order, and callers compare the returned
 * string against the same names.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XnaInput;
using XnaInput.Pad;

namespace MadBoxing
{
    public sealed class BoxingControls
    {

        /// <summary>
        /// Shared input source; the names bound in InitializeControls must match the names queried
        /// in CheckControls.
        /// </summary>
        public InputManager Input;
        /// <summary>
        /// Chooses between the gamepad and keyboard bindings in InitializeControls, and sets how
        /// MoveUp and MoveDown are read in CheckControls.
        /// </summary>
        public bool usePad;

        #region Singleton Pattern
        /// <summary>
        /// Volatile so the double-checked lock in Instance sees a fully built object from another
        /// thread.
        /// </summary>
        private static volatile BoxingControls instance = null;
        private static object syncRoot = new Object();

        public static BoxingControls Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again inside the lock because another thread may have created
                        // the instance while this one waited.
                        if (instance == null)
                            instance = new BoxingControls(MadBoxing.Instance);
                    }
                }

                return instance;
            }
        }

        private BoxingControls(MadBoxing madboxing)
        {
            Input = new InputManager(madboxing);
            // Starts on the keyboard layout; after usePad changes, InitializeControls must run
            // again to bind the pad names.
            usePad = false;
            InitializeControls();

        }

        #endregion

        public void InitializeControls()
        {
            if (usePad)
            {
                // Simulator pad layout: face buttons and the d-pad stand in for the four punches,
                // and only the right stick's X axis drives a control.
                if (MadBoxing.Instance.simulator)
                {
                    Input.AssignControl(PlayerIndex.One, "UpperLeft", Buttons.A);
                    Input.AssignControl(PlayerIndex.One, "LowerLeft", Buttons.B);
                    Input.AssignControl(PlayerIndex.One, "UpperRight", Buttons.DPadDown);
                    Input.AssignControl(PlayerIndex.One, "LowerRight", Buttons.DPadUp);
                    Input.AssignControl(PlayerIndex.One, "DefendLeft", new Generator(ThumbSticks.Right.X));
                    Input.AssignControl(PlayerIndex.One, "Quit", Buttons.Start);
                }
                else
                {
                    Input.AssignControl(PlayerIndex.One, "Quit", Buttons.Start);
                    // Triggers and sticks are bound through Generator objects, so their
                    // ControlState can be a range rather than a pressed value; MoveUp and MoveDown
                    // share the left stick's Y axis with Dodge.
                    Input.AssignControl(PlayerIndex.One, "UpperLeft", new Generator(Triggers.Left));
                    Input.AssignControl(PlayerIndex.One, "LowerLeft", Buttons.LeftShoulder);
                    Input.AssignControl(PlayerIndex.One, "UpperRight", new Generator(Triggers.Right));
                    Input.AssignControl(PlayerIndex.One, "LowerRight", Buttons.RightShoulder);
                    Input.AssignControl(PlayerIndex.One, "StraightPunch", new Generator(ThumbSticks.Right.Y));
                    Input.AssignControl(PlayerIndex.One, "Dodge", new Generator(ThumbSticks.Left.Y));
                    Input.AssignControl(PlayerIndex.One, "DefendRight", Buttons.B);
                    Input.AssignControl(PlayerIndex.One, "DefendLeft", Buttons.X);
                    Input.AssignControl(PlayerIndex.One, "MoveUp", new Generator(ThumbSticks.Left.Y));
                    Input.AssignControl(PlayerIndex.One, "MoveDown", new Generator(ThumbSticks.Left.Y));
                }
            }
            else
            {
                Input.AssignControl(PlayerIndex.One, "Quit", Keys.Escape);
                Input.AssignControl(PlayerIndex.One, "UpperLeft", Keys.NumPad7);
                Input.AssignControl(PlayerIndex.One, "LowerLeft", Keys.NumPad1);
                Input.AssignControl(PlayerIndex.One, "UpperRight", Keys.NumPad9);
                Input.AssignControl(PlayerIndex.One, "LowerRight", Keys.NumPad3);
                Input.AssignControl(PlayerIndex.One, "StraightPunch", Keys.NumPad5);
                Input.AssignControl(PlayerIndex.One, "DodgeLeft", Keys.Left);
                Input.AssignControl(PlayerIndex.One, "DodgeRight", Keys.Right);
                Input.AssignControl(PlayerIndex.One, "DefendRight", Keys.NumPad6);
                Input.AssignControl(PlayerIndex.One, "DefendLeft", Keys.NumPad4);
                Input.AssignControl(PlayerIndex.One, "MoveUp", Keys.Up);
                Input.AssignControl(PlayerIndex.One, "MoveDown", Keys.Down);
            }
        }

        /// <summary>
        /// Returns a string represantation of pressed control button
        /// </summary>
        /// <returns></returns>
        public string CheckControls()
        {
            // Empty when no bound control is active, so callers compare against specific names.
            string state = "";
            if (Input.ControlState(PlayerIndex.One, "Quit") == 1)
            {
                state = "Quit";
            }
            // Later matches overwrite earlier ones: a punch or block replaces Quit, and a dodge or
            // move overrides both. Holding NumPad7 and Up on the keyboard returns MoveUp.
            if (Input.ControlState(PlayerIndex.One, "UpperLeft") == 1)
            {
                state = "UpperLeft";
            }
            else if (Input.ControlState(PlayerIndex.One, "LowerLeft") == 1)
            {
                state = "LowerLeft";
            }
            else if (Input.ControlState(PlayerIndex.One, "UpperRight") == 1)
            {
                state = "UpperRight";
            }
            else if (Input.ControlState(PlayerIndex.One, "LowerRight") == 1)
            {
                state = "LowerRight";
            }
            else if (Input.ControlState(PlayerIndex.One, "StraightPunch") == 1)
            {
                state = "StraightPunch";
            }
            else if (Input.ControlState(PlayerIndex.One, "DefendRight") == 1)
            {
                state = "DefendRight";
            }
            else if (Input.ControlState(PlayerIndex.One, "DefendLeft") == 1)
            {
                state = "DefendLeft";
            }
            if (!usePad)
            {
                if (Input.ControlState(PlayerIndex.One, "DodgeLeft") == 1)
                {
                    state = "DodgeLeft";
                }
                else if (Input.ControlState(PlayerIndex.One, "DodgeRight") == 1)
                {
                    state = "DodgeRight";
                }
                else if (Input.ControlState(PlayerIndex.One, "MoveUp") == 1)
                {
                    state = "MoveUp";
                }
                else if (Input.ControlState(PlayerIndex.One, "MoveDown") == 1)
                {
                    state = "MoveDown";
                }
            }
            else
            {
                // On the pad both names read the same stick axis, so the sign decides: a positive
                // value means MoveUp and a negative one means MoveDown. Keyboard controls are
                // compared against exactly 1.
                if (Input.ControlState(PlayerIndex.One, "MoveUp") > 0)
                {
                    state = "MoveUp";
                }
                else if (Input.ControlState(PlayerIndex.One, "MoveDown") < 0)
                {
                    state = "MoveDown";
                }

            }
            return state;
        }

    } // End Class
}
