using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SatAMGame
{
    /// <summary>
    /// The game: Sonic and a Swatbot on one screen, faded in at the start and out on Escape.
    /// </summary>
    class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Effects effects;

        Sonic sonic = new Sonic();
        Swatbot swatbot = new Swatbot();

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Found from whatever directory the game is started.
            swatbot.LoadScript(Path.Combine(AppContext.BaseDirectory, "Content", "Scripts", "Swatbot.xml"));
            swatbot.Target = sonic;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            effects = new Effects(graphics, Content, spriteBatch, Effects.EffectType.FadeIn);
            effects.TintColor = Color.Black;
            effects.LengthOfEffect = 60;
        }

        protected override void Update(GameTime gameTime)
        {
            // Escape fades the screen out, and the game ends once it is black.
            if (Keyboard.GetState().IsKeyDown(Keys.Escape) && effects.CurrentEffect != Effects.EffectType.FadeOut)
                effects.CurrentEffect = Effects.EffectType.FadeOut;
            if (effects.CurrentEffect == Effects.EffectType.FadeOut && effects.IsOver)
                Exit();

            // The camera follows Sonic's super speed, so he stays on screen while he runs.
            sonic.CamLocked = sonic.CurrentState == Player.PlayerState.Running;
            sonic.Input();
            sonic.Update(gameTime.ElapsedGameTime);

            swatbot.Input();
            swatbot.Update(gameTime.ElapsedGameTime);
            // Drawn where the camera puts it: its Position less the camera's offset.
            swatbot.RelativePos = swatbot.Position - (sonic.Position - sonic.RelativePos);

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            spriteBatch.Begin();
            swatbot.Render(Content, spriteBatch);
            sonic.Render(Content, spriteBatch);
            effects.doEffects();
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
