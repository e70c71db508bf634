namespace Common.Objects
{
    /// <summary>
    /// Store metadata read from the playstore json.
    /// </summary>
    public class PlayStoreData
    {
        public string Caption { get; set; }
        public string IconUrl { get; set; }
        public string SourceUrl { get; set; }
    }
}
