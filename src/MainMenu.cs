/*
 * Runs the main menu: it moves a three-item cursor, confirms a choice and draws the buttons and
 * the high score list. Update reads the control name from BoxingControls and moves the cursor with
 * a 100 ms repeat delay. On UpperRight it switches MadBoxing.State, after a separate 200 ms gate
 * shared through MadBoxing.Instance. Draw highlights the selected button and lists every stored
 * high score.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MadBoxing
{


    class MainMenu
    {

        private BoxingControls boxingControls = BoxingControls.Instance;
        /// <summary>
        /// Cursor index clamped to 0 to 2: 0 starts the game, 1 opens options, 2 exits.
        /// </summary>
        private int selected = 0;
        bool arrowPressed = true;
        /// <summary>
        /// Starts at DateTime's default, so the first frame finds more than 100 ms passed and
        /// accepts input at once.
        /// </summary>
        DateTime timeLastPressed;

        public void Update(GameTime gameTime)
        {
            // Repeat delay: after a move, arrowPressed stays true until 100 ms have passed, so
            // holding Down steps at most about ten times a second.
            if ((DateTime.Now - timeLastPressed).TotalMilliseconds >= 100)
            {
                arrowPressed = false;
            }

            if (!arrowPressed)
            {
                // Restamped on every idle frame, so the 100 ms is counted from the frame of the
                // move.
                timeLastPressed = DateTime.Now;

                // With a pad in simulator mode, UpperLeft and LowerRight move the cursor instead
                // of MoveUp and MoveDown.
                if (MadBoxing.Instance.simulator == true && boxingControls.usePad)
                {

                    if (BoxingControls.Instance.CheckControls() == "UpperLeft")
                    {
                        selected--;
                        // Clamping stops at the ends rather than wrapping; for example, moving up
                        // from 0 gives -1, which is clamped back to 0.
                        selected = (int)MathHelper.Clamp((float)selected, 0, 2);
                        // Softening and adding the timer
                        arrowPressed = true;
                    }
                    if (BoxingControls.Instance.CheckControls() == "LowerRight")
                    {
                        selected++;
                        selected = (int)MathHelper.Clamp((float)selected, 0, 2);
                        // Softening and adding the timer
                        arrowPressed = true;
                    }

                }
                else
                {
                    if (BoxingControls.Instance.CheckControls() == "MoveUp")
                    {
                        selected--;
                        selected = (int)MathHelper.Clamp((float)selected, 0, 2);

                        arrowPressed = true;
                    }
                    if (BoxingControls.Instance.CheckControls() == "MoveDown")
                    {
                        selected++;
                        selected = (int)MathHelper.Clamp((float)selected, 0, 2);

                        arrowPressed = true;
                    }
                }
            }

            // UpperRight confirms the choice in every mode, so no move shares its control.
            if (BoxingControls.Instance.CheckControls() == "UpperRight")
            {
                // The 200 ms gate uses a time stored on the game instance, so a recent selection
                // recorded there also blocks this one.
                if ((DateTime.Now - MadBoxing.Instance.timeLastSelected).TotalMilliseconds >= 200)
                {
                    MadBoxing.Instance.timeLastSelected = DateTime.Now;

                    switch (selected)
                    {
                        case 0:
                            //Start Game
                            MadBoxing.State = GameState.Game;
                            // The match clock starts when the match does, not when it was set up.
                            HUD.Instance.Initialize();
                            break;
                        case 1:
                            MadBoxing.State = GameState.OptionsMenu;
                            break;
                        case 2:
                            MadBoxing.State = GameState.Exit;
                            break;

                    }
                }
            }

        }

        public void Draw(SpriteBatch spritebatch)
        {
            spritebatch.DrawString(LoadHelper.Fonts[FontEnum.Arial42], "MadBoxing", new Vector2(200, 40), Color.Red);

            // button start
            spritebatch.Draw(LoadHelper.OptionsTextures[OptionsTextureEnum.start_game], new Rectangle(600, 420, 300, 80), selected == 0 ? Color.Violet : Color.White);

            // button options menu
            spritebatch.Draw(LoadHelper.OptionsTextures[OptionsTextureEnum.options], new Rectangle(600, 520, 300, 80), selected == 1 ? Color.Violet : Color.White);

            // button exit game
            spritebatch.Draw(LoadHelper.OptionsTextures[OptionsTextureEnum.flee], new Rectangle(600, 620, 300, 80), selected == 2 ? Color.Violet : Color.White);

            spritebatch.DrawString(LoadHelper.Fonts[FontEnum.Arial22], "HIGHSCORES", new Vector2(150, 200), Color.White);

            int count = 0;
            int yOffset = 30;

            // Values are read by count, so the list is drawn in its stored order; the third score
            // appears at y 290 as "3 - score".
            foreach (int i in MadBoxing.Instance.listHighScores)
            {

                spritebatch.DrawString(LoadHelper.Fonts[FontEnum.Arial22], (count + 1).ToString() +
                    " - " + MadBoxing.Instance.listHighScores[count].ToString(), new Vector2(150, 200 + yOffset), Color.White);


                yOffset += 30;
                count++;
            }


        }
    }
}
