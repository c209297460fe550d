using System.Windows;

namespace TelbeRix
{
    public partial class App : Application
    {
    }
}
