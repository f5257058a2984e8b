namespace SatAMGame
{
    /// <summary>
    /// One frame of an Animation: the texture it draws, how it is drawn and how long it lasts.
    /// </summary>
    class Frame
    {
        private string _framePath = "";
        private bool _hFlip = false;
        private int _spriteWidth = 0;
        private int _spriteHeight = 0;
        private float _frameDelay = 0.0f;
        private bool _loop = false;
        private bool _isAnimate = true;
        private int _transparency = 0;

        ///
        ///Accessors/Mutators
        ///

        /// <summary>
        /// The asset name handed to ContentManager.Load.
        /// </summary>
        public string FramePath { get { return _framePath; } set { _framePath = value; } }

        /// <summary>
        /// Whether the frame is drawn flipped while facing Left.
        /// </summary>
        public bool HFlip { get { return _hFlip; } set { _hFlip = value; } }

        public int SpriteWidth { get { return _spriteWidth; } set { _spriteWidth = value; } }

        public int SpriteHeight { get { return _spriteHeight; } set { _spriteHeight = value; } }

        /// <summary>
        /// How many Animation.Next calls the frame waits before the animation moves on.
        /// </summary>
        public float FrameDelay { get { return _frameDelay; } set { _frameDelay = value; } }

        /// <summary>
        /// Set on an animation's last frame to send it back to its first.
        /// </summary>
        public bool Loop { get { return _loop; } set { _loop = value; } }

        /// <summary>
        /// Starts true; Next holds a frame that is not animated.
        /// </summary>
        public bool IsAnimate { get { return _isAnimate; } set { _isAnimate = value; } }

        /// <summary>
        /// Per cent transparent: 0 is opaque.
        /// </summary>
        public int Transparency { get { return _transparency; } set { _transparency = value; } }
    }
}
