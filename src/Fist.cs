/*
 * Animates and draws one boxing glove and reports what it does to the shared BoxingRing state.
 * PlayClip starts an animation clip only while the glove is idle, setting the ring's player status
 * and asking the enemy to react. Update advances the animation, drops back to Idle near the clip's
 * end and registers a player hit once per punch at its midpoint. Draw applies a mirror for the
 * right side, plus the stored rotation, scale and position, to each skinned bone before rendering.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;

namespace MadBoxing
{
    public class Fist
    {
        private Model currentModel;
        private AnimationPlayer animationPlayer;

        private Vector3 Translation;
        private Vector3 Rotation;
        private float Scale;
        /// <summary>
        /// Only the exact value "right" mirrors the model in Draw; any other value draws it
        /// unmirrored.
        /// </summary>
        private string Side;

        private AnimationClip clip;
        private SkinningData skinningData;

        private DateTime clipStarted = DateTime.MinValue;
        private bool clip_finnished = true;
        private bool temp_bool;
        /// <summary>
        /// The animation currently playing; PlayClip compares against it to ignore requests that
        /// arrive mid-punch.
        /// </summary>
        private BoxingRing.Animations oldAnimation;


        public Fist(Vector3 new_Translation, Vector3 new_Rotation, float new_Scale, string new_Side)
        {
            Translation = new_Translation;
            Rotation = new_Rotation;
            Scale = new_Scale;
            Side = new_Side;


            currentModel = LoadHelper.Models[ModelEnum.Fist];
            skinningData = currentModel.Tag as SkinningData;
            animationPlayer = new AnimationPlayer(skinningData);

            oldAnimation = BoxingRing.Animations.Idle;
            // Goes through PlayClip with the current value Idle, which also sets the ring's player
            // status to Idle and stamps clipStarted.
            PlayClip(oldAnimation);

            clip = skinningData.AnimationClips["Idle"];

            //play clip
            animationPlayer.StartClip(clip);

            temp_bool = true;


        }
        public void PlayClip(BoxingRing.Animations newAnimation)
        {
            // Requests made while a Jab, Hook or Block is still running are dropped, so a new move
            // begins only after Update has returned the glove to Idle.
            if (oldAnimation == BoxingRing.Animations.Idle)
            {
                // Re-arms the single impact for the new clip.
                temp_bool = true;
                oldAnimation = newAnimation;

                switch (newAnimation)
                {
                    case BoxingRing.Animations.Block:
                        BoxingRing.Instance.playerStatus = BoxingRing.PlayerState.Block;
                        BoxingRing.Instance.EnemyReactToBlock(40);
                        break;
                    case BoxingRing.Animations.Jab:
                    case BoxingRing.Animations.Hook:
                        BoxingRing.Instance.playerStatus = BoxingRing.PlayerState.Attack;
                        BoxingRing.Instance.EnemyReactToAttack();
                        break;
                    case BoxingRing.Animations.Idle:
                        BoxingRing.Instance.playerStatus = BoxingRing.PlayerState.Idle;
                        break;
                }

                // The enum member's name must match a clip key in the model's skinning data; for
                // example, Jab looks up the "Jab" clip.
                clip = skinningData.AnimationClips[newAnimation.ToString()];

                //play clip
                animationPlayer.StartClip(clip);
                clipStarted = DateTime.Now;

                clip_finnished = false;
            }

        }



        public void Update(GameTime gameTime)
        {
            // The end and impact checks below use wall-clock time since clipStarted, not this game
            // time.
            animationPlayer.Update(gameTime.ElapsedGameTime, true, Matrix.Identity);

            // Ends the clip 30 ms early and returns to Idle, so a clip of 600 ms is treated as
            // done after 570 ms.
            // An idle fist loops its clip and leaves the shared player status to the other fist.
            if (oldAnimation != BoxingRing.Animations.Idle && (DateTime.Now - clipStarted).TotalMilliseconds > (clip.Duration.TotalMilliseconds - 30))
            {
                clip_finnished = true;
                oldAnimation = BoxingRing.Animations.Idle;
                PlayClip(oldAnimation);
            }
            // Impact lands at the clip's midpoint, e.g. 300 ms into a 600 ms jab, only from the fist
            // that punches, and temp_bool limits it to once per clip.
            if ((DateTime.Now - clipStarted).TotalMilliseconds > (clip.Duration.TotalMilliseconds / 2) && BoxingRing.Instance.playerStatus == BoxingRing.PlayerState.Attack
                && (oldAnimation == BoxingRing.Animations.Jab || oldAnimation == BoxingRing.Animations.Hook) && temp_bool)
            {
                temp_bool = false;
                BoxingRing.Instance.RegisterImpactFrom(BoxingRing.Roles.Player);
            }

        }

        public void Draw(Matrix view, Matrix projection)
        {
            Matrix[] bones = animationPlayer.GetSkinTransforms();

            Matrix[] transforms = new Matrix[currentModel.Bones.Count];
            currentModel.CopyAbsoluteBoneTransformsTo(transforms);



            for (int i = 0; i < bones.Length; i++)
            {

                // A negative X scale mirrors the mesh so one model serves both hands.
                if (Side == "right")
                    bones[i] *= Matrix.CreateScale(-1.0f, 1.0f, 1.0f);


                // Matrices multiply left to right, so each bone is mirrored, then rotated about X,
                // Y and Z in that order, scaled, and finally placed at Translation facing forward.
                bones[i] *= Matrix.CreateRotationX(Rotation.X)
                    * Matrix.CreateRotationY(Rotation.Y)
                    * Matrix.CreateRotationZ(Rotation.Z)
                    * Matrix.CreateScale(Scale)
                    * Matrix.CreateWorld(Translation, Vector3.Forward, Vector3.Up);
            }




            foreach (ModelMesh mesh in currentModel.Meshes)
            {
                foreach (SkinnedEffect effect in mesh.Effects)
                {
                    // The model's effects must be SkinnedEffects or this loop's cast fails.
                    effect.SetBoneTransforms(bones);
                    effect.View = view;
                    effect.Projection = projection;
                }

                mesh.Draw();
            }
        }
    }
}
