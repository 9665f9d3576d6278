/*
 * A one-way binding that colors a view's background from a category string, lowercased and passed
 * to StyleHelper.ColorForCategory with its flag set to true. Null or blank strings are passed on
 * as they are, without lowercasing. SetValueImpl acts on the view it is given and SetValue on the
 * binding's Target; both use the same steps.
 */
using System;

using Android.Graphics;
using Android.Views;

using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid;
using Cirrious.MvvmCross.Binding.Droid.Target;

using JalraNix.Client.Droid.Converters;

namespace JalraNix.Client.Droid.Binding
{
    public class MenuColorBinding : MvxAndroidTargetBinding
    {
        public MenuColorBinding(View target) : base (target)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            var view = target as View;

            if (view == null)
                return;

            // A value that is not a string becomes null here and is passed to ColorForCategory as
            // null.
            var txt = value as string;
            txt = string.IsNullOrWhiteSpace (txt) ? txt : txt.ToLower ();

            var c = StyleHelper.ColorForCategory (txt, true);
            view.SetBackgroundColor (c);
        }

        public override void SetValue (object value)
        {
            var view = Target as View;

            if (view == null)
                return;

            var txt = value as string;
            txt = string.IsNullOrWhiteSpace (txt) ? txt : txt.ToLower();

            var c = StyleHelper.ColorForCategory (txt, true);
            view.SetBackgroundColor (c);
        }

        public override Type TargetType { get { return typeof(View); } }

        public override MvxBindingMode DefaultMode { get { return MvxBindingMode.OneWay; } }
    }
}
