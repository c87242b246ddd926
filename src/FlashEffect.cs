/*
 * Covers the screen with one texture until 5000 ms of game time pass. Update returns true once the
 * time is up, so its owner can drop it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MadBoxing
{
    class FlashEffect
    {
        private Texture2D texture;
        /// <summary>
        /// Milliseconds left. The last frame can take it below zero by that frame's overshoot.
        /// </summary>
        private float elapsedTime = 5000;

        public FlashEffect(TextureEnum newTexture)
        {
            texture = LoadHelper.Textures[newTexture];
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, new Rectangle(0, 0, MadBoxing.Width, MadBoxing.Height), Color.White);
        }

        public bool Update(GameTime gameTime)
        {
            // Counts down by the frame's elapsed milliseconds.
            elapsedTime -= (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (elapsedTime <= 0)
            {
                return true;
            }
            return false;
        }
    }
}
