/*
 * Enums naming each loaded asset, used as dictionary keys into LoadHelper's collections such as
 * Sounds, Songs, Models, Fonts and OptionsTextures.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using SkinnedModel;


namespace MadBoxing
{
    /// <summary>
    /// Only one song is listed; AudioManager's constructor plays it at start.
    /// </summary>
    public enum SongEnum
    {
        powerJuice,
    }

    /// <summary>
    /// AudioManager takes these by name, so reordering the members does not change which sounds
    /// count as hits.
    /// </summary>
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
        /// <summary>
        /// Fist's model Tag must carry SkinningData, because the Fist class reads its animation
        /// clips from it.
        /// </summary>
        Fist, Enemy,
    }

    public partial class LoadHelper
    {
    }
}
