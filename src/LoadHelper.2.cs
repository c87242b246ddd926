using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using SkinnedModel;


namespace MadBoxing
{
    public enum SongEnum
    {
        powerJuice,
    }

    public enum SoundEnum
    {
        crowdbad,
        crowdgood,
        kod,
        punch01,
        punch02,
        punch03,
        uh01,
        uh02,
    }

    public enum EmotionsPositiveEnum
    {

        aaarhgg,
        bang,
        boom,
        owned,
        pow,
        punch,
        pwnt,
        kaboom,
    }

    public enum EmotionsNegativeEnum
    {
        boooo,
        buuuu,
        fail,
        lame,
        loser,
        ouch,
    }

    public enum TextureEnum
    {
        argh,
        bang,
        boom,
        boo,
        buu,
        fail,
        kaboom,
        kod,
        lame,
        loser,
        ouch,
        owned,
        pow,
        punch,
        pwnt,
        winned,
        winner,

        border1, border2, border3, border4, border5, border6, border7,

        healthbar, background,

    }

    public enum OptionsTextureEnum
    {
        arcade,
        flee,
        game_mode,
        hp,
        hud,
        off,
        on,
        options,
        simulator,
        start_game,
    }

    public enum FontEnum
    {
        Arial22,
        Arial42,
    }

    public enum ModelEnum
    {
        Fist, Enemy,
    }

    /// <summary>
    /// Every member is static, so the tables are shared by the whole game.
    /// </summary>
    public class LoadHelper
    {
        /// <summary>
        /// The dictionaries are readonly and only exposed through getters, so callers can add and
        /// replace entries but not swap the tables.
        /// </summary>
        private static readonly Dictionary<TextureEnum, Texture2D> textures = new Dictionary<TextureEnum, Texture2D>();
        private static readonly Dictionary<OptionsTextureEnum, Texture2D> optionsTextures = new Dictionary<OptionsTextureEnum, Texture2D>();
        private static readonly Dictionary<SongEnum, Song> songs = new Dictionary<SongEnum, Song>();
        private static readonly Dictionary<SoundEnum, SoundEffect> sounds = new Dictionary<SoundEnum, SoundEffect>();
        private static readonly Dictionary<FontEnum, SpriteFont> fonts = new Dictionary<FontEnum, SpriteFont>();
        private static readonly Dictionary<ModelEnum, Model> models = new Dictionary<ModelEnum, Model>();

        public static Dictionary<TextureEnum, Texture2D> Textures
        {
            get
            {
                return textures;
            }
        }

        public static Dictionary<OptionsTextureEnum, Texture2D> OptionsTextures
        {
            get
            {
                return optionsTextures;
            }
        }

        public static Dictionary<SongEnum, Song> Songs
        {
            get
            {
                return songs;
            }
        }

        public static Dictionary<SoundEnum, SoundEffect> Sounds
        {
            get
            {
                return sounds;
            }
        }

        public static Dictionary<FontEnum, SpriteFont> Fonts
        {
            get
            {
                return fonts;
            }
        }

        public static Dictionary<ModelEnum, Model> Models
        {
            get
            {
                return models;
            }
        }

    }
}
