/*
 * Looks up a configuration string by key; CurrentSettings reads every value through it.
 */
namespace JalraNix.Client.Core.Services
{
    public interface IResourceLoaderService
    {
        string GetString(string name);
    }
}
