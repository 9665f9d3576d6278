/*
 * Keeps an app's content in memory after reading it from JSON files in local storage, and answers
 * the client's lookups against it. Load reads ten files, one per collection, from team/<app short
 * code>/json/ and deserializes each into its property. Every query method then filters and sorts
 * these in-memory collections. Load has to run before any query, because the properties stay null
 * until then. Some queries return a materialized list, others a deferred sequence that is
 * evaluated each time it is enumerated.
 */
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Plugins.Json;
using System.Collections.Generic;
using System.Linq;
using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.Utility;
using JalraNix.Shared.Models;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Newtonsoft.Json;

namespace JalraNix.Client.Core.Services
{
    public class JsonDataService : IDataService
    {
        public TeamSettings TeamSettings { get; protected set; }
        public IEnumerable<Category> Categories { get; protected set; }
        public IEnumerable<Topic> Topics { get; protected set; }
        public IEnumerable<Document> Documents { get; protected set; }
        public IEnumerable<MatrixSection> MatrixSections { get; protected set; }
        public IEnumerable<MatrixQuestion> MatrixQuestions { get; protected set; }
        public IEnumerable<MatrixResult> MatrixResults { get; protected set; }
        public IEnumerable<Specialty> Specialties { get; protected set; }
        public IEnumerable<Specialist> Specialists { get; protected set; }
        public IEnumerable<Country> Countries { get; protected set; }

        public void LoadFromFiles()
        {
            var jsonData = string.Empty;

            // Each name maps to a lowercase .json file, and no collection depends on another while
            // loading.
            jsonData = ReadJson("teamSettings");
            TeamSettings = JsonConvert.DeserializeObject<TeamSettings>(jsonData);

            jsonData = ReadJson("categories");
            Categories = JsonConvert.DeserializeObject<IEnumerable<Category>>(jsonData);

            jsonData = ReadJson("topics");
            Topics = JsonConvert.DeserializeObject<IEnumerable<Topic>>(jsonData);

            jsonData = ReadJson("documents");
            Documents = JsonConvert.DeserializeObject<IEnumerable<Document>>(jsonData);

            jsonData = ReadJson("matrixSections");
            MatrixSections = JsonConvert.DeserializeObject<IEnumerable<MatrixSection>>(jsonData);

            jsonData = ReadJson("matrixQuestions");
            MatrixQuestions = JsonConvert.DeserializeObject<IEnumerable<MatrixQuestion>>(jsonData);

            jsonData = ReadJson("matrixResults");
            MatrixResults= JsonConvert.DeserializeObject<IEnumerable<MatrixResult>>(jsonData);

            jsonData = ReadJson("specialists");
            Specialists = JsonConvert.DeserializeObject<IEnumerable<Specialist>>(jsonData);

            jsonData = ReadJson("countries");
            Countries = JsonConvert.DeserializeObject<IEnumerable<Country>>(jsonData);

            jsonData = ReadJson("specialties");
            Specialties = JsonConvert.DeserializeObject<IEnumerable<Specialty>>(jsonData);

        }

        private static string ReadJson(string name)
        {
            // Windows Store paths use backslashes, so the native path is rewritten there.
            var IsPlatformWS = Mvx.Resolve<IPlatformService>().Platform == OS.WinStore;

            string jsonData;
            var fileService = Mvx.Resolve<IMvxFileStore>();
            var path = fileService.PathCombine("team/" + CurrentSettings.AppShortCode.ToLower() + "/json/", name.ToLower() + ".json");
            var nativePath = fileService.NativePath(path);
            nativePath = IsPlatformWS ? nativePath.Replace("/", "\\") : nativePath;

            JalraNixTrace.Trace("Reading JSON from: " +nativePath);

            // The success flag is ignored; whatever the read leaves in jsonData is returned and
            // passed straight to the deserializer.
            fileService.TryReadTextFile(nativePath, out jsonData);

            return jsonData;
        }

        public void Load()
        {
            LoadFromFiles();
        }

