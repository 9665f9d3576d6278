/*
 * Passes specialists, their countries and their specialties through from DataManager unchanged,
 * with no filtering or sorting.
 */
using System.Collections.Generic;
using JalraNix.Shared.Models;

namespace JalraNix.Client.Core.Managers
{
    public static class SpecialistManager
    {
        public static List<Specialist> GetSpecialists()
        {
            return DataManager.GetSpecialists();
        }

        public static List<Country> GetCountries()
        {
            return DataManager.GetSpecialistCountries();
        }

        public static List<Specialty> GetSpecialties()
        {
            return DataManager.GetSpecialistSpecialties();
        }
    }
}
