/*
 * Acts as the single static gateway between the client's manager classes and the resolved data
 * service. Each getter forwards to that service and, for collections, copies the result into a new
 * List that callers may sort or edit. GetDocument adds one step: it finds the document's HTML
 * markup, first in the writable file store and then among the bundled assets, and patches its
 * stylesheet references before attaching it. The service is resolved once, so it must be
 * registered in the container before this class is first used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Plugins.File;
using JalraNix.Client.Core.Entities;
using Cirrious.MvvmCross.Plugins.Json;
using JalraNix.Client.Core.Services;
using JalraNix.Client.Core.Utility;
using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.Managers
{
    public static class DataManager
    {
        /// <summary>
        /// Set once in the static constructor and then shared by every method.
        /// </summary>
        private static readonly IDataService _dataService;

        static DataManager()
        {
            // Runs on the first access to any DataManager member, and the resolved instance is
            // kept from then on.
            _dataService = Mvx.Resolve<IDataService>();
        }

        public static TeamSettings GetTeamSettings()
        {
            return _dataService.GetTeamSettings();
        }

        public static List<Specialist> GetSpecialists()
        {
            // ToList builds a fresh list, so callers that sort it or remove from it do not change
            // the sequence the service returned.
            return _dataService.GetSpecialists().ToList();
        }

        public static List<Country> GetSpecialistCountries()
        {
            return _dataService.GetSpecialistCountries().ToList();
        }

        public static List<Specialty> GetSpecialistSpecialties()
        {
            return _dataService.GetSpecialistSpecialties().ToList();
        }

        public static List<Country> GetMatrixCountries()
        {
            return _dataService.GetMatrixCountries().ToList();
        }

        public static List<MatrixSection> GetMatrixSections()
        {
            return _dataService.GetMatrixSections().ToList();
        }

        public static List<MatrixQuestion> GetMatrixQuestions()
        {
            return _dataService.GetMatrixQuestions().ToList();
        }

        public static List<MatrixResult> GetMatrixResults(List<int> countryIds, List<int> questionIds)
        {
            return _dataService.GetMatrixResults(countryIds, questionIds).ToList();
        }

        public static List<Category> GetCategories()
        {
            return _dataService.GetCategories().ToList();
        }

        public static Category GetCategory(int id)
        {
            return _dataService.GetCategory(id);
        }

        public static List<Topic> GetTopics(int categoryId)
        {
            return _dataService.GetTopics(categoryId).ToList();
        }

        public static Topic GetTopic(int id)
        {
            return _dataService.GetTopic(id);
        }

        public static List<Document> GetDocuments(int topicId)
        {
            return _dataService.GetDocuments(topicId).ToList();
        }

        public static Document GetDocument(int id)
        {
            Document doc = _dataService.GetDocument(id);
            // The document from the service must not be null. Markup is always overwritten with
            // what GetDocumentMarkup finds, which is never null: either patched HTML or the
            // placeholder text.
            doc.Markup = GetDocumentMarkup(doc.Id);

            return doc;
        }

        /// <summary>
        /// Skips the file and asset lookup entirely, for callers that need only the record's other
        /// fields.
        /// </summary>
        public static Document GetDocumentWithoutMarkup(int id)
        {
            return _dataService.GetDocument(id);
        }

        public static int GetDocumentTopicId(int id)
        {
            return _dataService.GetDocument(id).TopicId;
        }

        public static List<Document> GetDateWiseDocuments(int categoryId)
        {
            return _dataService.GetDateWiseDocuments(categoryId).ToList();
        }

        public static List<Document> GetLatestDocuments()
        {
            return _dataService.GetLatestDocuments().ToList();
        }

        public static List<Document> GetSearchDocuments(IEnumerable<int> ids)
        {
            return _dataService.GetSearchDocuments(ids).ToList();
        }

        public static List<Document> GetTopicDocuments(int topicId)
        {
            return _dataService.GetTopicDocuments(topicId).ToList();
        }

        /// <summary>
        /// Resolves the markup for one document id. For example, id 42 gives the relative path
        /// BasePath followed by /documents/42.html.
        /// </summary>
        private static string GetDocumentMarkup(int id)
        {
            // Grab from file system.
            string markup = null;
            var fullpath = String.Format("{0}/documents/{1}.html", CurrentSettings.BasePath, id);

            var fileStore = Mvx.Resolve<IMvxFileStore>();
            string nativePath = fileStore.NativePath(fullpath);
            // On the WinStore platform every forward slash in the native path becomes a backslash;
            // on other platforms the path is used unchanged.
            nativePath = Mvx.Resolve<IPlatformService>().Platform == OS.WinStore
                ? nativePath.Replace("/", "\\")
                : nativePath;

            JalraNixTrace.Trace("GetDocumentMarkup path (local):" + nativePath);
            // A copy in the file store takes precedence over a bundled asset with the same
            // relative path under Content/.
            if (fileStore.Exists(nativePath))
            {
                fileStore.TryReadTextFile(nativePath, out markup);
            }
            else
            {
                string assetsPath = fileStore.PathCombine("Content/", fullpath);

                JalraNixTrace.Trace("GetDocumentMarkup path (assets):" + assetsPath);
                var resourceLoader = Mvx.Resolve<IMvxResourceLoader>();

                if (resourceLoader.ResourceExists(assetsPath))
                {
                    markup = resourceLoader.GetTextResource(assetsPath);
                }
                else
                {
                    JalraNixTrace.Trace("No Markup Found !!!");
                }
            }
            // A missing file and an empty file are treated alike: callers get the placeholder
            // text, which does not pass through FixBadMarkup.
            if (String.IsNullOrEmpty(markup))
            {
                return "No Markup Found !!!";
            }
            return FixBadMarkup(markup).ToString();
        }

        private static StringBuilder FixBadMarkup(string docMarkup)
        {
            var sb = new StringBuilder(docMarkup);
            if (!docMarkup.Contains("@import url(style.css);"))
            {
                sb.Insert(0,
                         "<link rel=\"stylesheet\" type=\"text/css\" href=\"style.css\" media=\"screen\">");
            }
            sb.Replace("@import url(../../../style.css) all;", String.Empty);
            sb.Replace("@import url(../../style.css) all;", String.Empty);
            return sb;
        }
    }
}
