namespace OutlookSyncDb.Log
{
    /// <summary>
    /// Ein benannter Wert, der an einen Protokolleintrag angehängt wird.
    /// </summary>
    public class NameValuePair
    {
        public NameValuePair(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }
        public object Value { get; set; }
    }
}
