using UnityEngine;

namespace IXMERO.Util
{
    /// <summary>
    /// The game's switches, read from the settings file Resources/IXMERO/Settings; a switch the file
    /// leaves out is on.
    /// </summary>
    public static partial class Settings
    {
        class Switches
        {
            public bool enableTranscend = true;
        }

        static Switches _switches;

        static Switches switches
        {
            get
            {
                if (_switches == null)
                {
                    TextAsset file = Resources.Load<TextAsset>("IXMERO/Settings");
                    _switches = file != null ? UtilFunc.JsonDeserialize<Switches>(file.text) : new Switches();
                }
                return _switches;
            }
        }

        /// <summary>Equipment may be transcended (past the normal enchant maximum).</summary>
        public static bool EnableTranscend()
        {
            return switches.enableTranscend;
        }
    }
}
