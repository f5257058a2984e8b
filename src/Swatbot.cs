using System.Collections.Generic;
using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace SatAMGame
{
    class Swatbot : Enemy
    {
        //The Base Width and Height of ALL Swatbot Animations
        private const int _baseSpriteWidth = 100;
        private const int _baseSpriteHeight = 180;

        string _basePath = "Animations\\Swatbot\\"; //The Directory Path to the Swatbot's Animations

        public Swatbot()
        {
            // Slower than Sonic's 5, and on the same ground line.
            XSpeed = 3.0f;
            Position = new Vector2(520, 210);
            RelativePos = Position;

            InitializeStaticAnimations();
        }

        public void  InitializeStaticAnimations()
        {
            Idle_a = new Animation();
            Idle_a.NumberOfFrames = 1;
            Idle_a.AnimationFrames.Add(NewFrame("Swatbot_Idle", 0.0f));

            // Two steps at delay 8; the last one loops back to the first.
            Walk_a = new Animation();
            Walk_a.NumberOfFrames = 2;
            Walk_a.AnimationFrames.Add(NewFrame("Swatbot_Walk1", 8.0f));
            Walk_a.AnimationFrames.Add(NewFrame("Swatbot_Walk2", 8.0f));
            Walk_a.AnimationFrames[1].Loop = true;

            Attack_a = new Animation();
            Attack_a.NumberOfFrames = 1;
            Attack_a.AnimationFrames.Add(NewFrame("Swatbot_Attack", 0.0f));
        }

        /// <summary>
        /// A new Frame for each entry, since AnimationFrames stores references.
        /// </summary>
        private Frame NewFrame(string name, float delay)
        {
            Frame _tempFrame = new Frame();
            _tempFrame.FrameDelay = delay;
            _tempFrame.FramePath = _basePath + name;
            _tempFrame.HFlip = true;
            _tempFrame.SpriteHeight = _baseSpriteHeight; _tempFrame.SpriteWidth = _baseSpriteWidth;
            return _tempFrame;
        }

        public void LoadScript(string script)
        {
            // Any failure, such as a missing file or malformed XML, is swallowed, so the caller
            // gets no error.
            try
            {
                // The string is read as a file path or URL, not as XML text. The reader closes the
                // file when the try block is left, whether or not the read succeeds.
                using XmlTextReader reader = new XmlTextReader(script);
                // With no resolver, external DTDs and entities are not fetched.
                reader.XmlResolver = null;

                List<Command> commands = new List<Command>();

                // Each element named by a keyword is one command, and the text inside it, in
                // order, its parameters; other elements are skipped.
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element || System.Array.IndexOf(Command.Keywords, reader.Name) < 0)
                        continue;

                    Command command = new Command();
                    command.Keyword = reader.Name;

                    int depth = reader.Depth;
                    if (!reader.IsEmptyElement)
                        while (reader.Read() && reader.Depth > depth)
                            if (reader.NodeType == XmlNodeType.Text)
                                command.Parameter.Add(reader.Value);

                    commands.Add(command);
                }

                // Set only once the whole file has been read, so a malformed one gives none.
                Script = commands;
            }
            catch{}
        }
    }
}
