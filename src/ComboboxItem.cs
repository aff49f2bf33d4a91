namespace DormeNix
{
    public class ComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }
        public string Tag { get; set; }

        /// <summary>
        /// Combo boxes show ToString, so Text is what the user sees.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
