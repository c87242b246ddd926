/*
 * Keeps the on-screen hit words and at most one full-screen flash, through a shared instance.
 * BoxingRing calls CreateEffect and CreateFlashEffect when a punch lands, and calls Update and
 * then Draw each frame. Update advances every word, drops the words that report they are no longer
 * alive, and clears the flash when its timer runs out. Draw paints the words and then the flash
 * over them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace MadBoxing
{
    public sealed class EffectsManager
    {
        //effectsMenager fields
        private List<HitEffect> effectsList;
        /// <summary>
        /// Holds six tints, and each new word gets one of them at random with equal odds.
        /// </summary>
        private List<Color> colorsList;
        /// <summary>
        /// Order matters: CreateEffect picks by index, 0 to 7 for "nice" and 8 to 13 for "bad", so
        /// inserting or reordering entries changes which words each side shows.
        /// </summary>
        private List<TextureEnum> texturesList;
        private List<EmotionsPositiveEnum> EmotionsPositive;
        private List<EmotionsNegativeEnum> EmotionsNegative;
        /// <summary>
        /// Holds seven border textures, and CreateFlashEffect picks one of them with equal odds.
        /// </summary>
        private List<TextureEnum> flashEffectsList;
        private FlashEffect flashEffect;
        float circle = 2 * MathHelper.Pi;
        private Random random;


        /// <summary>
        /// The random source is seeded from the current millisecond.
        /// </summary>
        private EffectsManager()
        {
            //effectsMenager constructor
            effectsList = new List<HitEffect>();
            colorsList = new List<Color>();
            EmotionsPositive = new List<EmotionsPositiveEnum>();
            EmotionsNegative = new List<EmotionsNegativeEnum>();
            texturesList = new List<TextureEnum>();
            flashEffectsList = new List<TextureEnum>();
            colorsList.Add(Color.White);
            colorsList.Add(Color.Red);
            colorsList.Add(Color.Green);
            colorsList.Add(Color.Yellow);
            colorsList.Add(Color.Blue);
            colorsList.Add(Color.HotPink);
            random = new Random(System.DateTime.Now.Millisecond);
            texturesList.Add(TextureEnum.argh);
            texturesList.Add(TextureEnum.bang);
            texturesList.Add(TextureEnum.boom);
            texturesList.Add(TextureEnum.owned);
            texturesList.Add(TextureEnum.pow);
            texturesList.Add(TextureEnum.punch);
            texturesList.Add(TextureEnum.pwnt);
            texturesList.Add(TextureEnum.kaboom);
            texturesList.Add(TextureEnum.buu);
            texturesList.Add(TextureEnum.fail);
            texturesList.Add(TextureEnum.lame);
            texturesList.Add(TextureEnum.loser);
            texturesList.Add(TextureEnum.ouch);
            texturesList.Add(TextureEnum.boo);
            texturesList.Add(TextureEnum.kod);
            texturesList.Add(TextureEnum.winned);
            texturesList.Add(TextureEnum.winner);
            flashEffectsList.Add(TextureEnum.border1);
            flashEffectsList.Add(TextureEnum.border2);
            flashEffectsList.Add(TextureEnum.border3);
            flashEffectsList.Add(TextureEnum.border4);
            flashEffectsList.Add(TextureEnum.border5);
            flashEffectsList.Add(TextureEnum.border6);
            flashEffectsList.Add(TextureEnum.border7);
        }

        //static methods for intance construction
        private static volatile EffectsManager instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses the same double-checked locking as AI.Instance.
        /// </summary>
        public static EffectsManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new EffectsManager();
                    }
                }

                return instance;
            }
        }

        public void CreateEffect(string type)
        {
                // Only one call in three shows a word, because Next(3) must return 1 out of 0, 1
                // and 2. A type other than "nice" or "bad" adds nothing, even when the roll
                // passes.
                int rand2 = random.Next(3);
                if (rand2 == 1)
                {
                    // Next(-250, 250) gives -250 to 249, so x lands within 250 pixels of the
                    // screen center. y lands 100 to 299 pixels below the center.
                    Vector2 pos = new Vector2(MadBoxing.Width/2 + random.Next(-250,250), MadBoxing.Height/2 + random.Next(100,300));
                    float rotation = random.Next(360);
                    float tangentalVelocity = random.Next(-45, 45);
                    tangentalVelocity = MathHelper.ToRadians(tangentalVelocity) % circle;

                    // Next has an exclusive upper bound: (0, 8) picks the eight positive words, 0 to 7,
                    // and (8, 14) the six negative ones, 8 to 13; kod, winned and winner are never
                    // chosen here.
                    if (type.Equals("nice"))
                        effectsList.Add(new HitEffect(colorsList[random.Next(colorsList.Count)], pos,
                            texturesList[random.Next(0, 8)]));
                    else if (type.Equals("bad"))
                        effectsList.Add(new HitEffect(colorsList[random.Next(colorsList.Count)], pos,
                            texturesList[random.Next(8, 14)]));
                }
        }

        /// <summary>
        /// A new flash replaces any current one, so its 5000 ms timer starts over.
        /// </summary>
        public void CreateFlashEffect()
        {
            flashEffect = new FlashEffect(flashEffectsList[random.Next(flashEffectsList.Count)]);
        }

        public void Update(GameTime gameTime)
        {

            // Words are updated in a foreach before any removal, because removing from a List
            // during a foreach throws.
            if (effectsList.Count > 0)
            {
                foreach (HitEffect hitEffect in effectsList)
                    hitEffect.Update(gameTime);
            }

            // i advances only when an entry is kept, because RemoveAt shifts the next entry into
            // slot i. Advancing after a removal would skip that entry.
            for (int i = 0; i < effectsList.Count; )
            {
                if (!effectsList[i].IsAlive())
                {
                    effectsList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }


            if (flashEffect != null)
            {
                // FlashEffect.Update returns true once its time is used up, and the flash is then
                // dropped.
                if (flashEffect.Update(gameTime))
                {
                    flashEffect = null;
                    GC.Collect();
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Words are drawn first so the flash covers them.
            foreach (HitEffect hitEffect in effectsList)
                hitEffect.Draw(spriteBatch);

            if (flashEffect != null)
            {
                flashEffect.Draw(spriteBatch);
            }
        }
        private void ShowAnimation()
        {
            
        }
    }
}
