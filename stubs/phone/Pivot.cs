// Stand-in for the Windows Phone 7.1 SDK's Pivot (Microsoft.Phone.Controls): a plain list of pivot items, one selected.
// No layout, no swiping. Called members only.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Microsoft.Phone.Controls
{
    public class Pivot : Selector { }

    public class PivotItem : ContentControl { }
}
