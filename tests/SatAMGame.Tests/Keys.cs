using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Xunit;

// The keyboard and the game window are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SatAMGame.Tests
{
    /// <summary>
    /// Presses keys for Keyboard.GetState through DesktopGL's own list of pressed keys.
    /// </summary>
    static class Pressed
    {
        static readonly FieldInfo _keys = typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static);

        public static void Only(params Keys[] keys)
        {
            _keys.SetValue(null, new List<Keys>(keys));
        }

        /// <summary>
        /// One frame of the game's own order: Input, then Update.
        /// </summary>
        public static void Step(Player player, int updates = 1)
        {
            for (int i = 0; i < updates; i++)
            {
                player.Input();
                player.Update(TimeSpan.FromSeconds(1.0 / 60));
            }
        }
    }
}
