// Stand-in for the host's edition constants: the product name, read from the host application,
// and the resource keys of the offline activation and deactivation URLs.
using System.Reflection;

namespace EditionConstantsCS
{
    public static class EditionConstants
    {
        /// <summary>
        /// The product attribute of the host's entry assembly.
        /// </summary>
        public static string ProductName => Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyProductAttribute>()?.Product;

        public const string ActivationUrlResourceKey = "IDS_License_Offline_Activation_Url";

        public const string DeactivationUrlResourceKey = "IDS_License_Offline_Deactivation_Url";
    }
}
