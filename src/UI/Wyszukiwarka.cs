/*
 * A search box that centers its placeholder while empty and left-aligns text once something is
 * typed.
 */
using System.Windows.Forms;

namespace LanneNia.UI
{
    internal class Wyszukiwarka : TextBox
    {
        public Wyszukiwarka()
        {
            this.PlaceholderText = "Wyszukaj";
            TextAlign = HorizontalAlignment.Center;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // This runs on every change, so clearing the box centers it again.
            TextAlign = string.IsNullOrEmpty(Text) ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }
    }
}
