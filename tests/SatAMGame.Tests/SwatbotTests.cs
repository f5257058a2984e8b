/*
 * Checks how Swatbot loads a script from XML written to a temporary file. It then checks how
 * Enemy.Input carries out a loaded script one Update at a time against a fresh Sonic standing at X
 * 343. Positions are traced from the Swatbot's start at X 520 and a step of 3.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SatAMGame.Tests
{
    public class SwatbotTests
    {
        Swatbot swatbot = new Swatbot();

        /// <summary>
        /// The file is deleted as soon as LoadScript returns, so the script has to be read during
        /// that call.
        /// </summary>
        void Load(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            swatbot.LoadScript(path);
            File.Delete(path);
        }

        [Fact]
        public void LoadScriptMakesACommandOfEachKeywordElement()
        {
            // The jump element is not kept. The move's child texts become its parameters, and
            // stop's own text becomes its single parameter.
            Load("<script><move><d>Left</d><n>60</n></move><jump><n>5</n></jump><stop>30</stop><loop/></script>");

            Assert.Equal(new[] { "move", "stop", "loop" }, swatbot.Script.Select(c => c.Keyword));
            Assert.Equal(new[] { "Left", "60" }, swatbot.Script[0].Parameter);
            Assert.Equal(new[] { "30" }, swatbot.Script[1].Parameter);
            Assert.Empty(swatbot.Script[2].Parameter);

            // A missing or malformed file gives none.
            swatbot = new Swatbot();
            swatbot.LoadScript(Path.Combine(Path.GetTempPath(), "no such script.xml"));
            Assert.Empty(swatbot.Script);
            Load("<script><move>Left</move><stop>");
            Assert.Empty(swatbot.Script);
        }

        [Fact]
        public void TheScriptIsCarriedOutCommandByCommand()
        {
            Sonic sonic = new Sonic();
            swatbot.Target = sonic;
            // Each command's last parameter is its count of Updates: 4 for move, 10 for follow and
            // 2 for attack.
            Load("<script><move>Right<n>4</n></move><follow>10</follow><attack>2</attack><loop/></script>");

            Pressed.Step(swatbot, 4);
            // Four Updates of move Right: 520 + 4 × 3.
            Assert.Equal(520 + 4 * 3, swatbot.Position.X);

            // Sonic stands to the left, so following closes on him.
            Pressed.Step(swatbot, 10);
            Assert.Equal(532 - 10 * 3, swatbot.Position.X);
            Assert.Equal(Direction.Left, swatbot.FacingDirection);

            swatbot.FacingDirection = Direction.Right;
            Pressed.Step(swatbot, 2);
            Assert.Same(swatbot.Attack_a, swatbot.CurrentAnimation);
            Assert.Equal(Direction.Left, swatbot.FacingDirection);
            // Attacking turns it toward Sonic and leaves it at 532 − 30.
            Assert.Equal(502, swatbot.Position.X);

            // The attack's two Updates are done, so loop sends it back to the first command: one
            // step Right, to 505.
            Pressed.Step(swatbot);
            Assert.Equal(505, swatbot.Position.X);
            Assert.Equal(Direction.Right, swatbot.FacingDirection);
        }
    }
}
