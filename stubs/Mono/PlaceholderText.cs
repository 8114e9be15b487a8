// Stand-in for TextBox.PlaceholderText, which newer .NET has and Mono lacks. Mono's TextBox cannot
// show it, so the text is only kept.
using System.Runtime.CompilerServices;

namespace System.Windows.Forms
{
    public static class TextBoxPlaceholderText
    {
        private static readonly ConditionalWeakTable<TextBox, string> texts = new();

        extension(TextBox textBox)
        {
            public string PlaceholderText
            {
                get => texts.TryGetValue(textBox, out var text) ? text : "";
                set
                {
                    texts.Remove(textBox);
                    texts.Add(textBox, value ?? "");
                }
            }
        }
    }
}
