/*
 * Checks Sonic's keyboard handling by holding keys through Pressed and stepping him one Update at
 * a time. Each asserted position is traced from a start of (343, 210) and a walking step of 5
 * pixels. The tests cover walking, jumping, the 35-Update Space charge into Running, the Down skid
 * and the timing of animation frames. xUnit builds a new instance of the class for each test, so
 * each test starts with a fresh Sonic.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SatAMGame.Tests
{
    public class SonicTests
    {
        Sonic sonic = new Sonic();

        /// <summary>
        /// Leaves Sonic Running at XSpeed 25 with no keys held, since 35 Updates of Space complete
        /// the charge.
        /// </summary>
        void SuperSpeed()
        {
            Pressed.Only(Keys.Space);
            Pressed.Step(sonic, 35);
            Pressed.Only();
        }

        [Fact]
        public void ArrowsWalkAndLettingGoStands()
        {
            Pressed.Only(Keys.Right);
            Pressed.Step(sonic, 3);
            // 343 + 3 × 5. With CamLocked off, the screen position moves with the level position.
            Assert.Equal(new Vector2(358, 210), sonic.Position);
            Assert.Equal(sonic.Position, sonic.RelativePos);
            Assert.Equal(Player.PlayerState.Walking, sonic.CurrentState);

            Pressed.Only(Keys.Left);
            Pressed.Step(sonic, 4);
            // 358 − 4 × 5: Left turns him and walks him from the first Update.
            Assert.Equal(new Vector2(338, 210), sonic.Position);
            Assert.Equal(Direction.Left, sonic.FacingDirection);

            Pressed.Only();
            Pressed.Step(sonic);
            Assert.Equal(Player.PlayerState.Idle, sonic.CurrentState);
            Assert.Same(sonic.Idle_a, sonic.CurrentAnimation);
            // Standing stops the step, so the position does not change.
            Assert.Equal(new Vector2(338, 210), sonic.Position);
        }

        [Fact]
        public void UpJumpsAndLandsOnTheGroundLine()
        {
            Pressed.Only(Keys.Up);
            Pressed.Step(sonic);
            Pressed.Only();
            Assert.Equal(Player.PlayerState.Jumping, sonic.CurrentState);

            float highest = 210;
            // The loop ends once he is no longer Jumping. Up was released after the first Update,
            // and the jump carries on without it.
            for (int i = 0; i < 120 && sonic.CurrentState == Player.PlayerState.Jumping; i++)
            {
                Pressed.Step(sonic);
                highest = System.Math.Min(highest, sonic.Position.Y);
            }

            Assert.InRange(highest, 80, 150);
            Assert.Equal(Player.PlayerState.Idle, sonic.CurrentState);
            // Landing puts him back where he started, on the ground line at Y 210.
            Assert.Equal(new Vector2(343, 210), sonic.Position);
            Assert.Equal(sonic.Position, sonic.RelativePos);
        }

        [Fact]
        public void HoldingSpaceChargesFor35UpdatesIntoSuperSpeed()
        {
            Pressed.Only(Keys.Space);
            Pressed.Step(sonic, 34);
            // Charging does not move him: after 34 Updates he is still at the start, with his
            // walking speed.
            Assert.Equal(5.0f, sonic.XSpeed);
            Assert.Equal(new Vector2(343, 210), sonic.Position);

            Pressed.Step(sonic);
            Assert.Equal(Player.PlayerState.Running, sonic.CurrentState);
            Assert.Same(sonic.Run_a, sonic.CurrentAnimation);
            Assert.Equal(25.0f, sonic.XSpeed);

            // Facing Right, the trail is drawn behind him; the camera keeps him where he is drawn.
            sonic.CamLocked = true;
            float x = sonic.Position.X;
            Pressed.Step(sonic);
            // Running moves the level position by 25, while CamLocked holds the screen position.
            Assert.Equal(x + 25, sonic.Position.X);
            Assert.Equal(x, sonic.RelativePos.X);
            Assert.Equal(Direction.Right, sonic.FacingDirection);
        }

        [Fact]
        public void LettingGoOfSpaceEarlyCancelsAndTheNextChargeTakes35Updates()
        {
            Pressed.Only(Keys.Space);
            Pressed.Step(sonic, 20);
            Pressed.Only();
            Pressed.Step(sonic);
            Assert.Equal(Player.PlayerState.Idle, sonic.CurrentState);
            Assert.Same(sonic.Idle_a, sonic.CurrentAnimation);

            Pressed.Only(Keys.Space);
            Pressed.Step(sonic, 34);
            // The second charge counts from zero, so 34 Updates still fall short and the 35th
            // starts the run.
            Assert.NotEqual(Player.PlayerState.Running, sonic.CurrentState);
            Pressed.Step(sonic);
            Assert.Equal(Player.PlayerState.Running, sonic.CurrentState);
        }

        [Fact]
        public void DownSkidsToAStopOver26UpdatesAndFreesTheKeys()
        {
            SuperSpeed();
            Pressed.Only(Keys.Down);
            Pressed.Step(sonic);
            Pressed.Only(Keys.Left);
            // Left is held throughout the skid, but for 1 + 24 Updates the keys stay locked, so he
            // keeps Running and facing Right.
            Pressed.Step(sonic, 24);
            Assert.True(sonic.Locked);
            Assert.Equal(Player.PlayerState.Running, sonic.CurrentState);
            Assert.Equal(Direction.Right, sonic.FacingDirection);

            float x = sonic.Position.X;
            Pressed.Step(sonic);
            // The 26th Update ends the skid and restores a walking speed of 5. Since x was taken
            // before it, the final check shows that this Update does not move him.
            Assert.False(sonic.Locked);
            Assert.Equal(5.0f, sonic.XSpeed);
            Assert.Equal(Player.PlayerState.Idle, sonic.CurrentState);
            Assert.Same(sonic.Idle_a, sonic.CurrentAnimation);

            Pressed.Step(sonic, 2);
            Assert.Equal(Player.PlayerState.Walking, sonic.CurrentState);
            // Left, still held, now walks him two steps of 5.
            Assert.Equal(x - 10, sonic.Position.X);
        }

        [Fact]
        public void FramesWaitTheirDelaysLoopAndHoldTheLastFrame()
        {
            // A walking Swatbot animates at the same time and must not hold Sonic's frames back.
            Swatbot swatbot = new Swatbot();
            List<int> frames = new List<int>();
            Pressed.Only(Keys.Right);
            // Walking starts on the first Update, so each recorded index is (i + 1) / 11 mod 4.
            // Frame 1 first shows on the 11th Update, and frame 0 returns on the 44th.
            for (int i = 0; i < 44; i++)
            {
                Pressed.Step(sonic);
                swatbot.Walk_a.Next();
                frames.Add(sonic.CurrentAnimation.CurrentFrame);
            }
            // Each walking frame waits its delay of 10, and the last one loops back.
            Assert.Equal(Enumerable.Range(0, 44).Select(i => (i + 1) / 11 % 4), frames);

            // The charge's delays fall from 3 to 1, and it holds on its tenth frame.
            Pressed.Only();
            // Standing switches to Idle_a, so the charge animation starts counting its delays
            // afresh when Space is pressed.
            Pressed.Step(sonic);
            Pressed.Only(Keys.Space);
            frames.Clear();
            // 34 Updates stop one short of Running, so the charge animation is current for every
            // entry.
            for (int i = 0; i < 34; i++)
            {
                Pressed.Step(sonic);
                frames.Add(sonic.CurrentAnimation.CurrentFrame);
            }
            // Frames 0 to 8 take 26 Updates between them, and frame 9 then holds for the remaining
            // 8.
            Assert.Equal(new[] { 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 5, 6, 6, 7, 7, 8, 8,
                                 9, 9, 9, 9, 9, 9, 9, 9 }, frames);
        }
    }
}
