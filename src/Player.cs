using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SatAMGame
{
    /// <summary>
    /// The base of every character: its animations, its state, its movement and its drawing. A new
    /// player stands facing Right.
    /// </summary>
    class Player
    {
        public enum PlayerState { None, Idle, Walking, Jumping, Running }

        /// <summary>
        /// The pull that brings a jump back down, in pixels per second per second, scaled by
        /// Acceleration.Y.
        /// </summary>
        private const float _gravity = 800.0f;

        private Animation _idle_a, _walk_a, _jump_a, _run_a, _currentAnimation;
        private PlayerState _currentState = PlayerState.Idle;
        private Direction _facingDirection = Direction.Right;
        private bool _locked = false;
        private bool _camLocked = false;
        private int _gameLoopCounter = 0;
        private float _xSpeed = 0.0f;
        private float _ySpeed = 0.0f;
        private Vector2 _position = Vector2.Zero;
        private Vector2 _relativePos = Vector2.Zero;
        private Vector2 _acceleration = Vector2.One;

        /// <summary>
        /// X is a step per Update, in the facing direction while Walking or Running; Y is the
        /// jump's speed in pixels per second.
        /// </summary>
        protected Vector2 _velocity = Vector2.Zero;

        ///
        ///Accessors/Mutators
        ///

        public Animation Idle_a { get { return _idle_a; } set { _idle_a = value; } }
        public Animation Walk_a { get { return _walk_a; } set { _walk_a = value; } }
        public Animation Jump_a { get { return _jump_a; } set { _jump_a = value; } }
        public Animation Run_a { get { return _run_a; } set { _run_a = value; } }

        /// <summary>
        /// Idle_a until another is set. An animation that is switched to starts counting its
        /// delays afresh.
        /// </summary>
        public Animation CurrentAnimation
        {
            get { return _currentAnimation ?? _idle_a; }
            set
            {
                if (value != _currentAnimation)
                    value.ResetCounter();
                _currentAnimation = value;
            }
        }

        public PlayerState CurrentState { get { return _currentState; } set { _currentState = value; } }
        public Direction FacingDirection { get { return _facingDirection; } set { _facingDirection = value; } }

        /// <summary>
        /// Set while the character's own keys are ignored.
        /// </summary>
        public bool Locked { get { return _locked; } set { _locked = value; } }

        /// <summary>
        /// Set while the camera follows the character, so it stays where it is drawn.
        /// </summary>
        public bool CamLocked { get { return _camLocked; } set { _camLocked = value; } }

        public int GameLoopCounter { get { return _gameLoopCounter; } set { _gameLoopCounter = value; } }
        public float XSpeed { get { return _xSpeed; } set { _xSpeed = value; } }
        public float YSpeed { get { return _ySpeed; } set { _ySpeed = value; } }

        /// <summary>
        /// Where the character is in the level.
        /// </summary>
        public Vector2 Position { get { return _position; } set { _position = value; } }

        /// <summary>
        /// Where the character is drawn on the screen.
        /// </summary>
        public Vector2 RelativePos { get { return _relativePos; } set { _relativePos = value; } }

        public Vector2 Acceleration { get { return _acceleration; } set { _acceleration = value; } }

        public void ResetCounter()
        {
            _gameLoopCounter = 0;
        }

        /// <summary>
        /// Walks the given way: one XSpeed step per Update from now on.
        /// </summary>
        protected void Walk(Direction direction)
        {
            CurrentState = PlayerState.Walking;
            CurrentAnimation = Walk_a;
            FacingDirection = direction;
        }

        /// <summary>
        /// Left and Right walk and Up jumps, from standing or walking; with none of them held the
        /// player stands. Any other state is left alone.
        /// </summary>
        public virtual void Input()
        {
            if (CurrentState != PlayerState.Idle && CurrentState != PlayerState.Walking)
                return;

            KeyboardState keys = Keyboard.GetState();

            if (keys.IsKeyDown(Keys.Up))
            {
                CurrentState = PlayerState.Jumping;
                CurrentAnimation = Jump_a;
                _velocity.Y = -YSpeed;
            }
            else if (keys.IsKeyDown(Keys.Left))
                Walk(Direction.Left);
            else if (keys.IsKeyDown(Keys.Right))
                Walk(Direction.Right);
            else
                CurrentState = PlayerState.Idle;
        }

        public virtual void Update(TimeSpan ElapsedTime)
        {
            float seconds = (float)ElapsedTime.TotalSeconds;

            if (CurrentState == PlayerState.Walking || CurrentState == PlayerState.Running)
                _velocity.X = FacingDirection == Direction.Left ? -XSpeed : XSpeed;

            if (CurrentState == PlayerState.Walking)
            {
                Position = new Vector2(Position.X + _velocity.X, Position.Y);
                RelativePos = new Vector2(RelativePos.X + _velocity.X, RelativePos.Y);
            }

            // The jump rises at YSpeed and gravity slows it until it falls; the landing on the
            // ground line is the character's own.
            if (CurrentState == PlayerState.Jumping)
            {
                _velocity.Y += _gravity * Acceleration.Y * seconds;
                Position = new Vector2(Position.X, Position.Y + _velocity.Y * seconds);
                RelativePos = new Vector2(RelativePos.X, RelativePos.Y + _velocity.Y * seconds);
            }

            if (CurrentState == PlayerState.Idle)
                CurrentAnimation = Idle_a;

            CurrentAnimation.Next();
        }

        /// <summary>
        /// Draws the current frame at RelativePos, flipped when facing Left on a frame with HFlip.
        /// </summary>
        public virtual void Render(ContentManager content, SpriteBatch spBatch)
        {
            Frame _frame = CurrentAnimation.AnimationFrames[CurrentAnimation.CurrentFrame];
            Color _color = new Color(255, 255, 255, 255 * (100 - _frame.Transparency) / 100);

            spBatch.Draw(content.Load<Texture2D>(_frame.FramePath),
                      new Rectangle((int)RelativePos.X, (int)RelativePos.Y, _frame.SpriteWidth, _frame.SpriteHeight),
                      null, _color, 0, Vector2.Zero,
                      FacingDirection == Direction.Left && _frame.HFlip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0.0f);
        }
    }
}
