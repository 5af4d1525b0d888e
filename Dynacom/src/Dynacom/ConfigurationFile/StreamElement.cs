namespace Dynacom.ConfigurationFile
{
    /// <summary>
    /// One value read from an SFC file, with the register it belongs to.
    /// </summary>
    internal class StreamElement
    {
        public RegisterNamesFC registerName { get; private set; }
        public object value { get; private set; }

        public StreamElement(RegisterNamesFC registerName, object value)
        {
            this.registerName = registerName;
            this.value = value;
        }
    }
}
