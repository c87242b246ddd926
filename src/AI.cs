/*
 * Chooses the enemy's moves at random through one shared instance. Enemy.Update calls Think each
 * frame, and Enemy.PlayClip calls ReactToBlock after the enemy starts a block. Every choice ends
 * in a call to Enemy.PlayClip.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MadBoxing
{
    public sealed class AI
    {
        private enum behaviour{defendLeft,defendRight, attack};
        BoxingRing.PlayerState playerStatus;
        private static volatile AI instance = null;
        private static object syncRoot = new Object();
        Random random;

        private AI()
        {
            random = new Random(System.DateTime.Now.Millisecond);
        }

        /// <summary>
        /// Uses double-checked locking: the volatile field and the second null test inside the lock
        /// keep two threads from each building an instance.
        /// </summary>
        public static AI Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new AI();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Acts only while the player is Idle. Once enemy HP is 30 or less, it asks for a block
        /// when Next(100) gives 51 to 99, which is 49 times in 100.
        /// </summary>
        public void Think(Enemy enemy)
        {
            playerStatus = BoxingRing.Instance.playerStatus;
            if (playerStatus != BoxingRing.PlayerState.Idle)
                return;
            if (BoxingRing.Instance.enemyHP <= 30 && random.Next(100) > 50)
            {
                enemy.PlayClip(BoxingRing.EnemyAnimations.Block);
            }
        }

        /// <summary>
        /// Next(100) &lt;= probabilty passes for probabilty + 1 of the 100 values, so 60 passes 61
        /// times in 100. A passing roll then picks either jab with equal odds.
        /// </summary>
        public void ReactToBlock(Enemy enemy, int probabilty)
        {
            if (random.Next(100) <= probabilty)
            {
                if (random.Next(2) == 1)
                    enemy.PlayClip(BoxingRing.EnemyAnimations.Left_Jab);
                else
                    enemy.PlayClip(BoxingRing.EnemyAnimations.Right_Jab);   
            }
        }
    
        /// <summary>
        /// Blocks on 81 of 100 rolls, since Next(100) &lt;= 80 counts both 0 and 80.
        /// </summary>
        public void ReactToAttack(Enemy enemy)
        {
            if (random.Next(100) <= 80)
            {
                enemy.PlayClip(BoxingRing.EnemyAnimations.Block);
            }
        }
        public void ReactToIdle(Enemy enemy)
        {

        }

    }
}
