/*
 * Serves categories, topics and documents to the rest of the client by delegating to DataManager.
 * Every document-list getter except GetTopicDocuments also stamps each document with the ids of
 * its neighbours in that list, treating the list as a ring, so a viewer can step backwards and
 * forwards and wrap around at the ends. A full document, including markup read from storage, can
 * be loaded through callbacks on work started by MvxAsyncDispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalraNix.Shared.Models;
using Cirrious.CrossCore.Core;

namespace JalraNix.Client.Core.Managers
{
    public static class DocumentManager
    {
        public static Category GetCategory(int id)
        {
            return DataManager.GetCategory(id);
        }

        public static IEnumerable<Category> GetCategories()
        {
            return DataManager.GetCategories();
        }

        public static Topic GetTopic(int id)
        {
            return DataManager.GetTopic(id);
        }

        public static List<Topic> GetTopics(int categoryId)
        {
            return DataManager.GetTopics(categoryId);
        }

        /// <summary>
        /// Both callbacks are invoked from inside the dispatched work, not from the caller. An
        /// exception thrown by success itself is caught and passed to error as well.
        /// </summary>
        public static void GetDocumentAsync(int id, Action<Document> success, Action<Exception> error)
        {
            MvxAsyncDispatcher.BeginAsync(() =>
            {
                try
                {
                    var doc = DataManager.GetDocument(id);
                    success(doc);
                }
                catch (Exception ex)
                {
                    error(ex);
                }
            });
        }

        public static List<Document> GetDateWiseDocuments(int categoryId)
        {
            var docs = DataManager.GetDateWiseDocuments(categoryId);
            UpdatePrevNext(docs);
            return docs;
        }

        public static List<Document> GetDocuments(int topicId)
        {
            var docs = DataManager.GetDocuments(topicId);
            UpdatePrevNext(docs);
            return docs;
        }

        public static List<Document> GetLatestDocuments()
        {
            var docs = DataManager.GetLatestDocuments();
            UpdatePrevNext(docs);
            return docs;
        }

        public static List<Document> GetSearchDocuments(IEnumerable<int> ids)
        {
            var docs = DataManager.GetSearchDocuments(ids);
            UpdatePrevNext(docs);
            return docs;
        }

        public static List<Document> GetTopicDocuments(int topicId)
        {
            return DataManager.GetTopicDocuments(topicId);
        }

        /// <summary>
        /// Sets PrevItem and NextItem to the ids before and after each document, wrapping at both
        /// ends. Example: ids 5, 7, 9 give 5 → prev 9, next 7; 7 → prev 5, next 9; 9 → prev 7, next
        /// 5. A list that is null or holds fewer than two items is left untouched.
        /// </summary>
        private static void UpdatePrevNext(List<Document> docs)
        {
            if (docs == null || docs.Count <= 1)
            {
                return;
            }

            var dic = new Dictionary<int, int[]>();

            for (var i = 0; i < docs.Count; i++)
            {
                // When an id repeats, the neighbours of its first occurrence are kept, and every
                // later copy receives those same values.
                if (dic.ContainsKey(docs[i].Id))
                {
                    continue;
                }
                var ints = new int[2];
                if (i == 0)
                {
                    ints[0] = docs[docs.Count - 1].Id;
                }
                else
                {
                    ints[0] = docs[i - 1].Id;
                }
                if (i == docs.Count - 1)
                {
                    ints[1] = docs[0].Id;
                }
                else
                {
                    ints[1] = docs[i + 1].Id;
                }
                dic.Add(docs[i].Id, ints);
            }

            foreach (Document doc in docs)
            {
                int[] ints;
                if (!dic.TryGetValue(doc.Id, out ints))
                {
                    ints = new int[2];
                }
                doc.PrevItem = ints[0];
                doc.NextItem = ints[1];
            }
        }
    }
}
