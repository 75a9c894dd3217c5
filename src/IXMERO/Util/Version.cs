namespace IXMERO.Util
{
    public static class Version
    {
        /// <summary>
        /// The game's version as the option screens show it (OptionGameVersionTitle); with the resource
        /// version, the patch's version on the device follows it in brackets, e.g. "Version 1.2.0 (14)".
        /// </summary>
        public static string GetFormattedVersions(bool withResourceVersion)
        {
            string text = string.Format(StringTableManager.GetString(UIText.OptionGameVersionTitle), GameDefs.GameVersion);
            if (withResourceVersion)
                text += string.Format(" ({0})", NPatch.Launcher.Instance.LocalResourceVersion);
            return text;
        }
    }
}
