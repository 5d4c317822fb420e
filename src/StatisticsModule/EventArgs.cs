namespace StatisticsModule
{
    /// <summary>
    /// A reported analytics event as the services receive it. valuePairs alternate a key and its
    /// value; null when the event carries none.
    /// </summary>
    public class EventArgs
    {
        public int id;
        public string name;
        public string code;
        public bool flurry;
        public bool appsFlyer;
        public string[] valuePairs;

        public override string ToString()
        {
            return string.Format("event {0} {1} ({2})", id, name, code);
        }
    }
}
