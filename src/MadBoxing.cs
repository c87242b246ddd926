/*
 * The XNA Game subclass, created once through a locked Instance, which holds the window size, the
 * shared settings, the high score list and a static GameState that picks which screen runs. Each
 * frame, Update passes control to the main menu, options menu, fight or game-over screen according
 * to State, and Draw renders the matching screen in one SpriteBatch pass. EndGame computes a
 * score, merges it into the top-five list and switches to the game-over screen.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace MadBoxing
{
    public sealed class MadBoxing : Game
    {
        /// <summary>
        /// Double-checked lock as in HUD; with a private constructor this is the only way to create
        /// the game.
        /// </summary>
        public static MadBoxing Instance
        {
            get 
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new MadBoxing();
                        }
                    }
                }

                return instance;
            }
        }

        private static volatile MadBoxing instance = null;
        private static object syncRoot = new Object();

        public GraphicsDeviceManager graphics;
        protected SpriteBatch spriteBatch;

        /// <summary>
        /// Back buffer size set in the constructor and read statically by HUD, HitEffect and
        /// OptionsMenu for layout.
        /// </summary>
        public static int Width;
        public static int Height;

        private GameManager manager;

        private MainMenu menu;
        /// <summary>
        /// Five scores in descending order; EndGame depends on both the order and the count.
        /// </summary>
        public List<int> listHighScores;
        public bool simulator;
        public bool hud;

        /// <summary>
        /// Static, so any class can switch screens by assigning it; Update and Draw read it every
        /// frame.
        /// </summary>
        public static GameState State = GameState.MainMenu;

        private string keyPressed;

        /// <summary>
        /// Time of the last accepted confirm; OptionsMenu ignores confirms within 200 ms of it.
        /// </summary>
        public DateTime timeLastSelected;

        private BoxingControls boxingControls;
        
        private AudioManager audioManager;

        private OptionsMenu optionsMenu;
        
        private int score;

        public enum Reason
        {
            TimeUp,
            EnemyWon,
            PlayerWon
        }


        public void playAudio(string type)
        {
            this.audioManager.PlaySound(type);
        }

        public void playBackground(SongEnum song)
        {
            this.audioManager.PlayBackground(song);
        }


        /// <summary>
        /// Back buffer preferences take effect when Game creates the device after construction;
        /// Width and Height copy them for static readers.
        /// </summary>
        private MadBoxing()
        {
            this.graphics = new GraphicsDeviceManager(this);

            GraphicsDevice device = this.graphics.GraphicsDevice;                        

            Content.RootDirectory = "Content";

            int width = 1024;
            this.graphics.PreferredBackBufferWidth = width;
            Width = width;

            int height = 780;
            this.graphics.PreferredBackBufferHeight = height;
            Height = height;


            
            

            this.listHighScores = new List<int>();
            this.listHighScores.Add(38042);
            this.listHighScores.Add(26554);
            this.listHighScores.Add(24158);
            this.listHighScores.Add(13212);
            this.listHighScores.Add(1);

            this.simulator = false;
            this.hud = true;
            this.keyPressed = "Empty";
        }



        /// <summary>
        /// BoxingControls and both menus are created before base.Initialize, which is what calls
        /// LoadContent, so no LoadHelper table is filled yet while their constructors run.
        /// </summary>
        protected override void Initialize()
        {
            this.boxingControls = BoxingControls.Instance;
            
            this.menu = new MainMenu();

            this.optionsMenu = new OptionsMenu();

            
            base.Initialize();
        }

        protected override void LoadContent()
        {
            this.spriteBatch = new SpriteBatch(GraphicsDevice);
            LoadHelper.Load(Content);
            
            // Built after LoadHelper.Load so anything the ring reads from LoadHelper is already
            // present.
            this.manager = new GameManager();
            
            
            this.audioManager = new AudioManager();
        }

        protected override void UnloadContent()
        {
        }



        protected override void Update(GameTime gameTime)
        {
            GamePadState gamePad = GamePad.GetState(PlayerIndex.One);

            // Gamepad Back quits from any screen, before the state dispatch.
            if (gamePad.Buttons.Back == ButtonState.Pressed)
                this.Exit();


            if (State == GameState.MainMenu)
            {
                this.menu.Update(gameTime);
            }
            else if (State == GameState.OptionsMenu)
            {
                this.optionsMenu.Update(gameTime);
            }
            else if (State == GameState.Exit)
            {
                this.Exit();
            }
            else if (State == GameState.Game)
            {
                this.keyPressed = boxingControls.CheckControls();
                
                this.manager.Update(gameTime);
            }
            else if (State == GameState.Over)
            {
                // Quit on the game-over screen returns to the menu with a fresh GameManager, which
                // reinitializes the ring for the next fight.
                if (BoxingControls.Instance.CheckControls() == "Quit")
                {
                    State = GameState.MainMenu;
                    this.manager = new GameManager();
                }
            }

            this.audioManager.Update();

            base.Update(gameTime);
        }

        public void EndGame(Reason reason)
        {
            // Remaining seconds times 5.28, truncated, then times 3 and the HP difference; e.g.
            // ending 40 seconds in with 80 against 30 HP gives (int)(20*5.28)=105, 105*3*50=15750.
            // Higher enemy HP makes it negative.
            this.score = (int)((60 - HUD.Instance.currentTime) * 5.28) * 3 * (BoxingRing.Instance.playerHP - BoxingRing.Instance.enemyHP);

            // Finds the first score the new one beats and inserts it before that score, keeping
            // the list descending; i ends at 5 if none is beaten.
            int i = 0;
            foreach (int k in this.listHighScores)
            {
                if (this.score > k)
                {
                    listHighScores.Insert(i, this.score);
                    break;
                }
                i++;
            }
            // After an insert the list holds six, so the last is dropped; e.g. 15750 beats 13212
            // at index 3, so 1 falls off.
            if (i != 5)
            {
                listHighScores.RemoveAt(5);
            }

            State = GameState.Over;
        }



        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice device = graphics.GraphicsDevice;

            // Set every frame because SpriteBatch.Begin changes the rasterizer and depth-stencil
            // states.
            device.RasterizerState = RasterizerState.CullNone;
            device.DepthStencilState = DepthStencilState.Default;

            graphics.GraphicsDevice.Clear(Color.Black);            
            
            
            // Immediate mode draws sprites in submission order, so HUD's white frame lands over
            // its red fill.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            
            if (State == GameState.MainMenu)
            {
                spriteBatch.DrawString(LoadHelper.Fonts[FontEnum.Arial22], "Main Menu", new Vector2(10, 10), Color.White);    
            
                this.menu.Draw(spriteBatch);
            }
            else if (State == GameState.Game)
            {
                spriteBatch.DrawString(LoadHelper.Fonts[FontEnum.Arial22], "Game", new Vector2(10, 10), Color.White);
                
                this.manager.Draw(spriteBatch);
            }
            else if (State == GameState.OptionsMenu)
            {
                spriteBatch.DrawString(LoadHelper.Fonts[FontEnum.Arial22], "Options Menu", new Vector2(10, 10), Color.White);
                
                this.optionsMenu.Draw(spriteBatch);
            }
            else if (State == GameState.Over)
            {
                spriteBatch.DrawString(
                        LoadHelper.Fonts[FontEnum.Arial22],
                        "YOU SCORED: " + score.ToString() + " PTS",
                        new Vector2(150, 50),
                        Color.White);

                spriteBatch.DrawString(
                        LoadHelper.Fonts[FontEnum.Arial22],
                        "HIGHSCORES",
                        new Vector2(150, 200),
                        Color.White);

                // y gives the rank and the list index, while design steps each line down 30
                // pixels, from y=230.
                int y = 0;
                int design = 30;
                foreach (int i in this.listHighScores)
                {
                    spriteBatch.DrawString(
                        LoadHelper.Fonts[FontEnum.Arial22],
                        (y+1).ToString() + " - " + listHighScores[y].ToString(),
                        new Vector2(150, 200 + design),
                        Color.White);

                    design += 30;
                    y++;
                }

                spriteBatch.DrawString(LoadHelper.Fonts[FontEnum.Arial22],
                                       "Press ESC for Main Menu",
                                       new Vector2(Width * 0.5f, Height * 0.9f),
                                       Color.White);
            }







            spriteBatch.End();
            
            base.Draw(gameTime);
        }
    }
}
