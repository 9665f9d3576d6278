/*
 * Drives a country-by-question results matrix: it loads the team's menu title, a name-sorted
 * country list and all matrix questions, with every question preselected and no country selected.
 * Check-box handlers keep each selection as two lists: an id list sent to the results query and an
 * observable list whose changes recompute HasNoResults. BuildResults fetches the matrix for the
 * current selection and, on Touch only, also builds a flat single-level list. The collection
 * handlers are wired before Update fills the question selection, so those additions already pass
 * through Selected_Changed.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore;
using JalraNix.Client.Core.Managers;
using JalraNix.Client.Core.Services;
using JalraNix.Shared.Models;
using System.Linq;
using System.Windows.Input;
using JalraNix.Client.Core.ItemModels;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace JalraNix.Client.Core.ViewModels
{
    public class MatrixViewModel
		: MvxViewModel
    {
        private bool _hasNoResults;
        /// <summary>
        /// Computed on each read and raises no change notice of its own; views see result state
        /// through HasNoResults.
        /// </summary>
        public bool HasResults
        {
            get { return Results != null && Results.Any(); }
        }
	    public string Title { get; set; }

	    public bool HasNoResults
	    {
		    get { return _hasNoResults; }
		    set { _hasNoResults = value; RaisePropertyChanged (() => HasNoResults); }
	    }

	    private List<MatrixSection> _results;
		public List<MatrixSection> Results
		{
			get {
				return _results;
			}
			set {
				_results = value;
				RaisePropertyChanged (() => Results);
			}
		}

		/// <summary>
		/// Filled only on Touch, by FlatenResults; on other platforms it stays null.
		/// </summary>
		private List<object> _resultsFlat;
		public List<object> ResultsFlat
		{
			get {
				return _resultsFlat;
			}
			set {
				_resultsFlat = value;
				RaisePropertyChanged (() => ResultsFlat);
			}
		}

		private List<CountryListItem> _countries;
		public List<CountryListItem> Countries
		{
			get {
				return _countries;
			}
			set {
				_countries = value;
				RaisePropertyChanged (() => Countries);
			}
	    }

	    /// <summary>
	    /// Kept in step with SelectedCountryNames by UpdateSelectedCountry: the ids go to the
	    /// results query, while the observable list drives HasNoResults through its
	    /// CollectionChanged event.
	    /// </summary>
	    private List<int> _selectedCountryIds = new List<int>();

		public List<int> SelectedCountryIds
		{
			get {
				return _selectedCountryIds;
			}
			set {
				_selectedCountryIds = value;
				RaisePropertyChanged (() => SelectedCountryIds);
			}
		}

		private ObservableCollection<CountryListItem> _selectedCountryNames = new ObservableCollection<CountryListItem>(); 
		public ObservableCollection<CountryListItem> SelectedCountryNames 
		{
			get {
				return _selectedCountryNames;
			}
			set {
				_selectedCountryNames = value;
				RaisePropertyChanged (() => SelectedCountryNames);
			}
		}

		private List<MatrixQuestion> _questions;
		public List<MatrixQuestion> Questions
		{
			get {
				return _questions;
			}
			set {
				_questions = value;
				RaisePropertyChanged (() => Questions);
			}
		}

		private List<int> _selectedQuestionIds = new List<int>();
		public List<int> SelectedQuestionIds
		{
			get {
				return _selectedQuestionIds;
			}
			set {
				_selectedQuestionIds = value;
				RaisePropertyChanged (() => SelectedQuestionIds);
			}
		}

		private ObservableCollection<MatrixQuestion> _selectedQuestionNames = new ObservableCollection<MatrixQuestion>(); 
		public ObservableCollection<MatrixQuestion> SelectedQuestionNames 
		{
			get {
				return _selectedQuestionNames;
			}
			set {
				_selectedQuestionNames = value;
				RaisePropertyChanged (() => SelectedQuestionNames);
			}
		}

	    public MatrixViewModel()
	    {
	        // Starts true because nothing has been built yet; Selected_Changed keeps it true until
	        // Results holds sections.
	        HasNoResults = true;
			SelectedCountryNames.CollectionChanged += Selected_Changed;
			SelectedQuestionNames.CollectionChanged += Selected_Changed;
			Update ();
	    }

        private void Selected_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            // True when there are no results or either selection is empty. With three sections
            // built, unchecking the last country drops the count to 0 and sets it true; checking
            // it again sets it false while the old Results are still held.
            HasNoResults = !HasResults || SelectedCountryNames.Count <= 0 || SelectedQuestionNames.Count <= 0;
        }

	    private void Update ()
		{
			TeamSettings settings = DataManager.GetTeamSettings();
			Title = settings.MatrixMenuTitle;

			var data = MatrixManager.GetCountries ();
			var countryItems = from c in data
			                   orderby c.Name
			                   select new CountryListItem(c);

			Countries = new List<CountryListItem> (countryItems);

			Questions = MatrixManager.GetMatrixQuestions ();

		    // Every question starts selected; each Add to SelectedQuestionNames fires
		    // Selected_Changed, which keeps HasNoResults true because Results is still null.
		    foreach (var question in Questions)
		    {
		        SelectedQuestionIds.Add(question.Id);
                SelectedQuestionNames.Add(question);
            }
		}

	    public void BuildResults()
	    {
		    // With either selection empty nothing is fetched, and Results, ResultsFlat and
		    // HasNoResults keep their previous values.
		    if (SelectedCountryIds.Count > 0 && SelectedQuestionIds.Count > 0)
		    {
                Results = MatrixManager.GetMatrixResults(SelectedCountryIds, SelectedQuestionIds);
                HasNoResults = Results.Count == 0;
		        if (Mvx.Resolve<IPlatformService>().Platform == OS.Touch)
		        {
		            FlatenResults(Results);
		        }
		    }
	    }

        private void FlatenResults(IEnumerable<MatrixSection> sections)
        {
            List<object> newResults = new List<object>();
            // Pre-order walk: each section is followed by its questions, and each question by its
            // results. A section with two questions of one result each yields five entries:
            // section, question 1, its result, question 2, its result.
            foreach(var section in sections)
            {
                newResults.Add(section);
                foreach (var question in section.Questions)
                {
                    newResults.Add(question);
                    foreach (var result in question.Results)
                    {
                        newResults.Add(result);
                    }
                }
            }
            ResultsFlat = newResults;
        }

	    public void UpdateSelectedCountry(string ctName, bool isChecked)
	    {
	        // Matches by exact Name; First throws InvalidOperationException when no country has
	        // that name.
	        var country = (from c in Countries where c.Name.Equals(ctName) select c).First();

            bool isInSelectedCountryList = SelectedCountryIds.Contains(country.CountryId);
            // Adds only when not yet selected and removes only when present, so a repeated call
            // with the same state changes nothing and raises no collection event.
            if (isChecked && !isInSelectedCountryList)
	        {
	            SelectedCountryIds.Add(country.CountryId);
	            SelectedCountryNames.Add(country);
	        }
	        else if(!isChecked & isInSelectedCountryList)
	        {
	            SelectedCountryIds.Remove(country.CountryId);
	            SelectedCountryNames.Remove(country);
	        }
	    }

	    public void UpdateSelectedQuestion(string questionName, bool isChecked)
	    {
	        // Matches on the question's Text, not its Id; First throws InvalidOperationException
	        // when none matches.
	        var question = (from c in Questions where c.Text.Equals(questionName) select c).First();

	        // Ids and the observable list are changed together, as for countries, so HasNoResults
	        // is recomputed.
	        bool isInSelectedQuestionList = SelectedQuestionIds.Contains(question.Id);
	        if (isChecked && !isInSelectedQuestionList)
	        {
	            SelectedQuestionIds.Add(question.Id);
	            SelectedQuestionNames.Add(question);
	        }
            else if(!isChecked & isInSelectedQuestionList)
            {
                SelectedQuestionIds.Remove(question.Id);
                SelectedQuestionNames.Remove(question);
            }
	    }

		private MvxCommand _selectClicked;
		public ICommand SelectCommand {
			get {
				_selectClicked = _selectClicked ?? new MvxCommand(DoSelectClick);
				return _selectClicked;
			}
		}

		private void DoSelectClick()
		{
			// Opens the selection screen with no parameters.
			ShowViewModel<MatrixSelectViewModel>();
		}
	}
}
