using System.Windows;

namespace FenraNo.Example
{
    public partial class App : Application
    {
    }
}
