namespace FentaNex.FileFormat.Html.Enum
{
    /// <summary>
    /// Lowercase names match the HTML button type attribute values.
    /// </summary>
    public enum EButtonType
    {
        /// <summary>
        /// Button type is button
        /// </summary>
        button,

        /// <summary>
        /// Button type is reset
        /// </summary>
        reset,

        /// <summary>
        /// Button type is submit
        /// </summary>
        submit
    }
}
