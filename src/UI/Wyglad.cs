/*
 * Declares an internal class, Wyglad, whose constructor does nothing.
 */
using System.Windows.Forms;

namespace LanneNia.UI
{
    internal class Wyglad
    {
        public Wyglad()
        {

        }
    }
}