        public TeamSettings GetTeamSettings()
        {
            return TeamSettings;
        }

        public Category GetCategory(int id)
        {
            return Categories.FirstOrDefault(c => c.Id == id);
        }

        public IEnumerable<Category> GetCategories()
        {
            return Categories.OrderBy(c => c.Order);
        }

        public Topic GetTopic(int id)
        {
            return Topics.FirstOrDefault(t => t.Id == id);
        }

        public IEnumerable<Topic> GetTopics(int categoryId)
        {
            return Topics.Where(t => t.CategoryId==categoryId).OrderBy(t => t.Order);
        }

        public Document GetDocument(int id)
        {
            return Documents.FirstOrDefault(d => d.Id == id);
        }

        public IEnumerable<Document> GetDocuments(int topicId)
        {
            return Documents.Where(t => t.TopicId == topicId).OrderBy(t => t.Order);
        }

        public IEnumerable<Document> GetDateWiseDocuments(int categoryId)
        {
            return Documents.Where(t => t.CategoryId == categoryId).OrderByDescending(t => t.PubDate);
        }

        public IEnumerable<Document> GetLatestDocuments()
        {
            // Sorts newest first before filtering, then keeps at most 20 documents flagged
            // ShowInLatest.
            return Documents.OrderByDescending(t => t.PubDate).Where(t => t.ShowInLatest).Take(20);
        }

        public IEnumerable<Document> GetSearchDocuments(IEnumerable<int> ids)
        {
            // Returned as a list in Documents order, not in the order of ids; an id with no
            // document is simply absent.
            return Documents.Where(t => ids.Contains(t.Id)).ToList();
        }

        public IEnumerable<Document> GetTopicDocuments(int topicId)
        {
            // Same filter and order as GetDocuments.
            return Documents.Where(d => d.TopicId == topicId).OrderBy(d => d.Order);
        }

        public IEnumerable<Specialist> GetSpecialists()
        {
            return Specialists.Where(s => s.ShowInDirectory).OrderBy(s => s.Name).ToList();
        }

        public IEnumerable<Country> GetSpecialistCountries()
        {
            // Keeps countries that have at least one specialist shown in the directory, sorted by
            // name; the inner query runs again for each country.
            return  Countries.Where(c => Specialists.Where(s => s.ShowInDirectory).Select(s => s.CountryId).Contains(c.Id)).OrderBy(c => c.Name).ToList();
        }

        public IEnumerable<Specialty> GetSpecialistSpecialties()
        {
            // Specialist.Specialties holds ids that are compared with Specialty.Id below; Distinct
            // is deferred, so it is evaluated again for each specialty tested.
            var inDirectorySpecialtyIds= Specialists.Where(s => s.ShowInDirectory).SelectMany(s => s.Specialties).Distinct();
            // Returned as a deferred query, not a list.
            return Specialties.Where(s => inDirectorySpecialtyIds.Contains(s.Id)).OrderBy(s => s.Name);
        }

        public IEnumerable<Country> GetMatrixCountries()
        {
            return Countries.Where(c => c.UseInMatrix).ToList();
        }

        public IEnumerable<MatrixSection> GetMatrixSections()
        {
            // ToList gives a new list on each call, so callers can't change the loaded collection
            // through it.
            return MatrixSections.ToList();
        }

        public IEnumerable<MatrixQuestion> GetMatrixQuestions()
        {
            return MatrixQuestions.ToList();
        }

        public IEnumerable<MatrixResult> GetMatrixResults(List<int> countryIds, List<int> questionIds)
        {
            // A result is kept only when both its country and its question are among the given
            // ids; results are grouped by section name, then by question id.
            return MatrixResults.Where(r => countryIds.Contains(r.CountryId) && questionIds.Contains(r.QuestionId)).OrderBy(r => r.SectionName).ThenBy(r => r.QuestionId).ToList();
        }

        public string CSS
        {
            // Throws NullReferenceException if read before Load, because TeamSettings is still
            // null.
            get { return TeamSettings.AppDocCSS; }
        }
    }
}
