using QIEngineWrapper.Models;
using NLog;
using Newtonsoft.Json;

namespace CommonQILibrary
{
    public partial class AttributeReportHelper
    {

    }
}
