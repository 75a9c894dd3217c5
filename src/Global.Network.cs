public static partial class Global
{
    /// <summary>The last battle result sent, kept to send it again when no reply came.</summary>
    public static readonly string tagSave = UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOUserData, "Save");

    /// <summary>The lord whose account was made permanent (registered) on this device.</summary>
    public static readonly string tagRegisteredAccountInfo = UtilFunc.VALRITOSaveFilePath(VALRITOSaveDataType.VALRITOSystemData, "RegisteredAccountInfo");
}
