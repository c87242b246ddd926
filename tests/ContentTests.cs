/*
 * Runs one frame, which loads the content, then checks that each LoadHelper dictionary has one
 * entry per value of its enum. It also checks that the fist and enemy models carry SkinningData
 * with exactly the clips named by BoxingRing's two animation enums, each lasting 0.1 to 0.99 s.
 */
using System;
using System.Linq;
using SkinnedModel;
using Xunit;

namespace MadBoxing.Tests
{
    public class ContentTests
    {
        [Fact]
        public void GameLoadsAllItsContentAndBothModelsCarryTheClipsTheyPlay()
        {
            TestGame.Frame();

            Assert.Equal(Enum.GetValues<TextureEnum>().Length, LoadHelper.Textures.Count);
            Assert.Equal(Enum.GetValues<OptionsTextureEnum>().Length, LoadHelper.OptionsTextures.Count);
            Assert.Equal(Enum.GetValues<SoundEnum>().Length, LoadHelper.Sounds.Count);
            Assert.Equal(Enum.GetValues<SongEnum>().Length, LoadHelper.Songs.Count);
            Assert.Equal(Enum.GetValues<FontEnum>().Length, LoadHelper.Fonts.Count);
            SkinningData fist = (SkinningData)LoadHelper.Models[ModelEnum.Fist].Tag;
            SkinningData enemy = (SkinningData)LoadHelper.Models[ModelEnum.Enemy].Tag;
            // Both sides are sorted because the clip names come from a dictionary, whose key order
            // is not fixed, and Assert.Equal compares sequences item by item.
            Assert.Equal(Enum.GetNames<BoxingRing.Animations>().OrderBy(n => n), fist.AnimationClips.Keys.OrderBy(n => n));
            Assert.Equal(Enum.GetNames<BoxingRing.EnemyAnimations>().OrderBy(n => n), enemy.AnimationClips.Keys.OrderBy(n => n));
            Assert.All(fist.AnimationClips.Values.Concat(enemy.AnimationClips.Values),
                clip => Assert.InRange(clip.Duration.TotalSeconds, 0.1, 0.99));
        }
    }
}
