/*
 * Declares a presenter that registers fragment hosts per view model type and can finish
 * activities, and hosts that show MvvmCross requests.
 */
using System;
using Android.App;
using Cirrious.MvvmCross.ViewModels;

namespace JalraNix.Client.Droid {
	public interface ICustomPresenter {
		void Register(Type viewModelType, IFragmentHost host);
		void FinishActivity();
	}

	public interface IFragmentHost {
		bool Show(MvxViewModelRequest request);
	}
}
