/*
 * Callback signature for writing a whole string to a file path.
 */
namespace IdentityIntegration.ViewModels
{
    public delegate void WriteAllTextFunction(string path, string contents);
}
