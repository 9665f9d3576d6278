/*
 * A one-way binding that shows a specialist's photo in an ImageView from a file name. A null name
 * or the default name gets the bundled Person drawable. Otherwise the file under the specialists
 * folder of CurrentSettings.BasePath is taken first from the file store, then from the app's
 * bundled Content resources, and if neither has it the Person drawable is used.
 */
using System;

using Android.Graphics;
using Android.Widget;

using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Cirrious.MvvmCross.Plugins.File;

using JalraNix.Client.Core.Entities;
using JalraNix.Client.Core.Utility;
using Cirrious.CrossCore.Droid.Platform;

namespace JalraNix.Client.Droid.Binding
{
    public class ImageViewPersonTargetBinding : MvxAndroidTargetBinding
    {
        public ImageViewPersonTargetBinding(ImageView target) : base (target)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            SetValue(value);
        }

        public override void SetValue(object fileName)
		{
            var targ = Target as ImageView;

            if (targ == null)
                return;

			if (fileName == null || fileName.ToString() == "Person.jpg")
            {
				targ.SetImageResource(Resource.Drawable.Person);
				return;
			}

			// A value that is not a string makes this null, so the path ends with an empty name
			// and falls through to the default image.
			var fileNameStr = fileName as string;
			var fileStore = Mvx.Resolve<IMvxFileStore>();
			var resourceLoader = Mvx.Resolve<IMvxResourceLoader>();

			// Example: BasePath "data" and "smith.jpg" give "data/specialists/smith.jpg", which is
			// looked up natively and then as "Content/data/specialists/smith.jpg".
			var file = string.Format("{0}/specialists/{1}", CurrentSettings.BasePath, fileNameStr);

			var nativePath = fileStore.NativePath(file);

			var resourcePath = fileStore.PathCombine("Content/", file);
            JalraNixTrace.Trace("resourcePath:" + resourcePath + " exists? " + resourceLoader.ResourceExists(resourcePath));

			if (fileStore.Exists (nativePath)) {

				var bitmap = BitmapFactory.DecodeFile (nativePath);

                targ.SetImageBitmap (bitmap);

			} else if (resourceLoader.ResourceExists (resourcePath)) {

				// The bitmap is set inside the stream callback, once the resource loader opens the
				// stream.
				resourceLoader.GetResourceStream (resourcePath, stream => {
						var bitmap = BitmapFactory.DecodeStream (stream);
                        targ.SetImageBitmap (bitmap);
					});

			} else {
                JalraNixTrace.Trace("In PersonImageBinding...    Could not find image file for: " + file);
				
                targ.SetImageResource(Resource.Drawable.Person);
			}
		}

        public override Type TargetType
        {
            get
            {
                return typeof (ImageView);
            }
        }

        public override Cirrious.MvvmCross.Binding.MvxBindingMode DefaultMode
        {
            get
            {
                return MvxBindingMode.OneWay;
            }
        }
    }
}
