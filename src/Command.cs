/*
 * Holds one scripted command: a keyword naming the action and the ordered text parameters read for
 * it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SatAMGame
{
    class Command
    {
        private string _keyword = "";

        public string Keyword { get { return _keyword; } set { _keyword = value; } }

        private List<string> _parameter = new List<string>();

        public List<string> Parameter { get { return _parameter; } set { _parameter = value; } }


        /// <summary>
        /// Swatbot.LoadScript accepts an XML element as a command only when its name exactly equals
        /// one of these entries, so case matters.
        /// </summary>
        public static string[] Keywords = new string[] {  "move",
                                                                    "stop",
                                                                    "loop",
                                                                    "follow",
                                                                    "attack",
                                                                };
    }
}
