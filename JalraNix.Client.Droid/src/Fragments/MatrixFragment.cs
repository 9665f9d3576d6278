/*
 * Builds the matrix filter lists in code after binding-inflating Fragment_Matrix: a check box for
 * each country and each question of the MatrixViewModel goes into one of two linear layouts.
 * Ticking or clearing a box passes its name or text and new state to the view model and then asks
 * it to rebuild the results, so the results follow each change.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using JalraNix.Client.Core.ViewModels;
using JalraNix.Client.Droid.Base;

namespace JalraNix.Client.Droid.Fragments
{
    public class MatrixFragment : BaseFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.Fragment_Matrix, null);

            // The view model must be a MatrixViewModel; any other type throws InvalidCastException
            // here.
            var vm = (MatrixViewModel)ViewModel;
            // One check box per country and per question; the view model is reused from the
            // history, so the boxes start from its current selection.
            var countries = view.FindViewById<LinearLayout>(Resource.Id.matrix_countries);
            foreach (var country in vm.Countries)
            {
                var name = country.Name;
                AddCheckBox(countries, name, vm.SelectedCountryIds.Contains(country.CountryId), isChecked => vm.UpdateSelectedCountry(name, isChecked));
            }

            var questions = view.FindViewById<LinearLayout>(Resource.Id.matrix_questions);
            foreach (var question in vm.Questions)
            {
                var text = question.Text;
                AddCheckBox(questions, text, vm.SelectedQuestionIds.Contains(question.Id), isChecked => vm.UpdateSelectedQuestion(text, isChecked));
            }

            return view;
        }

        private void AddCheckBox(LinearLayout parent, string text, bool isChecked, System.Action<bool> update)
        {
            // Checked is set before the handler is attached, so the starting state triggers no
            // update or rebuild.
            var checkBox = new CheckBox(Activity) { Text = text, Checked = isChecked };
            checkBox.CheckedChange += (sender, args) =>
            {
                update(args.IsChecked);
                ((MatrixViewModel)ViewModel).BuildResults();
            };
            parent.AddView(checkBox);
        }
    }
}
