/*
 * Drives Game1 through RunOneFrame with keys set by Pressed, and checks what it draws from pixels
 * read back after each Draw, one entry per drawn frame in each list. Game1 sets its fade-in length
 * to 60, so checks on the settled screen run 70 frames first.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SatAMGame.Tests
{
    /// <summary>
    /// Runs the game a frame at a time in a real window (under Xvfb where there is no display),
    /// reading two pixels of the back buffer at the end of each Draw: one in Sonic, one beside him.
    /// </summary>
    public class GameTests
    {
        class WatchedGame : Game1
        {
            public List<Color> Sonic = new List<Color>(), Background = new List<Color>();
            public bool Exited;

            public WatchedGame()
            {
                Exiting += (sender, args) => Exited = true;
            }

            protected override void Draw(GameTime gameTime)
            {
                // The pixels are read after base.Draw has drawn the effect's tint over the
                // sprites, so they show the finished picture.
                base.Draw(gameTime);
                Sonic.Add(Pixel(400, 300));
                Background.Add(Pixel(50, 50));
            }

            Color Pixel(int x, int y)
            {
                Color[] pixel = new Color[1];
                GraphicsDevice.GetBackBufferData(new Rectangle(x, y, 1, 1), pixel, 0, 1);
                return pixel[0];
            }

            public void Frames(int count)
            {
                // Stops as soon as Exiting has fired, so no further frames run once the game has
                // ended.
                for (int i = 0; i < count && !Exited; i++)
                    RunOneFrame();
            }
        }

        [Fact]
        public void TheGameStartsAndDrawsSonic()
        {
            Pressed.Only();
            using (WatchedGame game = new WatchedGame())
            {
                game.Frames(70);
                Assert.Equal(new Color(20, 60, 220), game.Sonic[^1]);
                Assert.Equal(Color.CornflowerBlue, game.Background[^1]);
            }
        }

        [Fact]
        public void TheScreenFadesInAndOutOnEscapeBeforeTheGameEnds()
        {
            Pressed.Only();
            using (WatchedGame game = new WatchedGame())
            {
                game.Frames(70);
                // Frame 0 is fully tinted black, and by frame 30 the blue channel lies between
                // black's 0 and CornflowerBlue's 237.
                Assert.Equal(Color.Black, game.Background[0]);
                Assert.True(game.Background[30].B > 50 && game.Background[30].B < 200);
                Assert.Equal(Color.CornflowerBlue, game.Background[^1]);

                // Escape is held for one frame only; once the fade-out begins, it runs on without
                // the key.
                Pressed.Only(Keys.Escape);
                game.Frames(1);
                Pressed.Only();
                game.Frames(100);
                Assert.True(game.Exited);
                // Index 70 is the frame on which Escape was read, and it still shows the full
                // picture.
                Assert.Equal(Color.CornflowerBlue, game.Background[70]);
                Assert.True(game.Background[100].B > 50 && game.Background[100].B < 200);
                Assert.Equal(Color.Black, game.Background[^1]);
                // About 60 frames of fade-out follow the first 70; the range allows for the frames
                // around Exit.
                Assert.InRange(game.Background.Count, 125, 135);
            }
        }
    }
}
