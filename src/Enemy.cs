/*
 * Animates and draws the enemy boxer's skinned model and turns its clips into match events. Each
 * frame, Update advances the animation and lets AI.Think choose a move. It forces Idle when a clip
 * is nearly over and starts a random jab once an idle spell has lasted delay seconds. Halfway
 * through an attack clip, it reports one hit on the player to BoxingRing. Clip changes go through
 * PlayClip, which acts only from Idle, sets BoxingRing.enemyStatus to match and restarts the clip
 * clock.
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
    public class Enemy
    {
        private Model currentModel;
        private AnimationPlayer animationPlayer;
        private Vector3 Translation, Rotation;
        private float Scale;
        private string Side;
        /// <summary>
        /// MinValue makes the first elapsed check large, so the first Update restarts Idle.
        /// </summary>
        private DateTime clipStarted = DateTime.MinValue;
        private AnimationClip clip;
        private SkinningData skinningData;
        private Random random;
        /// <summary>
        /// Stays true until the current clip's impact is reported. PlayClip sets it again for each
        /// new clip, so an attack lands at most once.
        /// </summary>
        private Boolean temp_bool;
        /// <summary>
        /// The clip now playing. PlayClip ignores requests unless this is Idle.
        /// </summary>
        private BoxingRing.EnemyAnimations oldAnimation;
        private AI ai;
        /// <summary>
        /// Stores, in whole seconds counted from DateTime's zero point, when the current idle spell
        /// began.
        /// </summary>
        private long idleStartTime;
        private Boolean hitted = false;
        /// <summary>
        /// Seconds of idle before a jab: 5 for the first spell, then 0 to 2 for each new Idle.
        /// </summary>
        private int delay;
        public Enemy(Vector3 new_Translation, Vector3 new_Rotation, float new_Scale,string new_Side)
        {
            Translation = new_Translation;
            Rotation = new_Rotation;
            Scale = new_Scale;
            Side = new_Side;
            currentModel = LoadHelper.Models[ModelEnum.Enemy];
            skinningData = currentModel.Tag as SkinningData;
            animationPlayer = new AnimationPlayer(skinningData);
            oldAnimation = BoxingRing.EnemyAnimations.Idle;
            clip = skinningData.AnimationClips["Idle"];
            animationPlayer.StartClip(clip);
            ai = AI.Instance;
            idleStartTime = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
            random = new Random(System.DateTime.Now.Millisecond);
            delay = 5;
            temp_bool = true;
        }


        /// <summary>
        /// A request made while another clip plays is dropped, so a jab cannot cut into a block.
        /// Update sets oldAnimation to Idle before asking for Idle, so that request always goes
        /// through.
        /// </summary>
        public void PlayClip(BoxingRing.EnemyAnimations newAnimation)
        {
            if (oldAnimation == BoxingRing.EnemyAnimations.Idle)
            {
                temp_bool = true;
                oldAnimation = newAnimation;
                switch (newAnimation)
                {
                    case BoxingRing.EnemyAnimations.Block:
                        BoxingRing.Instance.enemyStatus = BoxingRing.EnemyStatus.Block;
                        BoxingRing.Instance.EnemyReactToBlock(60);
                        break;
                    case BoxingRing.EnemyAnimations.Right_Jab:
                    case BoxingRing.EnemyAnimations.Left_Jab:
                        BoxingRing.Instance.enemyStatus = BoxingRing.EnemyStatus.Attack;
                        break;
                    case BoxingRing.EnemyAnimations.Idle:
                        idleStartTime = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                        BoxingRing.Instance.enemyStatus = BoxingRing.EnemyStatus.Idle;
                        // Next(0, 3) gives 0, 1 or 2. With 0, the next Update starts a jab at
                        // once.
                        delay = random.Next(0, 3);
                        break;
                    case BoxingRing.EnemyAnimations.Hitted:
                        BoxingRing.Instance.enemyStatus = BoxingRing.EnemyStatus.Hitted;
                        break;
                }
                // The clip is found by the enum member's name, so the model must have clips named
                // Block, Hitted, Right_Jab, Left_Jab and Idle.
                clip = skinningData.AnimationClips[newAnimation.ToString()];
                hitted = false;
                animationPlayer.StartClip(clip);
                clipStarted = DateTime.Now;
            }
        }
        public void Update(GameTime gameTime)
        {
            animationPlayer.Update(gameTime.ElapsedGameTime, true, Matrix.Identity);

            ai.Think(this);
            // Treats the clip as finished 20 ms before its end and returns to Idle.
            if ((DateTime.Now - clipStarted).TotalMilliseconds > clip.Duration.TotalMilliseconds - 20)
            {
                oldAnimation = BoxingRing.EnemyAnimations.Idle;
                PlayClip(oldAnimation);
            }
            // Counts whole seconds passed since idle began, in a count that does not wrap.
            if (DateTime.Now.Ticks / TimeSpan.TicksPerSecond - idleStartTime >= delay)
            {
                if (random.Next(2) == 1)
                    PlayClip(BoxingRing.EnemyAnimations.Left_Jab);
                else
                    PlayClip(BoxingRing.EnemyAnimations.Right_Jab);
            }
            // The impact lands once the attack clip is half played. For example, a 600 ms jab
            // reports its hit after 300 ms.
            if ((DateTime.Now - clipStarted).TotalMilliseconds > clip.Duration.TotalMilliseconds / 2
                && BoxingRing.Instance.enemyStatus == BoxingRing.EnemyStatus.Attack && temp_bool)
            {
                temp_bool = false;
                BoxingRing.Instance.RegisterImpactFrom(BoxingRing.Roles.Enemy);
            }
                   
        }

        public void Draw(Matrix view, Matrix projection)
        {
            // Folds the world placement into every bone matrix: first the mirror when Side is
            // "right", then rotations about X, Y and Z, then the scale, then a move to
            // Translation.
            Matrix[] bones = animationPlayer.GetSkinTransforms();

            Matrix[] transforms = new Matrix[currentModel.Bones.Count];
            currentModel.CopyAbsoluteBoneTransformsTo(transforms);
            for(int i = 0; i<bones.Length;i++)
            {
                if (Side == "right")
               bones[i] *= Matrix.CreateScale(-1, 1, 1);
                bones[i] *= Matrix.CreateRotationX(Rotation.X) * Matrix.CreateRotationY(Rotation.Y) * Matrix.CreateRotationZ(Rotation.Z) * Matrix.CreateScale(Scale) * Matrix.CreateWorld(Translation, Vector3.Forward, Vector3.Up);
            }
            foreach (ModelMesh mesh in currentModel.Meshes)
            {
               // The model's effects must be SkinnedEffect, or the cast in this foreach throws.
               foreach (SkinnedEffect effect in mesh.Effects)
                {
                    effect.SetBoneTransforms(bones);

                    effect.View = view;
                    effect.Projection = projection;
                }
                mesh.Draw();
            }
         }
      }
}
