// Stand-in for the skinned models' art, which does not exist: reads a plain-text placeholder model
// and builds a box on a two-bone skeleton, with one clip per line. Lines are
//   box minX minY minZ maxX maxY maxZ
//   <clip name> <seconds> <offset x> <offset y> <offset z>
// and a clip moves the box by its offset from a quarter to three quarters of its length. The box is
// skinned with the one-colour PNG of the same name beside the file.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;

namespace SkinnedModelPipeline
{
    [ContentImporter(".placeholder", DisplayName = "Placeholder Model Importer", DefaultProcessor = "SkinnedModelProcessor")]
    public class PlaceholderModelImporter : ContentImporter<NodeContent>
    {
        public override NodeContent Import(string filename, ContentImporterContext context)
        {
            NodeContent root = new NodeContent { Name = Path.GetFileNameWithoutExtension(filename) };
            BoneContent skeleton = new BoneContent { Name = "Root" };
            BoneContent hand = new BoneContent { Name = "Hand" };
            skeleton.Children.Add(hand);
            root.Children.Add(skeleton);

            foreach (string line in File.ReadAllLines(filename))
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                    continue;
                float[] numbers = words.Skip(1).Select(word => float.Parse(word, CultureInfo.InvariantCulture)).ToArray();
                if (words[0] == "box")
                    root.Children.Add(BuildBox(new Vector3(numbers[0], numbers[1], numbers[2]),
                        new Vector3(numbers[3], numbers[4], numbers[5]), hand.Name, Path.ChangeExtension(filename, ".png")));
                else
                    skeleton.Animations.Add(words[0], BuildClip(TimeSpan.FromSeconds(numbers[0]),
                        Matrix.CreateTranslation(numbers[1], numbers[2], numbers[3]), hand.Name));
            }
            return root;
        }

        private static AnimationContent BuildClip(TimeSpan duration, Matrix offset, string bone)
        {
            AnimationChannel channel = new AnimationChannel();
            channel.Add(new AnimationKeyframe(TimeSpan.Zero, Matrix.Identity));
            channel.Add(new AnimationKeyframe(TimeSpan.FromTicks(duration.Ticks / 4), offset));
            channel.Add(new AnimationKeyframe(TimeSpan.FromTicks(duration.Ticks * 3 / 4), Matrix.Identity));
            AnimationContent clip = new AnimationContent { Duration = duration };
            clip.Channels.Add(bone, channel);
            return clip;
        }

        /// <summary>
        /// Six faces of four corners each, so every face has its own normal; every vertex is bound
        /// wholly to the given bone.
        /// </summary>
        private static MeshContent BuildBox(Vector3 min, Vector3 max, string bone, string skin)
        {
            MeshBuilder builder = MeshBuilder.StartMesh("Box");
            // The model's effect has no light set up, so the skin shows by its own (emissive) light.
            BasicMaterialContent material = new BasicMaterialContent { EmissiveColor = Vector3.One };
            material.Texture = new ExternalReference<TextureContent>(skin);
            builder.SetMaterial(material);
            int normal = builder.CreateVertexChannel<Vector3>(VertexChannelNames.Normal(0));
            int uv = builder.CreateVertexChannel<Vector2>(VertexChannelNames.TextureCoordinate(0));
            int weights = builder.CreateVertexChannel<BoneWeightCollection>(VertexChannelNames.Weights(0));
            BoneWeightCollection weight = new BoneWeightCollection { new BoneWeight(bone, 1) };

            for (int corner = 0; corner < 8; corner++)
                builder.CreatePosition(new Vector3((corner & 1) == 0 ? min.X : max.X,
                    (corner & 2) == 0 ? min.Y : max.Y, (corner & 4) == 0 ? min.Z : max.Z));

            // Each face: its normal and its four corners, counter-clockwise seen from outside.
            int[][] faces =
            {
                new[] { 1, 3, 7, 5 }, new[] { 4, 6, 2, 0 }, new[] { 2, 6, 7, 3 },
                new[] { 4, 0, 1, 5 }, new[] { 5, 7, 6, 4 }, new[] { 0, 2, 3, 1 },
            };
            Vector3[] normals = { Vector3.Right, Vector3.Left, Vector3.Up, Vector3.Down, Vector3.Backward, Vector3.Forward };
            for (int face = 0; face < 6; face++)
            {
                foreach (int corner in new[] { 0, 1, 2, 0, 2, 3 })
                {
                    builder.SetVertexChannelData(normal, normals[face]);
                    builder.SetVertexChannelData(uv, new Vector2(corner == 1 || corner == 2 ? 1 : 0, corner >= 2 ? 1 : 0));
                    builder.SetVertexChannelData(weights, weight);
                    builder.AddTriangleVertex(faces[face][corner]);
                }
            }
            return builder.FinishMesh();
        }
    }
}
