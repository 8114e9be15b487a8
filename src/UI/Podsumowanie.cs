/*
 * A LinkLabel that turns each span wrapped in angle brackets into a clickable link and shows it
 * without the brackets. Clicking a link copies its text to the clipboard. If the text holds only
 * digits, commas and whitespace, non-breaking spaces are removed first.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LanneNia.UI
{
    internal class Podsumowanie : LinkLabel
    {
        public override string Text
        {
            get => base.Text;
            [param: AllowNull]
            set
            {
                // Each link's offset is the length of the cleaned text before the span is
                // appended, so "Nr <123>" shows "Nr 123" with a link at offset 3, length 3.
                var linki = new List<(int Offset, string Adres)>();
                if (value is not null)
                {
                    var czysty = new StringBuilder(value.Length);
                    int? start = null;
                    for (int i = 0; i < value.Length; i++)
                    {
                        char c = value[i];
                        if (c == '<')
                        {
                            // A second '<' restarts the span, so in "<a<b>" only "b" survives. A
                            // '<' that is never closed drops everything after it.
                            start = i + 1;
                        }
                        else if (c == '>' && start.HasValue)
                        {
                            string adres = value[start.Value..i];
                            linki.Add((czysty.Length, adres));
                            czysty.Append(adres);
                            start = null;
                        }
                        else if (!start.HasValue)
                        {
                            // A '>' with no open span also lands here and is shown as ordinary
                            // text.
                            czysty.Append(c);
                        }
                    }
                    base.Text = czysty.ToString();
                }
                else
                {
                    base.Text = "";
                }
                // Old links are removed before the new ones are added, so a null value leaves
                // empty text and no links.
                Links.Clear();
                foreach (var (offset, adres) in linki)
                    Links.Add(offset, adres.Length, adres);
            }
        }

        public Podsumowanie()
        {
            AutoSize = true;
            LinkBehavior = LinkBehavior.HoverUnderline;
            // Removes LinkLabel's default link over the whole text, so only bracketed spans are
            // clickable.
            Links.Clear();
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            string? adres = e.Link?.LinkData as string;
            if (adres is null)
                return;
            if (Regex.IsMatch(adres, @"^[0-9,\s]+$"))
                adres = adres.Replace("\u00A0", "");
            Clipboard.SetText(adres);
        }
    }
}
