/*
 * Loads specialists, specialties and countries in the constructor and shows the specialists that
 * match the selected country and specialty. Update builds both choice lists with a leading
 * catch-all entry: the "Any" specialty with Id 0 and the "All" country with Id -1. It then picks
 * the default selections and filters once. After that, each change to SelectedCountry or
 * SelectedSpecialty filters _allSpecialists again into Specialists. Clicking a specialist sends an
 * analytics event and exposes that specialist through SpecialistToContact.
 */
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;
using JalraNix.Client.Core.ItemModels;
using JalraNix.Client.Core.Managers;
using System.Linq;
using Cirrious.CrossCore;
using JalraNix.Client.Core.Services;
using JalraNix.Client.Core.Entities;

namespace JalraNix.Client.Core.ViewModels
{
    public class SpecialistsViewModel : MvxViewModel
    {
        /// <summary>
        /// Unfiltered list kept from Update. Every filter pass starts from it, so narrowing and
        /// then widening a filter brings specialists back.
        /// </summary>
        private List<SpecialistListItem> _allSpecialists;

        public string SpecialityLabel
        {
            get
            {
                // The short code is compared in lower case, so both "TAS" and "tas" get the "TAS
                // Role" label.
                if (CurrentSettings.AppShortCode.ToLower() == "tas")
                    return "TAS Role";
                
                return "By Specialty";
            }
        }

        private CountryListItem _selectedCountry;
        public CountryListItem SelectedCountry { 
            get
            {
                return _selectedCountry;
            }
            set
            {
                _selectedCountry = value;
                RaisePropertyChanged(() => SelectedCountry);
                DoApplyFilters();
            }
        }

        private SpecialtyListItem _selectedSpecialty;
        public SpecialtyListItem SelectedSpecialty { 
            get
            {
                return _selectedSpecialty;
            }
            set
            {
                _selectedSpecialty = value;
                RaisePropertyChanged(() => SelectedSpecialty);
                DoApplyFilters();
            }
        }

        private SpecialistListItem _specialistToContact;
        public SpecialistListItem SpecialistToContact { 
            get
            {
                return _specialistToContact;
            }
            set
            {
                _specialistToContact = value;
                RaisePropertyChanged(() => SpecialistToContact);
            }
        }

        private List<SpecialistListItem> _specialists;
        public List<SpecialistListItem> Specialists
        {
            get { return _specialists; }
            set
            {
                _specialists = value;
                RaisePropertyChanged(() => Specialists);
            }
        }

        private List<CountryListItem> _countries;
        public List<CountryListItem> Countries
        {
            get { return _countries; }
            set
            {
                _countries = value;
                RaisePropertyChanged(() => Countries);
            }
        }

        private List<SpecialtyListItem> _specialties;
        public List<SpecialtyListItem> Specialties
        {
            get { return _specialties; }
            set
            {
                _specialties = value;
                RaisePropertyChanged(() => Specialties);
            }
        }

        public SpecialistsViewModel()
        {
            Update();
        }

        private void Update()
        {
            var specialists = SpecialistManager.GetSpecialists();
            Specialists = new List<SpecialistListItem>(specialists.Select(s => 
                    new SpecialistListItem(s)));
            // DoApplyFilters later assigns a new filtered list to Specialists, so this reference
            // keeps the full list.
            _allSpecialists = Specialists;

            var specialties = SpecialistManager.GetSpecialties();
            var anyCtgy = new JalraNix.Shared.Models.Specialty {Id = 0, Name = "Any" };
            specialties.Insert(0, anyCtgy);
            // The backing fields are set directly rather than through the setters, because the
            // setters call DoApplyFilters, which reads both selections while _selectedCountry is
            // still unset here. The single DoApplyFilters call at the end does the first pass.
            _selectedSpecialty = new SpecialtyListItem(anyCtgy);
            Specialties = new List<SpecialtyListItem>(specialties.Select(t => new SpecialtyListItem(t)));

            var countries = SpecialistManager.GetCountries();
            var anyCtry = new JalraNix.Shared.Models.Country {Id = -1, Name = "All" };
            countries.Insert(0, anyCtry);
            if (CurrentSettings.AppShortCode.ToLower() == "tas")
            {
                // For the "tas" short code, the United States entry, when present, is preselected
                // and moved to the front. The order then becomes United States, All, then the
                // rest. Without that entry the list starts with All.
                var ctry = countries.FirstOrDefault(s => s.Name == "United States");
                if (ctry != null)
                {
                    _selectedCountry = new CountryListItem(ctry);
                    countries.Remove(ctry);
                    countries.Insert(0, ctry);
                }
                else
                {
                    _selectedCountry = new CountryListItem(anyCtry);
                }
            } 
            else
            {
                _selectedCountry = new CountryListItem(anyCtry);
            }
            Countries = new List<CountryListItem>(countries.Select(c => new CountryListItem(c)));

            DoApplyFilters();
        }

        MvxCommand<SpecialistListItem> _specialistClicked;
        public System.Windows.Input.ICommand SpecialistClicked
        {
            get
            {
                _specialistClicked = _specialistClicked ?? new MvxCommand<SpecialistListItem>(SetSpecialistToContact);
                return _specialistClicked;
            }
        }

        private void SetSpecialistToContact(SpecialistListItem specialist)
        {
            Mvx.Resolve<IAnalyticsService>().SendEvent("Specialist", "Contact", specialist.Name);

            SpecialistToContact = specialist;
        }

        private void DoApplyFilters()
        {
            List<SpecialistListItem> filteredSpecialists = new List<SpecialistListItem>();
            foreach (SpecialistListItem specialist in _allSpecialists)
            {
                // Four cases are checked in order: no filter, specialty only (country All),
                // country only (specialty Any), and both. The catch-all specialty is recognised by
                // its Name "Any" and the catch-all country by CountryId -1. For example, country 5
                // with specialty 3 keeps a specialist whose CountryId is 5 and whose Specialties
                // contain 3.
                if (_selectedCountry.CountryId == -1 && _selectedSpecialty.Name.Equals("Any"))
                {
                    filteredSpecialists.Add(specialist);
                }
                else if (_selectedCountry.CountryId == -1 && specialist.Specialties.Any() && specialist.Specialties.Contains(_selectedSpecialty.Id))
                {
                    filteredSpecialists.Add(specialist);
                }
                else if (_selectedSpecialty.Name.Equals("Any") && specialist.CountryId == _selectedCountry.CountryId)
                {
                    filteredSpecialists.Add(specialist);
                }
                else if (specialist.CountryId == _selectedCountry.CountryId && specialist.Specialties.Any() && specialist.Specialties.Contains(_selectedSpecialty.Id))
                {
                    filteredSpecialists.Add(specialist);
                }
            }
            // Assigning a new list raises the change notification, so the bound list refreshes.
            Specialists = filteredSpecialists;
        }
    }
}
