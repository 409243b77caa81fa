// Stand-in for the third-party DazzleUI_2 control library, which no registry serves: the three
// controls the settings app uses, as plain subclasses of the WPF controls they style.
using System.Windows.Controls;

namespace DazzleUI_2.Controls
{
    public class DazzleButton : Button
    {
    }

    public class DazzleTabControl : TabControl
    {
    }

    public class DazzleTabItem : TabItem
    {
    }
}
