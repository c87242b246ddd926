/*
 * Tracks the seconds since Initialize, ends the game once a 60-second round has passed, and draws
 * both health bars and a countdown. The private constructor fetches textures from LoadHelper, so
 * the first read of Instance must come after LoadHelper.Load.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MadBoxing
{
    public sealed class HUD
    {
        private static volatile HUD instance = null;
        private static object syncRoot = new Object();

        private Texture2D playerHealthbar;
        private Texture2D enemyHealthbar;

        private DateTime startTime;
        public int currentTime;
        
        private HUD()
        {
            this.playerHealthbar = LoadHelper.Textures[TextureEnum.healthbar];
            this.enemyHealthbar = LoadHelper.Textures[TextureEnum.healthbar];
        }

        public static HUD Instance
        {
            get 
            {
                // Double-checked locking: the outer test skips the lock once the HUD exists, and
                // the inner test stops two threads from both constructing it.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new HUD();
                    }
                }

                return instance;
            }
        }

        public void Initialize()
        {
            this.startTime = DateTime.Now;
        }

        public void Update(GameTime gameTime)
        {
            // Elapsed time comes from the wall clock rather than gameTime, truncated to whole
            // seconds.
            this.currentTime = (int)(DateTime.Now - startTime).TotalSeconds;

            // Matches only while the truncated count is exactly 60, so EndGame can run on each
            // update during that second.
            if (this.currentTime == 60)
            {
                MadBoxing.Instance.EndGame(MadBoxing.Reason.TimeUp);
            }
        }

        /// <summary>
        /// Each bar is a red fill taken from the texture's lower 30-pixel strip, with width scaled
        /// by HP out of 100, then the upper strip in white over it; e.g. 50 HP on a 200-pixel
        /// texture gives a 100-pixel fill.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, int playerHP, int enemyHP)
        {
            // Player:
            spriteBatch.Draw(this.playerHealthbar,
                            new Rectangle(30, 30, (int)(this.playerHealthbar.Width * (playerHP / 100.0)), 34),
                            new Rectangle(0, 30, this.playerHealthbar.Width, 30),
                            Color.Red);
            spriteBatch.Draw(this.playerHealthbar,
                            new Rectangle(30, 30, this.playerHealthbar.Width, 34),
                            new Rectangle(0, 0, this.playerHealthbar.Width, 30),
                            Color.White);


            // Enemy:
            spriteBatch.Draw(this.playerHealthbar,
                            new Rectangle(MadBoxing.Width - this.enemyHealthbar.Width - 30, 30, (int)(this.enemyHealthbar.Width * (enemyHP / 100.0)), 30),
                            new Rectangle(0, 30, this.enemyHealthbar.Width, 30),
                            Color.Red);
            spriteBatch.Draw(this.playerHealthbar,
                            new Rectangle(MadBoxing.Width - this.enemyHealthbar.Width - 30, 30, this.enemyHealthbar.Width, 30),
                            new Rectangle(0, 0, this.enemyHealthbar.Width, 30),
                            Color.White);


            // Shows the remaining seconds; e.g. 15 seconds in shows TIME:45.
            spriteBatch.DrawString(LoadHelper.Fonts[FontEnum.Arial22],
                                    "TIME:" + (60 - this.currentTime).ToString(),
                                    new Vector2((MadBoxing.Width / 2) - 50, 30),
                                    Color.White);
        }

    }
}
