/*
 * Read access to the stored content. UpdateManager calls Load after each update check and copies
 * the CSS text to style.css. The other members look up categories, topics, documents, specialists
 * and matrix data by id, parent id or id lists.
 */
using System.Collections.Generic;
using JalraNix.Shared.Models;
namespace JalraNix.Client.Core.Services
{
    public interface IDataService
    {
        void Load();

        string CSS { get; }
        TeamSettings GetTeamSettings();

        // Main content
        IEnumerable<Category> GetCategories();
        Category GetCategory(int id);

        IEnumerable<Topic> GetTopics(int categoryId);
        Topic GetTopic(int id);

        IEnumerable<Document> GetDocuments(int topicId);
        Document GetDocument(int id);

        IEnumerable<Document> GetDateWiseDocuments(int categoryId);

        IEnumerable<Document> GetLatestDocuments();

        IEnumerable<Document> GetSearchDocuments(IEnumerable<int> ids);
        IEnumerable<Document> GetTopicDocuments(int topicId);

        // Specialist
        IEnumerable<Specialist> GetSpecialists();
        IEnumerable<Country> GetSpecialistCountries();
        IEnumerable<Specialty> GetSpecialistSpecialties();

        //Matrix
        IEnumerable<MatrixSection> GetMatrixSections();
        IEnumerable<Country> GetMatrixCountries();
        IEnumerable<MatrixQuestion> GetMatrixQuestions();
        IEnumerable<MatrixResult> GetMatrixResults(List<int> countryIds, List<int> questionIds);
    }
}
