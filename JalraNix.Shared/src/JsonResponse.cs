/*
 * Carries a string payload or an error message, with a flag that says which of the two it holds.
 */
using System;

namespace JalraNix.Shared
{
	public class JsonResponse
	{
		public JsonResponse() 
		{
		}

		public JsonResponse(string data = null, string errorMessage = null)
		{
			Data = data;
			ErrorMessage = errorMessage;
			// A null or whitespace-only message leaves IsError false, so "  " is stored but not
			// flagged.
			IsError = !String.IsNullOrWhiteSpace(errorMessage);
		}

		public string Data { get; set; }

		public bool IsError { get; set; }

		public string ErrorMessage { get; set; }

	}
}
