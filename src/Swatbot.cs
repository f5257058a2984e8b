using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace SatAMGame
{
    class Swatbot : Enemy
    {

        public void  InitializeStaticAnimations()
        {
        }

        public void LoadScript(string script)
        {
            // Any failure, such as a missing file or malformed XML, is swallowed, so the caller
            // gets no error.
            try
            {
                // The string is read as a file path or URL, not as XML text.
                XmlTextReader reader = new XmlTextReader(script);
                // With no resolver, external DTDs and entities are not fetched.
                reader.XmlResolver = null;

                while (reader.Read())
                {
                }
            }
            catch{}
        }
    }
}
