/*
 * Holds GageRnR option defaults as public mutable fields that each new instance starts with.
 */
using QIEngineWrapper.Models;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace CommonQILibrary
{
    public class GageRnROptions
    {
        public double removeInteraction = 0.05;
        public double studyVariation = 6;
        public double tolerance = 6;
    }
}
