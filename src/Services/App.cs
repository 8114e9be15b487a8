/*
 * Declares an empty public class, App, with no members.
 */
using System.Text.Json.Nodes;
using System.Windows.Forms;

namespace LanneNia.Services
{
    public class App
    {
    }
}
