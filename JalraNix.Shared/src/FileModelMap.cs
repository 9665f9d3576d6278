/*
 * Associates short string keys with model types: "teamSettings" maps to a single TeamSettings
 * object, and every other key maps to a list of one model type.
 */
using System;
using System.Collections.Generic;
using JalraNix.Shared.Models;

namespace JalraNix.Shared
{
	public static class FileModelMap
	{
		/// <summary>
		/// The map is a public, mutable static field, so any caller can add or replace entries.
		/// Keys use the default case-sensitive string comparer.
		/// </summary>
		public static Dictionary<string, Type> Map = new Dictionary<string, Type> { 
			{ "teamSettings", typeof(TeamSettings) },
			{ "categories", typeof(List<Category>) }, { "topics", typeof(List<Topic>) }, { "documents", typeof(List<Document>) },
			{ "specialties", typeof(List<Specialty>) }, { "specialists", typeof(List<Specialist>) }, { "countries", typeof(List<Country>) },
			{ "matrixResults", typeof(List<MatrixResult>) }, { "matrixSections", typeof(List<MatrixSection>) }, { "matrixQuestions", typeof(List<MatrixQuestion>) }
		};
	}
}
