namespace JalreRex.Commons.Services.ProcessInformation
{
    /// <summary>
    /// Block Type
    /// </summary>
    public enum BlockType
    {
        /// <summary>
        /// Block kind set against permanent; the name is kept as it stands.
        /// </summary>
        volatil_e,
        /// <summary>
        /// Block kind set against volatil_e.
        /// </summary>
        permanent
    }
}
