/*
 * Holds the state of one match behind a shared instance: the two fists, the enemy, both statuses
 * and both HP values. InitializeAll must run before Update or Draw, because the fists and the
 * enemy exist only after it. Each frame, Update checks for a winner and turns the input string
 * into fist clips. It then updates every part, clamps HP to 0 to 100 and updates the HUD. Draw
 * renders the background, then the 3D models, then the effects and the HUD. Landed punches reach
 * RegisterImpactFrom, which moves HP and raises text and flash effects.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SkinnedModel;
namespace MadBoxing
{
    public sealed class BoxingRing
    {
        public enum Roles { Player, Enemy };
        public enum PlayerState { Idle, Block, Attack, Hitted }
        public enum EnemyStatus { Idle, Block, Attack, Hitted }
        public enum Animations { Idle, Jab, Hook, Block }
        /// <summary>
        /// Enemy.PlayClip looks up the model clip by each member's name through ToString, so
        /// renaming a member needs a clip with the new name.
        /// </summary>
        public enum EnemyAnimations { Idle, Block, Hitted, Right_Jab, Left_Jab }
        private static volatile BoxingRing instance = null;
        private static object syncRoot = new Object();


        private BoxingControls boxingControls = BoxingControls.Instance;
        EffectsManager effectsManager = EffectsManager.Instance;
        /// <summary>
        /// Draw aims the camera at the origin from 20 units along X. The enemy is placed at -10 on
        /// X, which puts it 30 units in front.
        /// </summary>
        private Vector3 CameraPosition = new Vector3(20, 000, 0);


        //Left fist position
        public PlayerState playerStatus;
        /// <summary>
        /// Enemy.PlayClip keeps this in step with the enemy's current clip. RegisterImpactFrom
        /// reads it to decide whether a player punch was blocked.
        /// </summary>
        public EnemyStatus enemyStatus;
        public Roles roles;
        private Fist LeftFist;
        public Vector3 TranslationLeft = new Vector3(-1, -22, 7),
                       RotationLeft = new Vector3(0, MathHelper.ToRadians(90), 0);
        public float ScaleLeft = 1;

        //Right fist position
        private Fist RightFist;
        public Vector3 TranslationRight = new Vector3(-1, -22, -7),
                       RotationRight = new Vector3(0, MathHelper.ToRadians(90), 0);
        public float ScaleRight = 1;

        //Enemy

        private Enemy Enemy;
        public DateTime sinceStart;
        private String input;
        /// <summary>
        /// Both HP values start at 0 here, and InitializeAll sets them to 100. Update then holds
        /// them within 0 to 100.
        /// </summary>
        public int playerHP = 0;
        public int enemyHP = 0;
        private String attack;
        

        private BoxingRing()
        {
        }

        /// <summary>
        /// Builds new fists and a new enemy, so calling it again starts a fresh match at full HP.
        /// The Enemy constructor reads the loaded enemy model, so content must be loaded first.
        /// </summary>
        public void InitializeAll()
        {
            //Initialize fists
            LeftFist = new Fist(new Vector3(-1, -24, 7),
                new Vector3(MathHelper.ToRadians(5), MathHelper.ToRadians(90), 0), 1, "left");
            RightFist = new Fist(new Vector3(-1, -24, -7),
               new Vector3(MathHelper.ToRadians(5), MathHelper.ToRadians(90), 0), 1, "right");
            Enemy = new Enemy(new Vector3(-10, -3, 0),
                new Vector3(0, MathHelper.ToRadians(90), MathHelper.ToRadians(90)), 1, "enemy");

            playerStatus = PlayerState.Idle;
            enemyStatus = EnemyStatus.Idle;
            roles = Roles.Player;
            enemyStatus = EnemyStatus.Idle;
            playerStatus = PlayerState.Idle;
            playerHP = 100;
            enemyHP = 100;
            sinceStart = DateTime.Now;
            HUD.Instance.Initialize();
        }

        //For singleton
        public static BoxingRing Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new BoxingRing();
                    }
                }

                return instance;
            }
        }

        public void EnemyReactToAttack()
        {
            AI.Instance.ReactToAttack(Enemy);
        }

        /// <summary>
        /// Forwards to the AI with this ring's enemy. probability is a percent chance, as used by
        /// AI.ReactToBlock.
        /// </summary>
        public void EnemyReactToBlock(int probability)
        {
            AI.Instance.ReactToBlock(Enemy, probability);
        }


        public void Update(GameTime gameTime)
        {
            // The end check runs before the clamp, so a hit that drives HP below zero ends the
            // game one frame later. For example, 5 HP minus 9 gives -4, the clamp makes it 0, and
            // the next Update sees 0. EndGame is called without returning, so the rest of this
            // frame still runs.
            if (playerHP == 0)
                MadBoxing.Instance.EndGame(MadBoxing.Reason.EnemyWon);
            else if (enemyHP == 0)
                MadBoxing.Instance.EndGame(MadBoxing.Reason.PlayerWon);
            HandleInput();
            LeftFist.Update(gameTime);
            RightFist.Update(gameTime);
            Enemy.Update(gameTime);
            effectsManager.Update(gameTime);
            playerHP = (int) MathHelper.Clamp(playerHP, 0, 100);
            enemyHP = (int) MathHelper.Clamp(enemyHP, 0, 100);
            HUD.Instance.Update(gameTime);
        }

        /// <summary>
        /// Expects spriteBatch to be begun already by the caller. It ends the batch for the 3D pass
        /// and begins it again for the effects and HUD, so the batch is open on return.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            //Initialize
            float aspectRatio = (float)MadBoxing.Width / (float)MadBoxing.Height;
            // The camera, a 45 degree field of view at the window's aspect ratio, and a 1 to 10000
            // depth range are rebuilt on each call.
            Matrix view = Matrix.CreateLookAt(CameraPosition,
                                           new Vector3(0.0f, 0.00f, 0.0f),
                                           Vector3.Up);
            Matrix projection = Matrix.CreatePerspectiveFieldOfView(
                                               MathHelper.ToRadians(45.0f),
                                                                    aspectRatio,
                                                                    1.0f, 10000.0f);

            //Draw fists
            spriteBatch.Draw(LoadHelper.Textures[TextureEnum.background], new Rectangle(0, 0,
                        MadBoxing.Width, MadBoxing.Height), Color.White);
            spriteBatch.End();
            // SpriteBatch changes device state, so depth testing is restored here for the models.
            // Culling is turned off so faces draw whatever their winding.
            MadBoxing.Instance.graphics.GraphicsDevice.RasterizerState = RasterizerState.CullNone;
            MadBoxing.Instance.graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            Enemy.Draw(view,projection);
            RightFist.Draw(view, projection);
            LeftFist.Draw(view, projection);
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            effectsManager.Draw(spriteBatch);


            //Draw HUD
            if (MadBoxing.Instance.hud)
            {
                HUD.Instance.Draw(spriteBatch, playerHP, enemyHP);
            }
        }
       


        /// <summary>
        /// Compares the string from BoxingControls.CheckControls against fixed names. A string that
        /// matches none of them does nothing.
        /// </summary>
        private void HandleInput()
        {
            //Input Analizer
            input = boxingControls.CheckControls();
            //Punches
            if (input == "Quit")
            {
                // Sends the game to the main menu. The match state itself is left as it is.
                MadBoxing.State = GameState.MainMenu;
            }
            else if (input == "UpperLeft")
            {
                LeftFist.PlayClip(Animations.Hook);
            }
            else if (input == "LowerLeft")
            {
                LeftFist.PlayClip(Animations.Jab);
            }
            else if (input == "UpperRight")
            {
                RightFist.PlayClip(Animations.Hook);
            }
            else if (input == "LowerRight")
            {
                RightFist.PlayClip(Animations.Jab);
            }
            else if (input == "StraightPunch")
            {

            }
            //Movement
            else if (input == "DodgeLeft")
            {

            }
            else if (input == "DodgeRight")
            {

            }
            //Defend
            else if (input == "DefendRight")
            {
                RightFist.PlayClip(Animations.Block);
            }
            else if (input == "DefendLeft")
            {
                LeftFist.PlayClip(Animations.Block);
            }
        }
        /// <summary>
        /// The hit sound plays on every impact, blocked or not. role names who threw the punch:
        /// Enemy hurts the player, and Player hurts the enemy.
        /// </summary>
        public void RegisterImpactFrom(Roles role)
        {
            MadBoxing.Instance.playAudio("hit");
            switch (role)
            {
                case Roles.Enemy:
                    if (playerStatus == PlayerState.Block)
                    {
                        effectsManager.CreateEffect("nice");
                        // A blocked enemy punch gives the player back 1 HP and shows a positive
                        // word.
                        playerHP++;
                    }
                    else
                    {
                        effectsManager.CreateEffect("bad");
                        // An unblocked enemy punch costs 9 HP. From 100, eleven such hits leave
                        // the player at 1, and the twelfth gives -8, which Update clamps to 0.
                        playerHP -= 9;
                        effectsManager.CreateFlashEffect();
                    }
                    break;
                case Roles.Player:
                    if (enemyStatus == EnemyStatus.Block)
                    {
                        effectsManager.CreateEffect("bad");
                        // A blocked player punch heals the enemy by 4 HP.
                        enemyHP += 4;
                    }
                    else
                    {
                        // An unblocked player punch costs the enemy 7 HP. From 100, fourteen hits
                        // leave 2, and the fifteenth gives -5, which Update clamps to 0.
                        enemyHP -= 7;
                        effectsManager.CreateEffect("nice");
                        // The Hitted clip starts only if the enemy is idle, because Enemy.PlayClip
                        // ignores requests while another clip plays.
                        Enemy.PlayClip(EnemyAnimations.Hitted);
                    }
                    break;
            }
        }
    }
}
