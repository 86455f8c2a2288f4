namespace DorlaTor.Model
{
    /// <summary>
    /// The platform asking for its version file.
    /// </summary>
    public enum DeviceType
    {
        Android,
        iOS
    }
}
