using OfficeOpenXml;
using Common;
using QIEngineWrapper.Models;
using NetOffice.OfficeApi.Enums;
using NetOffice.ExcelApi;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using static CommonQILibrary.QIGageRnRModel;

namespace CommonQILibrary
{
    /// <summary>
    /// Public fields, so Json.NET serializes them under these exact names.
    /// </summary>
    public class GageRnROptions
    {
        public double removeInteraction = 0.05;
        public double studyVariation = 6;
        public double tolerance = 6;
    }
}
