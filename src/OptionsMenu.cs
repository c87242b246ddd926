/*
 * Runs the options screen, moving a selection among three rows (game mode, HUD, Back) and toggling
 * MadBoxing's shared simulator and hud flags on confirm. Moves are throttled to one per 100 ms,
 * confirms to one per 200 ms through MadBoxing.timeLastSelected, and Quit returns to the main
 * menu. Draw shows the selected row in violet and each setting's active choice in green.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MadBoxing
{
    class OptionsMenu
    {
        private BoxingControls boxingControls = BoxingControls.Instance;
        /// <summary>
        /// Row index (0 game mode, 1 HUD, 2 Back), clamped to 0 through 2 rather than wrapping.
        /// </summary>
        private int selected = 0;

        private DateTime timeLastPressed;
        /// <summary>
        /// Starts true, but timeLastPressed defaults to DateTime.MinValue, so the first Update
        /// finds the delay over and accepts input.
        /// </summary>
        private bool arrowPressed = true;


        // Constructor:
        public OptionsMenu()
        {
            
        }



        public void Update(GameTime gameTime)
        {
            TimeSpan ts = DateTime.Now - this.timeLastPressed;
            if (ts.TotalMilliseconds >= 100)
            {
                this.arrowPressed = false;
            }
            if (!this.arrowPressed)
            {
                // Reset on every unlocked frame, so after a move the 100 ms lock counts from that
                // frame.
                this.timeLastPressed = DateTime.Now;
                // Change selected:
                if (BoxingControls.Instance.usePad && MadBoxing.Instance.simulator == true)
                {
                    if (this.boxingControls.CheckControls() == "UpperLeft")
                    {
                        this.selected--;
                        // Moving up from the top gives 0 minus 1, which clamps back to 0; moving
                        // down from Back stays at 2.
                        this.selected = (int)MathHelper.Clamp((float)this.selected, 0, 2);
                        this.arrowPressed = true;
                    }
                    if (this.boxingControls.CheckControls() == "LowerRight")
                    {
                        this.selected++;
                        this.selected = (int)MathHelper.Clamp((float)this.selected, 0, 2);
                        this.arrowPressed = true;
                    }
                }
                else
                {
                    if (this.boxingControls.CheckControls() == "MoveUp")
                    {
                        this.selected--;
                        this.selected = (int)MathHelper.Clamp((float)this.selected, 0, 2);
                        this.arrowPressed = true;
                    }
                    if (this.boxingControls.CheckControls() == "MoveDown")
                    {
                        this.selected++;
                        this.selected = (int)MathHelper.Clamp((float)this.selected, 0, 2);
                        this.arrowPressed = true;
                    }
                }
            }

            // UpperRight confirms in every mode; no move shares its control.
            if (this.boxingControls.CheckControls() == "UpperRight")
            {
                TimeSpan tss = DateTime.Now - MadBoxing.Instance.timeLastSelected;
                // Checks the game-wide timestamp, so a confirm is ignored within 200 ms of any
                // earlier one that set it.
                if (tss.TotalMilliseconds >= 200)
                {
                    MadBoxing.Instance.timeLastSelected = DateTime.Now;
                    switch (this.selected)
                    {
                        case 0:
                            MadBoxing.Instance.simulator = !MadBoxing.Instance.simulator;
                            // After the flag flips, BoxingControls.InitializeControls runs again
                            // when a pad is in use.
                            if (BoxingControls.Instance.usePad)
                                BoxingControls.Instance.InitializeControls();
                            break;
                        case 1:
                            MadBoxing.Instance.hud = !MadBoxing.Instance.hud;
                            break;
                        // selected stays 2, and MadBoxing keeps this one menu object, so returning
                        // to this screen starts on Back.
                        case 2:
                            MadBoxing.State = GameState.MainMenu;
                            break;
                    }
                }
            }
            else if (this.boxingControls.CheckControls() == "Quit")
            {
                MadBoxing.State = GameState.MainMenu;
            }
        }

        public void Draw(SpriteBatch spritebatch)
        {
            // The title's x is a quarter of the screen height, 195 for a height of 780.
            spritebatch.Draw(
                            LoadHelper.OptionsTextures[OptionsTextureEnum.options],
                            new Vector2(MadBoxing.Height / 4, 10),
                            Color.Red);

            // Each setting row puts its label at x 10 and its two choices at 400 and 700, each
            // stretched to 300 by 80.
            spritebatch.Draw(
                            LoadHelper.OptionsTextures[OptionsTextureEnum.game_mode],
                            new Rectangle(10, 300, 300, 80),
                            this.selected == 0 ? Color.Violet : Color.White);
            spritebatch.Draw(
                            LoadHelper.OptionsTextures[OptionsTextureEnum.arcade],
                            new Rectangle(400, 300, 300, 80),
                            !MadBoxing.Instance.simulator ? Color.Green : Color.DarkGray);
            spritebatch.Draw(
                            LoadHelper.OptionsTextures[OptionsTextureEnum.simulator],
                            new Rectangle(700, 300, 300, 80),
                            MadBoxing.Instance.simulator ? Color.Green : Color.DarkGray);


            spritebatch.Draw(
                            LoadHelper.OptionsTextures[OptionsTextureEnum.hud],
                            new Rectangle(10, 400, 300, 80),
                            this.selected == 1 ? Color.Violet : Color.White);
            spritebatch.Draw(
                            LoadHelper.OptionsTextures[OptionsTextureEnum.on],
                            new Rectangle(400, 400, 300, 80),
                            MadBoxing.Instance.hud ? Color.Green : Color.DarkGray);
            spritebatch.Draw(
                            LoadHelper.OptionsTextures[OptionsTextureEnum.off],
                            new Rectangle(700, 400, 300, 80),
                            !MadBoxing.Instance.hud ? Color.Green : Color.DarkGray);



            

            // The leading spaces push the Back text right of x 800; it is dark violet when not
            // selected.
            spritebatch.DrawString(
                            LoadHelper.Fonts[FontEnum.Arial22],
                            "           Back",
                            new Vector2(800, 600),
                            this.selected == 2 ? Color.Violet : Color.DarkViolet);
        }

    }
}
