// Stand-in for the product's licence server: it cannot be reached here, so every key is refused.
namespace LicenceServer
{
    public static class LicenceServerClient
    {
        /// <summary>Asks the licence server whether the key activates the product. This stand-in always refuses.</summary>
        public static bool Validate(string appName, string key)
        {
            return false;
        }
    }
}
