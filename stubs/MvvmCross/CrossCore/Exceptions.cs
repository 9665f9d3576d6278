// Stand-in for MvvmCross 3's Cirrious.CrossCore.Exceptions (named by a using in the app).
using System;

namespace Cirrious.CrossCore.Exceptions
{
	public class MvxException : Exception
	{
		public MvxException(string message) : base(message)
		{
		}
	}
}
