using System.Windows;

namespace PlayerLogGraph
{
    /// <summary>
    /// Declares no members; all behavior comes from the WPF Application base.
    /// </summary>
    public partial class App : Application
    {
    }
}
