/*
 * A one-way binding that renders the bound value's string as HTML in a TextView through
 * Html.FromHtml, as a Spannable buffer. A null value is ignored and the text already shown stays.
 * SetValueImpl ignores its target argument and uses the binding's Target.
 */
using Android.Text;
using Android.Widget;

using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid;
using Cirrious.MvvmCross.Binding.Droid.Target;
using System;

namespace JalraNix.Client.Droid.Binding
{
    public class HtmlTextBinding : MvxAndroidTargetBinding
    {
        public HtmlTextBinding (TextView target) : base (target)        {        }

        public override MvxBindingMode DefaultMode { get { return MvxBindingMode.OneWay; } }

        protected override void SetValueImpl(object target, object value)
        {
            SetValue(value);
        }

        public override void SetValue (object htmlText)
        {
            if (htmlText == null) 
                return;

            var tb = Target as TextView;
            if (tb != null)
                tb.SetText(Html.FromHtml((htmlText.ToString())), TextView.BufferType.Spannable);
        }

        public override Type TargetType
        {
            get
            {
                return typeof (TextView);
            }
        }
    }
}
