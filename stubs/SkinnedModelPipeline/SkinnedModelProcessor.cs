// Stand-in for the outside SkinnedModel library's content processor: builds a model that draws
// with SkinnedEffect and puts its skeleton and clips, as SkinningData, into the model's Tag.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using SkinnedModel;

namespace SkinnedModelPipeline
{
    [ContentProcessor(DisplayName = "Skinned Model Processor")]
    public class SkinnedModelProcessor : ModelProcessor
    {
        public override MaterialProcessorDefaultEffect DefaultEffect
        {
            get { return MaterialProcessorDefaultEffect.SkinnedEffect; }
            set { }
        }

        public override ModelContent Process(NodeContent input, ContentProcessorContext context)
        {
            BoneContent skeleton = MeshHelper.FindSkeleton(input);
            if (skeleton == null)
                throw new InvalidContentException("The model has no skeleton.", input.Identity);
            // Unlike the SkinnedModel library's processor, which throws when the flattened
            // skeleton has more bones than SkinnedEffect.MaxBones, this stub makes no such check.
            IList<BoneContent> bones = MeshHelper.FlattenSkeleton(skeleton);

            Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
            foreach (KeyValuePair<string, AnimationContent> animation in skeleton.Animations)
            {
                List<Keyframe> keyframes = new List<Keyframe>();
                foreach (KeyValuePair<string, AnimationChannel> channel in animation.Value.Channels)
                {
                    int bone = bones.IndexOf(bones.First(b => b.Name == channel.Key));
                    keyframes.AddRange(channel.Value.Select(k => new Keyframe(bone, k.Time, k.Transform)));
                }
                clips.Add(animation.Key, new AnimationClip(animation.Value.Duration,
                    keyframes.OrderBy(k => k.Time).ToList()));
            }

            ModelContent model = base.Process(input, context);
            model.Tag = new SkinningData(clips,
                bones.Select(b => b.Transform).ToList(),
                bones.Select(b => Matrix.Invert(b.AbsoluteTransform)).ToList(),
                bones.Select(b => bones.IndexOf(b.Parent as BoneContent)).ToList());
            return model;
        }
    }
}
