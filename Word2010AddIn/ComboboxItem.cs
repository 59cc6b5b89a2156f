/*
 * Pairs display text with any value; ToString returns Text.
 */
namespace Word2010AddIn
{
    public class ComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
