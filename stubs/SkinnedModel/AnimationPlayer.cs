// Stand-in for the outside SkinnedModel library's player: poses a skeleton from a looping clip.
using System;
using Microsoft.Xna.Framework;

namespace SkinnedModel
{
    public class AnimationPlayer
    {
        private readonly SkinningData skinningData;
        private readonly Matrix[] boneTransforms;
        private readonly Matrix[] worldTransforms;
        private readonly Matrix[] skinTransforms;
        private AnimationClip clip;
        private TimeSpan currentTime;

        public AnimationPlayer(SkinningData skinningData)
        {
            this.skinningData = skinningData;
            int bones = skinningData.BindPose.Count;
            boneTransforms = new Matrix[bones];
            worldTransforms = new Matrix[bones];
            skinTransforms = new Matrix[bones];
        }

        public void StartClip(AnimationClip clip)
        {
            this.clip = clip;
            currentTime = TimeSpan.Zero;
        }

        /// <summary>
        /// Moves the clip to the given time, or on by it, looping past the clip's end, and poses
        /// every bone at that time with the root placed by rootTransform.
        /// </summary>
        public void Update(TimeSpan time, bool relativeToCurrentTime, Matrix rootTransform)
        {
            if (relativeToCurrentTime)
                time += currentTime;
            if (clip.Duration > TimeSpan.Zero)
                time = TimeSpan.FromTicks(time.Ticks % clip.Duration.Ticks);
            currentTime = time;

            skinningData.BindPose.CopyTo(boneTransforms);
            foreach (Keyframe keyframe in clip.Keyframes)
            {
                if (keyframe.Time > currentTime)
                    break;
                boneTransforms[keyframe.Bone] = keyframe.Transform;
            }

            for (int bone = 0; bone < boneTransforms.Length; bone++)
            {
                int parent = skinningData.SkeletonHierarchy[bone];
                worldTransforms[bone] = boneTransforms[bone] * (parent < 0 ? rootTransform : worldTransforms[parent]);
                skinTransforms[bone] = skinningData.InverseBindPose[bone] * worldTransforms[bone];
            }
        }

        /// <summary>
        /// A copy of the skin transforms of the last Update, which the caller may change.
        /// </summary>
        public Matrix[] GetSkinTransforms()
        {
            return (Matrix[])skinTransforms.Clone();
        }
    }
}
