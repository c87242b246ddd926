/*
 * A short-lived sprite drawn at a fixed spot and rotated about its centre, which starts shrinking
 * after its duration and reports itself dead once small.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MadBoxing
{
    class HitEffect
    {
        float height;
        float width;

        Rectangle rect;

        Texture2D texture;

        Color color;
        Vector2 origin;
        float angle;

        Vector2 direction;
        Random random;

        bool Alive;

        float step;
        int directionIndex;

        int duration;
        DateTime timeCreated;

        public HitEffect(Color newColor, Vector2 position, TextureEnum newTexture)
        {
            this.texture = LoadHelper.Textures[newTexture];
            this.height = texture.Height;
            this.width = texture.Width;

            this.color = newColor;

            this.origin.X = width / 2;
            this.origin.Y = height / 2;

            this.Alive = true;
            this.step = 0;

            this.duration = 1;

            // The effect starts at the texture's native size, and because origin is the texture
            // centre, rect's X and Y mark where the centre is drawn.
            this.rect = new Rectangle((int)position.X, (int)position.Y, (int)this.width, (int)this.height);
            this.timeCreated = DateTime.Now;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(this.texture, this.rect, null, this.color, this.angle, this.origin, SpriteEffects.None, 0.0f);
        }

        public void Update(GameTime gameTime)
        {
            TimeSpan ts = DateTime.Now - this.timeCreated;
            // TimeSpan.Seconds is only the seconds component, which equals the whole elapsed
            // seconds within the first minute; with duration 1, shrinking begins after one second.
            if (ts.Seconds >= this.duration)
            {
                // Each update past the duration divides both sides by 1.5, e.g. a width of 120
                // becomes 80, 53, 35, then 23, which is under 30, so Alive turns false.
                this.rect.Height = (int)(this.rect.Height / 1.5f);
                this.rect.Width = (int)(this.rect.Width / 1.5f);
                if (this.rect.Width < 30)
                    this.Alive = false;
            }
        }

        /// <summary>
        /// Uses the original texture size, not the shrunk rect, and counts the effect as outside
        /// only when it lies wholly past a screen edge.
        /// </summary>
        public bool CheckIfOutside()
        {
            if (this.rect.X + width > 0 && this.rect.X < MadBoxing.Width
                && this.rect.Y + height > 0 && this.rect.Y < MadBoxing.Height)
            {
                return false;
            }
            else
                return true;
        }

        public bool IsAlive()
        {
            return this.Alive;
        }
    }
}
