using System.Collections.Generic;

namespace SatAMGame
{
    /// <summary>
    /// Each Animation keeps its own delay counter, so characters animated at the same time do not
    /// advance or reset each other's.
    /// </summary>
    class Animation
    {

        private int _currentFrame = 0;
        private int _numberOfFrames = 0;

        private List<Frame> _animationFrames = new List<Frame>();

        ///
        ///Accessors/Mutators
        ///

        public int CurrentFrame
        {
            get { return _currentFrame; }
            // There is no range check, so a value outside AnimationFrames makes Next throw when it
            // indexes the list.
            set { _currentFrame = value; }
        }

        /// <summary>
        /// Must not exceed AnimationFrames.Count, since Next advances up to NumberOfFrames - 1 and
        /// indexes the list with it.
        /// </summary>
        public int NumberOfFrames
        {
            get { return _numberOfFrames; }
            set { _numberOfFrames = value; }
        }

        public List<Frame> AnimationFrames
        {
            get { return _animationFrames; }
            set { _animationFrames = value; }
        }

        ///
        ///Animation Methods ....
        ///

        public void ResetCounter() //Supposedly 'resets' the 'game loop' counter.
        {
            _gameLoopCounter = 0;
        }

        public void ResetAnimation() //Resets the animation, i.e. the frames.
        {
            CurrentFrame = 0; //Simple.
        }

        /// <summary>
        /// The post-increment compares the old count, so a frame lasts FrameDelay + 1 calls; a
        /// delay of 3 moves on at the 4th call. A fractional delay never matches.
        /// </summary>
        public void Next() //Supposedly moves to the next frame of the animation.
        {
            //Does (Are) the current frame (properties) fit certain critera?
            if (_animationFrames[CurrentFrame].IsAnimate && NumberOfFrames > 1 && (_gameLoopCounter++) == _animationFrames[CurrentFrame].FrameDelay)
            {
                //Resets the counter for the next frame, of course.
                _gameLoopCounter = 0;

                //If the frame is set to loop, then the animation resets.
                if (_animationFrames[CurrentFrame].Loop)
                    CurrentFrame = 0;
                else //Otherwise, the current frame is incremented if the current frame has not reached its limit, i.e. number of frames.
                    if (CurrentFrame < NumberOfFrames - 1)
                        CurrentFrame++;
            }
        }

        //This is the game loop's counter ...
        int _gameLoopCounter = 0;
    }
}
