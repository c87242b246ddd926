/*
 * Plays matches a frame at a time through TestGame and checks the boxing rules by their effects:
 * the clip each keypad key starts on a fist, the damage punches and enemy jabs deal and how a
 * block changes it, the HUD's bars and clock read back from the drawn screen, how a knockout or
 * time-up ends a match, the music, and the hit-effect words. The AI's and effects' rolls are
 * replaced by ScriptedRandom so each case is chosen beforehand. Private fields are read and set by
 * reflection through TestGame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SkinnedModel;
using Xunit;

namespace MadBoxing.Tests
{
    public class MatchTests
    {
        [Fact]
        public void KeypadKeysPlayHooksJabsAndBlocksOnTheirFists()
        {
            var moves = new[]
            {
                (Keys.NumPad7, "LeftFist", BoxingRing.Animations.Hook), (Keys.NumPad1, "LeftFist", BoxingRing.Animations.Jab),
                (Keys.NumPad9, "RightFist", BoxingRing.Animations.Hook), (Keys.NumPad3, "RightFist", BoxingRing.Animations.Jab),
                (Keys.NumPad4, "LeftFist", BoxingRing.Animations.Block), (Keys.NumPad6, "RightFist", BoxingRing.Animations.Block),
            };
            foreach (var (key, fist, move) in moves)
            {
                // A fresh match for each key, so the clip checked is the one this key started.
                BoxingRing ring = TestGame.StartMatch(aiRoll: 99);
                TestGame.Frame(key);
                // The ring keeps each fist in a private field named LeftFist or RightFist;
                // oldAnimation is read off that fist.
                Assert.Equal(move, TestGame.Private<BoxingRing.Animations>(TestGame.Private<Fist>(ring, fist), "oldAnimation"));
            }
        }

        [Fact]
        public void PunchLandsOnceAtMidClipWithAHitSoundCostingSevenOrGivingFourWhenBlocked()
        {
            MadBoxing game = MadBoxing.Instance;
            BoxingRing ring = TestGame.StartMatch(aiRoll: 99);
            TestGame.Frame(Keys.NumPad3);
            // The press frame itself deals no damage; the punch lands later in its clip.
            Assert.Equal(100, ring.enemyHP);
            // Every clip lasts under 0.99 s, so 600 ms of frames passes the middle of the jab. 93
            // is 100 minus a single hit of 7, so the hit counted once over all those frames.
            TestGame.Play(600);
            Assert.Equal(93, ring.enemyHP);
            SoundEffect[] hitSounds = { LoadHelper.Sounds[SoundEnum.punch01], LoadHelper.Sounds[SoundEnum.punch02],
                LoadHelper.Sounds[SoundEnum.punch03], LoadHelper.Sounds[SoundEnum.uh02] };
            // The audio manager's last sound must be one of the four hit sounds.
            Assert.Contains(TestGame.Private<SoundEffect>(TestGame.Private<AudioManager>(game, "audioManager"), "soundEffect"), hitSounds);

            ring = TestGame.StartMatch(aiRoll: 0);
            // Starting from 50 leaves room for the blocked hook to raise the enemy's health: 50 +
            // 4 = 54.
            ring.enemyHP = 50;
            TestGame.Frame(Keys.NumPad7);
            // With every AI roll at 0, the enemy is already blocking when the hook starts.
            Assert.Equal(BoxingRing.EnemyStatus.Block, ring.enemyStatus);
            TestGame.Play(600);
            Assert.Equal(54, ring.enemyHP);
        }

        [Fact]
        public void EnemyJabCostsNineAndFlashesButCountersABlockForOnlyPlusOne()
        {
            BoxingRing ring = TestGame.StartMatch(aiRoll: 99);
            ring.playerHP = 50;
            // The flash in place before the jab, kept so the asserts below can tell a new flash
            // from an old one.
            object flash = TestGame.Private<object>(EffectsManager.Instance, "flashEffect");
            TestGame.Private<Enemy>(ring, "Enemy").PlayClip(BoxingRing.EnemyAnimations.Left_Jab);
            // Stops at the hit, which starts a new flash.
            TestGame.Play(600, () => ring.playerHP != 50);
            // One jab of 9: 50 - 9 = 41.
            Assert.Equal(41, ring.playerHP);
            Assert.NotNull(TestGame.Private<object>(EffectsManager.Instance, "flashEffect"));
            Assert.NotSame(flash, TestGame.Private<object>(EffectsManager.Instance, "flashEffect"));

            ring = TestGame.StartMatch(aiRoll: 0);
            ring.playerHP = 50;
            TestGame.Frame(Keys.NumPad4);
            // Under roll 0 the enemy attacks while the player blocks, and the blocked attack
            // leaves the player 1 better off: 50 to 51.
            Assert.Equal(BoxingRing.EnemyStatus.Attack, ring.enemyStatus);
            TestGame.Play(600);
            Assert.Equal(51, ring.playerHP);

            // A clip over a second long ends too, and an enemy idle 3 s, past its delay of 2 s, jabs
            // on its own.
            ring = TestGame.StartMatch(aiRoll: 99);
            Enemy enemy = TestGame.Private<Enemy>(ring, "Enemy");
            // Every roll of the enemy's own random gives 2, which sets the idle delay named above.
            TestGame.SetPrivate(enemy, "random", new ScriptedRandom(2));
            TestGame.Frame();
            enemy.PlayClip(BoxingRing.EnemyAnimations.Hitted);
            AnimationClip longClip = new AnimationClip(TimeSpan.FromSeconds(1.2), new List<Keyframe>());
            // The Hitted clip is swapped for an empty 1.2 s one. Play runs up to 1.5 s and stops
            // as soon as the enemy's clip field holds another clip, that is, once the long clip
            // has ended.
            TestGame.SetPrivate(enemy, "clip", longClip);
            TestGame.Play(1500, () => TestGame.Private<AnimationClip>(enemy, "clip") != longClip);
            Assert.Equal(BoxingRing.EnemyStatus.Idle, ring.enemyStatus);
            // idleStartTime is kept in whole seconds of DateTime ticks, so this backdates the idle
            // start by 3 s.
            TestGame.SetPrivate(enemy, "idleStartTime", DateTime.Now.Ticks / TimeSpan.TicksPerSecond - 3);
            TestGame.Frame();
            Assert.Equal(BoxingRing.EnemyStatus.Attack, ring.enemyStatus);
        }

        [Fact]
        public void HudShowsBothHealthBarsAndAClockStartedWithTheMatchUnlessTurnedOff()
        {
            MadBoxing game = TestGame.Frame();
            MadBoxing.State = GameState.MainMenu;
            TestGame.Press(Keys.Up);
            TestGame.Press(Keys.Up);
            // The second spent here would show on a clock running from before the match;
            // currentTime 0 after the first match frame shows the clock starts with the match.
            Thread.Sleep(1000);
            TestGame.Press(Keys.NumPad9);
            BoxingRing ring = BoxingRing.Instance;
            ring.playerHP = 50;
            ring.enemyHP = 50;
            TestGame.Frame();
            Assert.Equal(0, HUD.Instance.currentTime);
            Color[] screen = TestGame.Screen();
            Func<int, int, Color> pixel = (x, y) => screen[y * MadBoxing.Width + x];
            // Row 47 crosses both health bars. At 50 health each, the red reaches x 100 and 750
            // but not 250 and 950.
            Assert.Equal(Color.Red, pixel(100, 47));
            Assert.NotEqual(Color.Red, pixel(250, 47));
            Assert.Equal(Color.Red, pixel(750, 47));
            Assert.NotEqual(Color.Red, pixel(950, 47));

            // With the HUD off the bar's pixel is no longer red. The flag is set back at once
            // because every test shares the one game.
            game.hud = false;
            TestGame.Frame();
            game.hud = true;
            Assert.NotEqual(Color.Red, TestGame.Screen()[47 * MadBoxing.Width + 100]);
        }

        [Fact]
        public void KnockoutScoresIntoTheHighScoresAndEscapeGoesToTheMenuWithAFreshMatch()
        {
            MadBoxing game = MadBoxing.Instance;
            BoxingRing ring = TestGame.StartMatch(aiRoll: 99);
            TestGame.Frame();
            // Taken before the knockout: the current list plus the new score, best first, cut to
            // five.
            List<int> expected = game.listHighScores.Append(94800).OrderByDescending(s => s).Take(5).ToList();
            ring.playerHP = 100;
            ring.enemyHP = 0;
            TestGame.Frame();
            Assert.Equal(GameState.Over, MadBoxing.State);
            // 60 s left: (int)(60 * 5.28) * 3 * a lead of 100.
            Assert.Equal(94800, TestGame.Private<int>(game, "score"));
            Assert.Equal(expected, game.listHighScores);

            TestGame.Frame(Keys.Escape);
            Assert.Equal(GameState.MainMenu, MadBoxing.State);
            // The same ring object is back at full health, so Escape also reset the match.
            Assert.Equal(100, ring.enemyHP);
        }

        [Fact]
        public void TimeUpEndsTheMatchWithNoScoreAndLeavesTheHighScores()
        {
            MadBoxing game = MadBoxing.Instance;
            TestGame.StartMatch(aiRoll: 99);
            List<int> before = game.listHighScores.ToList();
            // Moves the HUD's start a full 60 s back, so the next frame finds the time up.
            TestGame.SetPrivate(HUD.Instance, "startTime", DateTime.Now.AddSeconds(-60));
            TestGame.Frame();
            Assert.Equal(GameState.Over, MadBoxing.State);
            Assert.Equal(0, TestGame.Private<int>(game, "score"));
            Assert.Equal(before, game.listHighScores);
        }

        [Fact]
        public void EscapeDuringAMatchGoesBackToTheMainMenu()
        {
            TestGame.StartMatch(aiRoll: 99);
            TestGame.Frame(Keys.Escape);
            Assert.Equal(GameState.MainMenu, MadBoxing.State);
        }

        [Fact]
        public void MusicLoopsFromTheStart()
        {
            TestGame.Frame();
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Assert.True(MediaPlayer.IsRepeating);
            Assert.Same(LoadHelper.Songs[SongEnum.powerJuice], MediaPlayer.Queue.ActiveSong);
        }

        [Fact]
        public void NiceHitWordsAreThePositiveWordsAndBadOnesTheNegative()
        {
            TestGame.Frame();
            EffectsManager effects = EffectsManager.Instance;
            // Rolls of 0 and 99 fall at the two ends of any word range no wider than 100, since
            // ScriptedRandom clamps 99 to the range's top.
            foreach (var (type, roll, word) in new[] { ("nice", 99, TextureEnum.kaboom), ("bad", 0, TextureEnum.buu), ("bad", 99, TextureEnum.boo) })
            {
                // Shown (1), placed, turned and coloured (0 or the lowest), then the word's roll.
                TestGame.SetPrivate(effects, "random", new ScriptedRandom(1, 0, 0, 0, 0, 0, roll));
                effects.CreateEffect(type);
                // The newly created effect is the last one in effectsList.
                HitEffect shown = TestGame.Private<List<HitEffect>>(effects, "effectsList").Last();
                Assert.Same(LoadHelper.Textures[word], TestGame.Private<Texture2D>(shown, "texture"));
            }
        }
    }
}
