using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MadBoxing.Tests
{
    public class MenuTests
    {
        [Fact]
        public void MainMenuMovesOverItsThreeChoicesStoppingAtTheEndsAndKeypadNineChooses()
        {
            TestGame.Frame();
            MadBoxing.State = GameState.MainMenu;
            TestGame.Press(Keys.Up);
            TestGame.Press(Keys.Up);
            // Two Ups put the cursor on the top row wherever it began. Of the three Downs, two
            // reach Exit at the bottom and the third shows the cursor stops there.
            TestGame.Press(Keys.Down);
            TestGame.Press(Keys.Down);
            TestGame.Press(Keys.Down);
            TestGame.Press(Keys.NumPad9);
            Assert.Equal(GameState.Exit, MadBoxing.State);

            // Set back before a frame closes the game.
            MadBoxing.State = GameState.MainMenu;
            // The cursor is still on Exit, so one Up reaches Options.
            TestGame.Press(Keys.Up);
            TestGame.Press(Keys.NumPad9);
            Assert.Equal(GameState.OptionsMenu, MadBoxing.State);

            MadBoxing.State = GameState.MainMenu;
            TestGame.Press(Keys.Up);
            TestGame.Press(Keys.Up);
            TestGame.Press(Keys.NumPad9);
            Assert.Equal(GameState.Game, MadBoxing.State);

            // The simulator pad moves with UpperLeft and LowerRight and chooses with UpperRight.
            try
            {
                // Inside try/finally so a failed assert cannot leave the shared game in simulator
                // pad mode for later tests.
                TestGame.SimulatorPad(true);
                MadBoxing.State = GameState.MainMenu;
                // Keypad 3 stands for LowerRight and moves down, from the top row to Exit in two
                // steps.
                TestGame.Press(Keys.NumPad3);
                TestGame.Press(Keys.NumPad3);
                TestGame.Press(Keys.NumPad9);
                Assert.Equal(GameState.Exit, MadBoxing.State);

                MadBoxing.State = GameState.MainMenu;
                TestGame.Press(Keys.NumPad7);
                TestGame.Press(Keys.NumPad9);
                Assert.Equal(GameState.OptionsMenu, MadBoxing.State);
            }
            finally
            {
                TestGame.SimulatorPad(false);
            }
        }

        [Fact]
        public void OptionsToggleGameModeAndHudAndGoBackByBackOrEscape()
        {
            MadBoxing game = TestGame.Frame();
            // Kept so the toggles made here can be undone at the end; every test shares this game.
            bool simulator = game.simulator, hud = game.hud;
            MadBoxing.State = GameState.OptionsMenu;
            TestGame.Press(Keys.Up);
            TestGame.Press(Keys.Up);
            TestGame.Press(Keys.NumPad9);
            Assert.Equal(!simulator, game.simulator);
            TestGame.Press(Keys.Down);
            TestGame.Press(Keys.NumPad9);
            Assert.Equal(!hud, game.hud);
            // Back lies two rows below the HUD row; leaving by it keeps the HUD toggle.
            TestGame.Press(Keys.Down);
            TestGame.Press(Keys.Down);
            TestGame.Press(Keys.NumPad9);
            Assert.Equal(GameState.MainMenu, MadBoxing.State);
            Assert.Equal(!hud, game.hud);

            MadBoxing.State = GameState.OptionsMenu;
            TestGame.Press(Keys.Escape);
            Assert.Equal(GameState.MainMenu, MadBoxing.State);

            // The simulator pad reaches the HUD and Back rows too.
            try
            {
                TestGame.SimulatorPad(true);
                MadBoxing.State = GameState.OptionsMenu;
                TestGame.Press(Keys.NumPad3);
                TestGame.Press(Keys.NumPad3);
                TestGame.Press(Keys.NumPad9);
                Assert.Equal(GameState.MainMenu, MadBoxing.State);

                MadBoxing.State = GameState.OptionsMenu;
                // Keypad 7 moves up onto the HUD row, and choosing it undoes the earlier toggle.
                TestGame.Press(Keys.NumPad7);
                TestGame.Press(Keys.NumPad9);
                Assert.Equal(hud, game.hud);
            }
            finally
            {
                TestGame.SimulatorPad(false);
            }
            game.simulator = simulator;
            game.hud = hud;
        }
    }
}
