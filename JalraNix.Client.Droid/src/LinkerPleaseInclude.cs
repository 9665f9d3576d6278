/*
 * Touches, from C#, the events and properties that the MvvmCross binding layer reaches by
 * reflection: clicks, text and checked changes, seek bar progress, collection changes and command
 * state. Each method subscribes a handler that both reads and writes its member. That way event
 * accessors, getters and setters all count as referenced, and the Xamarin linker keeps them in the
 * build.
 */
using Android.Widget;
using Android.Text;
using Cirrious.CrossCore.Converters;
using System.Windows.Input;
using System.Collections.Specialized;

namespace JalraNix.Client.Droid
{
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            button.Click += (s, e) => button.Text = button.Text + "";
        }

        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) => 
                checkBox.Checked = !checkBox.Checked;
        }

        public void Include(Android.Views.View view)
        {
            view.Click += (s, e) => view.ContentDescription = view.ContentDescription + "";
        }

        public void Include(TextView textView)
        {
            textView.TextChanged += (sender, args) => textView.Text = "" + textView.Text;
            textView.Hint = "" + textView.Hint;
        }

        public void Include(CompoundButton compoundButton)
        {
            compoundButton.CheckedChange += (sender, args) =>
                compoundButton.Checked = !compoundButton.Checked;
        }

        public void Include(SeekBar seekBar)
        {
            seekBar.ProgressChanged += (sender, args) =>
                seekBar.Progress = seekBar.Progress + 1;
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
                {
                    // Reads every NotifyCollectionChangedEventArgs property so that each getter
                    // counts as used.
                    string text = string.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems, e.NewStartingIndex, e.OldItems,
                                                e.OldStartingIndex);
                };
        }

        public void Include(ICommand command)
        {
            command.CanExecuteChanged += (s, e) =>
                {
                    // Calls both CanExecute and Execute so that neither is stripped.
                    if (command.CanExecute(null))
                        command.Execute(null);
                };
        }
    }
}
