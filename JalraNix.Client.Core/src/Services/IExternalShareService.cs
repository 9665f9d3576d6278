/*
 * Shares a document outside the app, given a subject, HTML and plain-text bodies, and a link.
 */
namespace JalraNix.Client.Core.Services
{
    public interface IExternalShareService
    {
        void ShareDocument(string subject, string htmlMessage, string plainMessage, string docUrl);
    }
}
