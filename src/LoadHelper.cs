/*
 * Fills static lookup tables that map enum keys to content loaded through an XNA ContentManager:
 * textures, sound effects, fonts, models, songs and option-screen textures. Other classes index
 * these dictionaries directly, so Load must run before any of them is read, and every key they use
 * must be added here. Load replaces each dictionary with a new one before filling it, so a second
 * call reloads every asset into fresh tables.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;


namespace MadBoxing
{
    static partial class LoadHelper
    {
        /// <summary>
        /// Hit, miss, border, health bar and background textures keyed by TextureEnum; null until
        /// Load runs.
        /// </summary>
        public static Dictionary<TextureEnum, Texture2D> Textures;
        
        /// <summary>
        /// Sound effects keyed by SoundEnum, null until Load runs.
        /// </summary>
        public static Dictionary<SoundEnum, SoundEffect> Sounds;
        
        /// <summary>
        /// Fonts; HUD, OptionsMenu and the game screens read Arial22 from here.
        /// </summary>
        public static Dictionary<FontEnum, SpriteFont> Fonts;
        
        /// <summary>
        /// 3D models for the fist and the enemy.
        /// </summary>
        public static Dictionary<ModelEnum, Model> Models;

        /// <summary>
        /// Background songs keyed by SongEnum.
        /// </summary>
        public static Dictionary<SongEnum, Song> Songs;

        /// <summary>
        /// Labels and on and off images drawn by OptionsMenu, kept apart from Textures under their
        /// own enum.
        /// </summary>
        public static Dictionary<OptionsTextureEnum, Texture2D> OptionsTextures;



        /// <summary>
        /// Asset names are paths relative to the ContentManager's RootDirectory, without file
        /// extensions; if an asset is missing, content.Load throws and the rest of the loading does
        /// not run.
        /// </summary>
        public static void Load(ContentManager content)
        {
            // Fresh dictionaries on each call mean Add never meets a key left from an earlier
            // Load; within one call each key must appear once, since Dictionary.Add throws on a
            // duplicate.
            Textures = new Dictionary<TextureEnum, Texture2D>();
            Sounds = new Dictionary<SoundEnum, SoundEffect>();
            Fonts = new Dictionary<FontEnum, SpriteFont>();
            Models = new Dictionary<ModelEnum, Model>();
            Songs = new Dictionary<SongEnum, Song>();
            OptionsTextures = new Dictionary<OptionsTextureEnum, Texture2D>();



            // Models:
            Models.Add(ModelEnum.Fist, content.Load<Model>("NewLeftHandArmatureTest"));
            Models.Add(ModelEnum.Enemy, content.Load<Model>("Enemy"));

                
            
            // Textures:
            Textures.Add(TextureEnum.argh, content.Load<Texture2D>(@"Textures\hits\aaarghh"));
            Textures.Add(TextureEnum.bang, content.Load<Texture2D>(@"Textures\hits\bang"));
            Textures.Add(TextureEnum.boom, content.Load<Texture2D>(@"Textures\hits\boom"));
            Textures.Add(TextureEnum.owned, content.Load<Texture2D>(@"Textures\hits\owned"));
            Textures.Add(TextureEnum.pow, content.Load<Texture2D>(@"Textures\hits\pow"));
            Textures.Add(TextureEnum.punch, content.Load<Texture2D>(@"Textures\hits\punch"));
            Textures.Add(TextureEnum.pwnt, content.Load<Texture2D>(@"Textures\hits\pwnt"));
            Textures.Add(TextureEnum.kaboom, content.Load<Texture2D>(@"Textures\hits\kaboom"));
            // Misses
            Textures.Add(TextureEnum.boo, content.Load<Texture2D>(@"Textures\hits\boooo"));
            Textures.Add(TextureEnum.buu, content.Load<Texture2D>(@"Textures\hits\buuuu"));
            Textures.Add(TextureEnum.fail, content.Load<Texture2D>(@"Textures\hits\fail"));
            Textures.Add(TextureEnum.lame, content.Load<Texture2D>(@"Textures\hits\lame"));
            Textures.Add(TextureEnum.loser, content.Load<Texture2D>(@"Textures\hits\loser"));
            Textures.Add(TextureEnum.ouch, content.Load<Texture2D>(@"Textures\hits\ouch"));
            Textures.Add(TextureEnum.winned, content.Load<Texture2D>(@"Textures\hits\winned"));
            Textures.Add(TextureEnum.winner, content.Load<Texture2D>(@"Textures\hits\winner"));
            Textures.Add(TextureEnum.kod, content.Load<Texture2D>(@"Textures\hits\kod"));

            // Seven border variants from numbered files, where the first file has no numeric
            // suffix.
            Textures.Add(TextureEnum.border1, content.Load<Texture2D>(@"Textures\borders\borders"));
            Textures.Add(TextureEnum.border2, content.Load<Texture2D>(@"Textures\borders\borders-2"));
            Textures.Add(TextureEnum.border3, content.Load<Texture2D>(@"Textures\borders\borders-3"));
            Textures.Add(TextureEnum.border4, content.Load<Texture2D>(@"Textures\borders\borders-4"));
            Textures.Add(TextureEnum.border5, content.Load<Texture2D>(@"Textures\borders\borders-5"));
            Textures.Add(TextureEnum.border6, content.Load<Texture2D>(@"Textures\borders\borders-6"));
            Textures.Add(TextureEnum.border7, content.Load<Texture2D>(@"Textures\borders\borders-7"));
            
            // HUD reads two 30-pixel strips from this texture, rows 0 to 29 drawn white and rows
            // 30 to 59 drawn red, so the image must be at least 60 pixels tall.
            Textures.Add(TextureEnum.healthbar, content.Load<Texture2D>(@"Textures\HealthBar2"));
            Textures.Add(TextureEnum.background, content.Load<Texture2D>(@"Textures\background"));



            // Sounds:
            Sounds.Add(SoundEnum.crowdbad, content.Load<SoundEffect>(@"Sounds\crowdbad"));
            Sounds.Add(SoundEnum.crowdgood, content.Load<SoundEffect>(@"Sounds\crowdgood"));
            // kod is a key in both SoundEnum and TextureEnum; the two enums and tables are
            // separate, so the names do not clash.
            Sounds.Add(SoundEnum.kod, content.Load<SoundEffect>(@"Sounds\kod"));
            Sounds.Add(SoundEnum.punch01, content.Load<SoundEffect>(@"Sounds\punch01"));
            Sounds.Add(SoundEnum.punch02, content.Load<SoundEffect>(@"Sounds\punch02"));
            Sounds.Add(SoundEnum.punch03, content.Load<SoundEffect>(@"Sounds\punch03"));
            Sounds.Add(SoundEnum.uh01, content.Load<SoundEffect>(@"Sounds\uh01"));
            Sounds.Add(SoundEnum.uh02, content.Load<SoundEffect>(@"Sounds\uh02"));



            // Songs:
            Songs.Add(SongEnum.powerJuice, content.Load<Song>(@"Songs\powerJuice"));


            // Options Textures:
            OptionsTextures.Add(OptionsTextureEnum.arcade, content.Load<Texture2D>(@"Textures\options\arcade"));
            // Option images go into their own table, so OptionsTextureEnum values never collide
            // with TextureEnum keys.
            OptionsTextures.Add(OptionsTextureEnum.flee, content.Load<Texture2D>(@"Textures\options\flee"));
            OptionsTextures.Add(OptionsTextureEnum.game_mode, content.Load<Texture2D>(@"Textures\options\game_mode"));
            OptionsTextures.Add(OptionsTextureEnum.hp, content.Load<Texture2D>(@"Textures\options\hp"));
            OptionsTextures.Add(OptionsTextureEnum.hud, content.Load<Texture2D>(@"Textures\options\hud"));
            OptionsTextures.Add(OptionsTextureEnum.off, content.Load<Texture2D>(@"Textures\options\off"));
            OptionsTextures.Add(OptionsTextureEnum.on, content.Load<Texture2D>(@"Textures\options\on"));
            OptionsTextures.Add(OptionsTextureEnum.options, content.Load<Texture2D>(@"Textures\options\options"));
            OptionsTextures.Add(OptionsTextureEnum.simulator, content.Load<Texture2D>(@"Textures\options\simulator"));
            OptionsTextures.Add(OptionsTextureEnum.start_game, content.Load<Texture2D>(@"Textures\options\start_game"));



            // Fonts:
            Fonts.Add(FontEnum.Arial22, content.Load<SpriteFont>(@"Fonts\Arial22"));
            Fonts.Add(FontEnum.Arial42, content.Load<SpriteFont>(@"Fonts\Arial42"));
        }
    }
}
