namespace JalreRex.Gui.UDFServices
{
    /// <summary>
    /// The catalogue of the user-field screens' messages, looked up by key ("m13", "ex4"...).
    /// The texts behind the keys are not in the program, so each lookup gives back its key.
    /// </summary>
    public static class MessagesServices
    {
        /// <summary>
        /// The message stored under the key.
        /// </summary>
        public static string GetMessageAt(string key)
        {
            return key;
        }

        /// <summary>
        /// The exception text stored under the key.
        /// </summary>
        public static string GetExceptionAt(string key)
        {
            return key;
        }
    }
}
