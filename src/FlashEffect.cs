using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MadBoxing
{
    /// <summary>
    /// Full-screen border overlay shown after the player is hit, until a countdown from 5000 runs
    /// out.
    /// </summary>
    class FlashEffect
    {
        private Texture2D texture;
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
            // Subtracts the millisecond part of total game time, not the frame delta, so the
            // amount taken each frame varies between 0 and 999.
            elapsedTime -= gameTime.TotalGameTime.Milliseconds;
            if (elapsedTime <= 0)
            {
                return true;
            }
            return false;
        }
    }
}
