using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SatAMGame
{
    class Effects
    {
        /// <summary>
        /// None comes first, so an EffectType field defaults to None.
        /// </summary>
        public enum EffectType { None, FadeIn, FadeOut }

        GraphicsDeviceManager effectsDevice;
        ContentManager effectsContent;
        SpriteBatch effectsBatch;

        /// <summary>
        /// TintColor and LengthOfEffect store whatever they are given, with no checks.
        /// </summary>
        Color _tintColor; public Color TintColor { get { return _tintColor; } set { _tintColor = value; } }

        int _lengthOfEffect; public int LengthOfEffect { get { return _lengthOfEffect; } set { _lengthOfEffect = value; } }

        /// <summary>
        /// Setting an effect plays it from its start.
        /// </summary>
        EffectType _currentEffect; public EffectType CurrentEffect { get { return _currentEffect; } set { _currentEffect = value; _effectCounter = 0; _isOver = false; } }

        int _effectCounter;

        /// <summary>
        /// Set once the effect has shown its last step.
        /// </summary>
        bool _isOver; public bool IsOver { get { return _isOver; } }

        public Effects(GraphicsDeviceManager device, ContentManager content, SpriteBatch batch, EffectType effect)
        {
            effectsDevice = device;
            effectsContent = content;
            effectsBatch = batch;
            CurrentEffect = effect;
        }

        /// <summary>
        /// Called once per Draw, inside the SpriteBatch's Begin and End: covers the screen in
        /// TintColor, FadeIn from opaque to clear over LengthOfEffect calls and FadeOut from clear
        /// to opaque, where it stays.
        /// </summary>
        public void doEffects()
        {
            if (_currentEffect == EffectType.None)
                return;

            float _cover = (float)_effectCounter / _lengthOfEffect;
            if (_currentEffect == EffectType.FadeIn)
                _cover = 1.0f - _cover;

            effectsBatch.Draw(effectsContent.Load<Texture2D>("Effects\\Blank"), effectsDevice.GraphicsDevice.Viewport.Bounds, _tintColor * _cover);

            if (_effectCounter < _lengthOfEffect)
                _effectCounter++;
            else
                _isOver = true;
        }
    }
}
