namespace Common.Objects
{
    /// <summary>
    /// An extra file of an app, such as an obb expansion file.
    /// </summary>
    public class AdditionalFile
    {
        public string ObbType { get; set; }
        public int VersionCode { get; set; }
    }
}
