// Stand-in for Telerik namespaces that the program names only in using directives (Telerik Document Processing's
// spreadsheet model, Telerik.Windows.Controls, Telerik.Windows.Data, Telerik.Data.Core): one internal type each,
// so that the namespaces exist.
namespace Telerik.Windows.Documents.Spreadsheet.Formatting
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Documents.Spreadsheet.Model
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Documents.Spreadsheet.PropertySystem
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Controls
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Data
{
    internal static class Placeholder { }
}

namespace Telerik.Data.Core
{
    internal static class Placeholder { }
}
