/*
 * Plays the game's music and sound effects. The constructor builds a fixed list of loaded sound
 * effects, seeds a random generator and starts one song on a repeating MediaPlayer. PlayBackground
 * only stores the next song, and Update starts it on the first frame that one is stored. PlaySound
 * picks a random hit sound from the list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;

namespace MadBoxing
{
    class AudioManager
    {

        Song backgroundMusic;
        SoundEffect soundEffect;
        bool songstart = false;
        Random random;
        List<SoundEffect> SoundList;

        public AudioManager()
        {

            MediaPlayer.IsRepeating = true;

            SoundList = new List<SoundEffect>();

            // List order matters: PlaySound draws indices 0 to 3, so only the three punches and
            // uh02 serve as hit sounds.
            SoundList.Add(LoadHelper.Sounds[SoundEnum.punch01]);
            SoundList.Add(LoadHelper.Sounds[SoundEnum.punch02]);
            SoundList.Add(LoadHelper.Sounds[SoundEnum.punch03]);
            SoundList.Add(LoadHelper.Sounds[SoundEnum.uh02]);
            SoundList.Add(LoadHelper.Sounds[SoundEnum.uh01]);
            SoundList.Add(LoadHelper.Sounds[SoundEnum.crowdbad]);
            SoundList.Add(LoadHelper.Sounds[SoundEnum.crowdgood]);
            SoundList.Add(LoadHelper.Sounds[SoundEnum.kod]);


            random = new Random(DateTime.Now.Millisecond);


            MediaPlayer.Play(LoadHelper.Songs[SongEnum.powerJuice]);

        }

        public void Update()
        {
            if (!songstart)
            {
                if (backgroundMusic != null)
                {
                    MediaPlayer.Play(backgroundMusic);
                    // Set once, so later Update calls leave the playing song alone.
                    songstart = true;
                }
            }
        }

        public void PlayBackground(SongEnum new_song)
        {
            backgroundMusic = LoadHelper.Songs[new_song];
        }

        public void PlaySound(string type)
        {
            switch (type)
            {
                case "hit":
                    soundEffect = SoundList[random.Next(0,4)];
                    break;

            }

            soundEffect.Play();


        }

    }
}
