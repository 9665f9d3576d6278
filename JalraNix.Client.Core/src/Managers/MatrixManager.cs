/*
 * Shapes matrix data from DataManager for display. Sections come back sorted by name, ignoring
 * case. Results are regrouped so that each selected country becomes its own section, listing only
 * the selected questions it answered.
 */
using System.Collections.Generic;
using System.Linq;
using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.Managers
{
    public static class MatrixManager
    {
        public static IList<Country> GetCountries()
        {
            return DataManager.GetMatrixCountries().ToList();
        }

        public static List<MatrixSection> GetMatrixSections()
        {
            var sections = DataManager.GetMatrixSections().ToList();
            sections.Sort((s1, s2) => string.Compare(s1.Name, s2.Name, System.StringComparison.OrdinalIgnoreCase));
            return sections;
        }

        public static List<MatrixQuestion> GetMatrixQuestions()
        {
            return DataManager.GetMatrixQuestions().ToList();
        }

        /// <summary>
        /// Builds one section per selected country, in the order GetMatrixCountries returns them,
        /// using the country's Id and Name. With no results the list is empty even when ids were
        /// given. A country whose questions are all dropped still appears, with no questions.
        /// </summary>
        public static List<MatrixSection> GetMatrixResults(List<int> countryIds, List<int> questionIds)
        {
            var sections = new List<MatrixSection>();

            var results = DataManager.GetMatrixResults(countryIds, questionIds).ToList();
            if (!results.Any())
            {
                return sections;
            }

            var countries = DataManager.GetMatrixCountries().Where(c => countryIds.Contains(c.Id)).ToList();
            var questions = DataManager.GetMatrixQuestions().Where(c => questionIds.Contains(c.Id)).ToList();

            foreach (var country in countries)
            {
                // Questions are new copies holding only Id and Text, so attaching per-country
                // Results leaves the other sections' questions untouched.
                var section = new MatrixSection
                {
                    Id = country.Id,
                    Name = country.Name,
                    Questions = questions.Select(q => new MatrixQuestion { Id = q.Id, Text = q.Text }).ToList()
                };

                var toRemove = new List<MatrixQuestion>();

                foreach (var question in section.Questions)
                {
                    var res = results.Where(r => r.CountryId == country.Id && r.QuestionId == question.Id).ToList();

                    // A question stays only if its first matching result has Answer true and
                    // non-blank AnswerText.
                    if (!res.Any() || !res.First().Answer || string.IsNullOrWhiteSpace(res.First().AnswerText))
                    {
                        toRemove.Add(question);
                    }

                    question.Results = res;
                }

                // Removal waits until the loop has finished, because a List cannot change while it
                // is being enumerated.
                foreach (var matrixQuestion in toRemove)
                {
                    section.Questions.Remove(matrixQuestion);
                }

                sections.Add(section);
            }

            return sections;
        }
    }
}
