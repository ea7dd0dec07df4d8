namespace WSLanguages
{
    /// <summary>
    /// The different translation tools
    /// </summary>
    public enum WSTranslationToolType
    {
        /// <summary>
        /// FLUENCY translation
        /// </summary>
        FLUENCY,
        /// <summary>
        /// SYSTRAN translation
        /// </summary>
        SYSTRAN,
        /// <summary>
        /// GOOGLE translation
        /// </summary>
        GOOGLE
    }
}
