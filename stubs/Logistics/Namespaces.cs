// Stand-in for the vendor content/exchange library "Logistics" (not served; outside code that can't be had).
// The transfer-layer selectors import these namespaces but use none of their types, so the replacement is
// the namespaces alone; a type goes here only when a caller uses it.
namespace Logistics.BimOne.Model.General
{
}

namespace Logistics.Content.BM.Container
{
}

namespace Logistics.Content.BM.Folder
{
}

namespace Logistics.Content.BM.Model
{
}

namespace Logistics.Content.BM.XSDResources
{
}

namespace Logistics.Exchange
{
}

namespace Logistics.Exchange.BM.Content
{
}

namespace Logistics.Exchange.BM.Utils
{
}

namespace Logistics.GeneralSecurity
{
}

namespace Logistics.GenericCommand
{
}

namespace Logistics.Image.Revit.Model.Catalog
{
}

namespace Logistics.Resources.Revit.Spahnfitting
{
}

namespace Logistics.Revision.BM.Blob
{
}

namespace Logistics.XML.BM.Base
{
}

namespace Logistics.XML.BM.Schema
{
}

namespace Logistics.XML.BM.Serialization
{
}

