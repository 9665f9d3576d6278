/*
 * Base view model that resolves services from the Mvx container and offers SetProperty, which
 * stores a value and raises change notification only when object.Equals finds it differs from the
 * old one.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using System;
using System.Linq.Expressions;

namespace JalraNix.Client.Core.ViewModels
{
    public abstract class BaseViewModel : MvxViewModel
    {
        public TService GetService<TService>()
            where TService : class
        {
            return Mvx.Resolve<TService>();
        }

        protected void SetProperty<T>(ref T backingStore, T value, Expression<Func<T>> property)
        {
            if (object.Equals(backingStore, value))
                return;

            backingStore = value;

            RaisePropertyChanged(property);
        }

    }
}
