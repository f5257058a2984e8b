/*
 * Extends Player with a charge-up dash: holding Space while idle charges Sonic, and once the
 * charge count is reached he switches to a fast run drawn with a fading trail, which Down turns
 * into a skid back to idle. Input sets the charging and skidding modes from the keyboard, Update
 * counts the charge, moves Sonic and ends skids and jumps, and Render draws the trail.
 * SecondaryState holds these Sonic-only modes beside the inherited CurrentState. Each override
 * does its own work first and then calls the Player version, except that Input skips it while
 * charging.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SatAMGame
{
    class Sonic : SatAMGame.Player
    {
        /// <summary>
        /// Update adds one to GameLoopCounter per call while charging and starts the run when the
        /// count equals this value, so a charge counted from 0 takes 35 Update calls unless Space
        /// is released first.
        /// </summary>
        private const int _timeToCharge = 35;
        //The Base Width and HEIGHT of ALL Sonic Animations
        /// <summary>
        /// Set on every Sonic frame and used directly as the trail rectangle size in Render, so
        /// trail copies are stretched to 115 by 180.
        /// </summary>
        private const int _baseSpriteWidth = 115;
        /// <summary>
        /// The smoke frames are not given this size or the width above, so they keep whatever size
        /// a new Frame has.
        /// </summary>
        private const int _baseSpriteHeight = 180;

        /// <summary>
        /// Only None, Charging, SuperSpeed and Skidding are set or tested in this class.
        /// </summary>
        public enum SonicState { None, SuperSpeed, Skidding, Tripping, SpinDashing, Charging, PowerRing }

        /// <summary>
        /// Starts at None; Input moves it to Charging, and from SuperSpeed to Skidding, while
        /// Update moves it from Charging to SuperSpeed and from Skidding back to None.
        /// </summary>
        SonicState SecondaryState = SonicState.None;

        //[UNIQUE ANIMATIONS]
        Animation _spin, _skid, _charge, _invRing, _smoke;

        /// <summary>
        /// Prefix of every FramePath, which Render passes to ContentManager.Load as an asset name.
        /// </summary>
        string _basePath = "Animations\\Sonic\\"; //The Direcoty Path to Sonic's Animations

        Microsoft.Xna.Framework.Audio.Cue speed1;
        Microsoft.Xna.Framework.Audio.Cue speed2;
        Microsoft.Xna.Framework.Audio.Cue hurt;
        Microsoft.Xna.Framework.Audio.Cue gottaJuice;

        /// <summary>
        /// Sets speeds and the spawn point, with RelativePos starting equal to Position, then
        /// builds the animations before any Input or Update can use them.
        /// </summary>
        public Sonic()
        {
            // 5 is also the value a finished skid restores; the dash raises it to 25.
            XSpeed = 5.0f;
            YSpeed = 400.0f;

            // Y 210 is the same ground line that Update snaps a landing jump to.
            Position = new Vector2(343, 210);
            RelativePos = Position;

            Initialize_StaticAnimations();
        }

        /// <summary>
        /// Fills the inherited Idle_a, Walk_a, Jump_a and Run_a and the private _charge, _skid and
        /// _smoke. Each entry gets a newly created Frame because AnimationFrames holds references:
        /// reusing one object would leave every entry with the last path and delay set.
        /// </summary>
        public void Initialize_StaticAnimations()
        {
            Frame _tempFrame = new Frame();

            
            // With NumberOfFrames at 1 Animation.Next never advances, so this single frame needs
            // no delay.
            Idle_a = new Animation();
            Idle_a.NumberOfFrames = 1;

            //Sonic's Idle Animation .... 
            _tempFrame.FramePath = _basePath + "Sonic_Idle";
            _tempFrame.HFlip = true;
            _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            Idle_a.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;


            _tempFrame = new Frame();
            Walk_a = new Animation();
            // Four steps, Idle, Move1, Idle, Move2, so the standing pose shows between strides;
            // Next never moves past index NumberOfFrames - 1.
            Walk_a.NumberOfFrames = 4;
            
            //Sonic's Walking Animation .....
            _tempFrame.FrameDelay = 10.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Idle";
            _tempFrame.HFlip = true;
            _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            Walk_a.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            // Next compares its counter before incrementing it, so with IsAnimate set a delay of
            // 10 keeps each step for 11 Next calls.
            _tempFrame.FrameDelay = 10.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Move1";
            _tempFrame.HFlip = true;
            _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            Walk_a.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 10.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Idle";
            _tempFrame.HFlip = true;
            _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            Walk_a.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 10.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Move2";
            _tempFrame.HFlip = true;
            // Loop on the last frame makes Next return to frame 0 after this frame's delay instead
            // of holding it, so walking cycles.
            _tempFrame.Loop = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            Walk_a.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            Jump_a = new Animation();
            Jump_a.NumberOfFrames = 1;

            //Sonic's Jumping/... Animation
            _tempFrame.FramePath = _basePath + "Sonic_Jump";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            Jump_a.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;


            //Other Animations .....
            _tempFrame = new Frame();
            _charge = new Animation();
            // Ten frames run Charge1 to Charge5 twice with delays 3,3,3,2,2,2,1,1,1,1, so the spin
            // speeds up. Each lasts delay plus one Next calls: 4*3 + 3*3 + 2*3 = 27 calls to reach
            // the last frame, where it stays since no frame sets Loop.
            _charge.NumberOfFrames = 10;

            //Sonic's charging animation .....
            _tempFrame.FrameDelay = 3.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Charge1";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _charge.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 3.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Charge2";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _charge.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 3.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Charge3";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _charge.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            // Delays drop to 2 from here and to 1 at the second Charge2.
            _tempFrame.FrameDelay = 2.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Charge4";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _charge.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 2.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Charge5";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _charge.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 2.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Charge1";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _charge.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 1.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Charge2";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _charge.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 1.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Charge3";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _charge.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 1.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Charge4";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _charge.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 1.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Charge5";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _charge.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;



            //Sonic's Running Animation
            _tempFrame = new Frame();
            Run_a = new Animation();
            // Three frames at delay 5, each shown for 6 Next calls; the third loops back, giving
            // an 18-call cycle. Update switches to this animation when a charge completes.
            Run_a.NumberOfFrames = 3;

            _tempFrame.FrameDelay = 5.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Run1";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            Run_a.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 5.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Run2";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            Run_a.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 5.0f;
            _tempFrame.FramePath = _basePath + "Sonic_Run3";
            _tempFrame.HFlip = true;
            _tempFrame.Loop = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            Run_a.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;


            //Other Animations .....

            //Sonic's Skidding Animation.....
            _tempFrame = new Frame();
            _skid = new Animation();
            // A single still frame, which Input shows when Down is pressed at super speed.
            _skid.NumberOfFrames = 1;

            _tempFrame.FramePath = _basePath + "Sonic_Skid";
            _tempFrame.HFlip = true; _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            _skid.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;


            //Sonic's Smoke animation .....
            _tempFrame = new Frame();
            _smoke = new Animation();
            // Frames go from Smoke_Start4 down to Smoke_Start0, with Transparency 25, 50 and 75 on
            // the first three and none set on the last two.
            _smoke.NumberOfFrames = 9;

            _tempFrame.FrameDelay = 3.0f;
            _tempFrame.FramePath = _basePath + "Smoke_Start4";
            _tempFrame.HFlip = true; _tempFrame.Transparency = 25;
            _smoke.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 3.0f;
            _tempFrame.FramePath = _basePath + "Smoke_Start3";
            _tempFrame.HFlip = true; _tempFrame.Transparency = 50;
            _smoke.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 3.0f;
            _tempFrame.FramePath = _basePath + "Smoke_Start2";
            _tempFrame.HFlip = true; _tempFrame.Transparency = 75;
            _smoke.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 3.0f;
            _tempFrame.FramePath = _basePath + "Smoke_Start1";
            _tempFrame.HFlip = true;
            _smoke.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;

            _tempFrame = new Frame();
            _tempFrame.FrameDelay = 3.0f;
            _tempFrame.FramePath = _basePath + "Smoke_Start0";
            _tempFrame.HFlip = true;
            _smoke.AnimationFrames.Add(_tempFrame);

            _tempFrame = null;


            //..................
            _tempFrame = new Frame();
        }

        /// <summary>
        /// Sonic's keys are read only while Locked is false, and a skid sets Locked, so Space and
        /// Down do nothing until the skid ends. Each Keyboard.GetState call takes a fresh snapshot
        /// of the keys.
        /// </summary>
        public override void Input()
        {
            if(!Locked)
            {
            // A charge can start only from Idle and not at super speed. Setting CurrentState to
            // None makes this test fail on later calls, so holding Space keeps the charge going
            // without restarting it.
            if(Keyboard.GetState().IsKeyDown(Keys.Space) && SecondaryState != SonicState.SuperSpeed && CurrentState == PlayerState.Idle)
            {
                     CurrentState = PlayerState.None;
                     SecondaryState = SonicState.Charging;
            }

            else if(Keyboard.GetState().IsKeyUp(Keys.Space) && SecondaryState == SonicState.Charging)
            {
                     // Releasing Space before the charge completes cancels it: the current
                     // animation is rewound, the charge count starts again from 0 and Sonic
                     // returns to Idle.
                     CurrentAnimation.ResetAnimation();
                     ResetCounter();
                     CurrentState = PlayerState.Idle;
                     SecondaryState = SonicState.None;
            }

            // Down acts only at super speed: it shows the skid frame and sets Locked until Update
            // ends the skid.
            if(Keyboard.GetState().IsKeyDown(Keys.Down) && SecondaryState == SonicState.SuperSpeed)
            {
                     CurrentAnimation = _skid;
                     SecondaryState = SonicState.Skidding;
                     Locked = true;
            }

            

            }

            // Skipped only while charging; during a skid Locked blocks Sonic's keys above, but
            // Player's Input still runs.
            if(SecondaryState != SonicState.Charging)
            base.Input();
        }


        /// <summary>
        /// Steps run in a fixed order, charge, run movement, skid slowdown, landing, then Player's
        /// Update. ElapsedTime is only passed on, so the speeds used here are per call, not per
        /// second.
        /// </summary>
        public override void Update(TimeSpan ElapsedTime)
        {

            if(SecondaryState == SonicState.Charging)
            {
                CurrentAnimation = _charge;

                GameLoopCounter++;
            }

            // Tested after the increment above, so the dash starts on the very call that brings
            // the count to 35.
            if(SecondaryState == SonicState.Charging && GameLoopCounter == _timeToCharge)
            {

                CurrentState = PlayerState.Running;
                SecondaryState = SonicState.SuperSpeed;
                // ResetAnimation runs while CurrentAnimation is still _charge, rewinding it for
                // the next charge; swapping it with the next line would rewind Run_a instead and
                // leave _charge on its last frame.
                CurrentAnimation.ResetAnimation();
                CurrentAnimation = Run_a;
                ResetCounter();
                
                // Five times the walking speed. The velocity takes its sign from FacingDirection:
                // Left gives -25, any other direction +25.
                XSpeed = 25.0f;


                    if(FacingDirection == Direction.Left)
                        _velocity.X = -XSpeed;
                    else
                        _velocity.X = XSpeed;
            }


            // Running moves Position by _velocity every call; RelativePos, where Render draws the
            // trail, follows only while CamLocked is false.
            if(CurrentState == PlayerState.Running)
            {
                Position = Vector2.Add(Position, _velocity);

                if(!CamLocked)
                RelativePos = Vector2.Add(RelativePos, _velocity);

                

            }

            if(SecondaryState == SonicState.Skidding)
            {
                // Post-decrement compares the old value: from the dash's 25 the skid lasts 26
                // calls, XSpeed reaching -1 before being set back to 5. This method leaves
                // _velocity as it is, so while CurrentState is still Running the block above keeps
                // moving Sonic until CurrentState becomes Idle here.
                if(XSpeed-- == 0)
                {
                    XSpeed = 5.0f;
                    // Clearing Locked lets Input read Space and Down again.
                    Locked = false;
                    CurrentState = PlayerState.Idle;
                    SecondaryState = SonicState.None;
                }
            }

            // Only RelativePos.Y is tested; both positions are snapped to 210 so they agree on the
            // ground line, and velocity and Acceleration are reset before Sonic returns to Idle.
            if(CurrentState == PlayerState.Jumping && RelativePos.Y > 210)
            {
                    Position = new Vector2(Position.X, 210);
                    RelativePos = new Vector2(RelativePos.X, 210);
                    _velocity = Vector2.Zero;
                    Acceleration = new Vector2(1, 1);
                    CurrentState = PlayerState.Idle;
            }
            //Call the Base class Update()
            base.Update(ElapsedTime);
        }


        /// <summary>
        /// While Running, draws five tinted copies of the current frame before Player's Render,
        /// each 20 pixels further back and fainter. The i = 0 copy sits at RelativePos itself, and
        /// with FacingDirection neither Left nor Right no copy is drawn.
        /// </summary>
        public override void Render(Microsoft.Xna.Framework.Content.ContentManager content, Microsoft.Xna.Framework.Graphics.SpriteBatch spBatch)
        {

            if(CurrentState == PlayerState.Running)
            {
            for(int i = 0; i < 5; i++)
            {
                // Red and green 200 with blue 255 tint the copies blue; alpha goes 255, 205, 155,
                // 105, 55 for i = 0 to 4, so the byte cast never wraps.
                Color _color = new Color((byte)200, (byte)200, (byte)255, (byte)(255 - (i * 50)));

                 // The flip comes from FacingDirection alone, not the frame's HFlip: facing left
                 // the trail extends right (+i*20) and is flipped, facing right it extends left
                 // unflipped.
                 if(FacingDirection == Direction.Left)
                 spBatch.Draw(content.Load<Texture2D>(CurrentAnimation.AnimationFrames[CurrentAnimation.CurrentFrame].FramePath),
                           new Rectangle((int)RelativePos.X + (i*20), (int)RelativePos.Y, _baseSpriteWidth, _baseSpriteHeight),
                           null, _color, 0, Vector2.Zero, SpriteEffects.FlipHorizontally, 0.0f);
                 else
                 
                       if(FacingDirection == Direction.Right)
                 spBatch.Draw(content.Load<Texture2D>(CurrentAnimation.AnimationFrames[CurrentAnimation.CurrentFrame].FramePath),
                           new Rectangle((int)RelativePos.X - (i*20), (int)RelativePos.Y, _baseSpriteWidth, _baseSpriteHeight),
                           null, _color, 0, Vector2.Zero, SpriteEffects.None, 0.0f);
                    
            }
               

            }

            //Call the base class Render()
            base.Render(content, spBatch);

            
        }

    }
}
