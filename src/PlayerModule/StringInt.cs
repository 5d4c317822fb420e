namespace PlayerModule
{
    /// <summary>
    /// A name with a count, as the cartridges of one slot in a reload.
    /// </summary>
    public class StringInt
    {
        public string name;
        public int count;
    }
}
