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
        
        public static void doEffects()
        {
        }
    }
}
