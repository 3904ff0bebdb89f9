namespace ME.BaseForms.Helpers
{
    /// <summary>
    /// Využíváme pro ComboBox, kdy chceme v Displayi zobrazovat text odlišný od Value.
    /// </summary>
    public class ComboBoxItem<T>
    {
        public string DisplayText { get; set; }

        public T Value { get; set; }

        public ComboBoxItem(T value, string displayText)
        {
            this.DisplayText = displayText;
            this.Value = value;
        }

        /// <summary>
        /// A ComboBox without DisplayMember shows ToString(), so the list shows DisplayText while
        /// Value stays the bound data.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayText;
        }
    }
}
