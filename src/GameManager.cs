/*
 * Wraps the BoxingRing singleton, initializing it on construction and forwarding each per-frame
 * update and draw call to it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MadBoxing
{
    class GameManager
    {
        private BoxingRing BoxingRing;

        
        public GameManager()
        {     
            BoxingRing = BoxingRing.Instance;
            // Each new GameManager reruns InitializeAll on the same shared ring.
            BoxingRing.InitializeAll();
            
            
        }

        
        public void Update(GameTime gameTime)
	    {
            BoxingRing.Update(gameTime);        
        }



        public void Draw(SpriteBatch spriteBatch)
        {
            BoxingRing.Draw(spriteBatch);
        }
    }
}
