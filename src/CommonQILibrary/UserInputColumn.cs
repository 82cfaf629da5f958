/*
 * Holds three strings, each of which is null in a default instance.
 */
namespace CommonQILibrary
{
    public struct UserInputColumn
    {
        public string partNumbers;
        public string operators;
        public string measurementData;
    }
}
