/*
 * Checks the directory screens against the fixture's data. The specialists list is filtered by the
 * selected country and specialty, and the matrix builds one result section per selected country
 * holding the selected questions that apply to it.
 */
using System.Linq;
using JalraNix.Client.Core.ViewModels;
using Xunit;

namespace JalraNix.Tests.Core
{
	[Collection("Core")]
	public class DirectoryTests
	{
		public DirectoryTests(CoreApp app)
		{
		}

		[Fact]
		public void Specialists_FilterByCountryAndSpecialty()
		{
			var vm = new SpecialistsViewModel();
			Assert.Equal(new[] { "All", "Kenya", "Peru" }, vm.Countries.Select(c => c.Name));
			Assert.Equal(new[] { "Any", "Tropical diseases", "Vaccination", "Water safety" }, vm.Specialties.Select(s => s.Name));
			Assert.Equal(3, vm.Specialists.Count);

			// The filters combine. Vaccination alone gives two specialists across countries;
			// adding Kenya narrows this to one. Resetting the specialty to entry 0, "Any", while
			// Kenya stays selected gives both Kenyan specialists, so the first entry of each list
			// means no filter.
			vm.SelectedSpecialty = vm.Specialties.Single(s => s.Name == "Vaccination");
			Assert.Equal(new[] { "Amara Okoye", "Lucia Quispe" }, vm.Specialists.Select(s => s.Name));

			vm.SelectedCountry = vm.Countries.Single(c => c.Name == "Kenya");
			Assert.Equal(new[] { "Amara Okoye" }, vm.Specialists.Select(s => s.Name));

			vm.SelectedSpecialty = vm.Specialties[0];
			Assert.Equal(new[] { "Amara Okoye", "Daniel Mwangi" }, vm.Specialists.Select(s => s.Name));

			// Index 1 of the list as it stands after the last filter is Daniel Mwangi.
			vm.SpecialistClicked.Execute(vm.Specialists[1]);
			Assert.Equal("Daniel Mwangi", vm.SpecialistToContact.Name);
		}

		[Fact]
		public void Matrix_OneSectionPerCountryWithTheAnsweredQuestions()
		{
			var vm = new MatrixViewModel();
			Assert.Equal(new[] { "Kenya", "Norway", "Peru" }, vm.Countries.Select(c => c.Name));
			// Every country is selected; then the passport question is deselected by passing
			// false.
			foreach (var country in vm.Countries)
				vm.UpdateSelectedCountry(country.Name, true);
			vm.UpdateSelectedQuestion("Passport valid six months?", false);

			vm.BuildResults();

			Assert.False(vm.HasNoResults);
			// Both lists are sorted before comparing, so the test does not depend on the order of
			// the sections.
			Assert.Equal(new[] { "Kenya", "Peru", "Norway" }.OrderBy(n => n), vm.Results.Select(s => s.Name).OrderBy(n => n));
			// The question ids differ per country: Kenya keeps 1, 3 and 4, Peru only 4, and Norway
			// only 1.
			Assert.Equal(new[] { 1, 3, 4 }, vm.Results.Single(s => s.Name == "Kenya").Questions.Select(q => q.Id));
			Assert.Equal(new[] { 4 }, vm.Results.Single(s => s.Name == "Peru").Questions.Select(q => q.Id));
			Assert.Equal(new[] { 1 }, vm.Results.Single(s => s.Name == "Norway").Questions.Select(q => q.Id));
		}
	}
}
