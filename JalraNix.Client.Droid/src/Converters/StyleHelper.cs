using System;
using System.Linq;

using Android.Graphics;

using JalraNix.Client.Core.Managers;
using JalraNix.Client.Core.Utility;

namespace JalraNix.Client.Droid.Converters
{
    /// <summary>
    /// Colours of the library categories: a category's place in the sort order picks its
    /// SortOrderColor, repeating after the fourth.
    /// </summary>
    public static class StyleHelper
    {
        /// <summary>
        /// Colour for a category abbreviation (compared without case); no category or an unknown
        /// one gives transparent. opaque false gives the colour at half alpha.
        /// </summary>
        public static Color ColorForCategory(string abbreviation, bool opaque)
        {
            if (string.IsNullOrWhiteSpace(abbreviation))
                return Color.Transparent;

            var categories = DocumentManager.GetCategories().ToList();
            var index = categories.FindIndex(c => abbreviation.Equals(c.Abbreviation, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                return Color.Transparent;

            var alpha = opaque ? 255 : 128;
            switch ((SortOrderColor)(index % 4))
            {
                case SortOrderColor.Pink:
                    return new Color(255, 192, 203, alpha);
                case SortOrderColor.Orange:
                    return new Color(255, 165, 0, alpha);
                case SortOrderColor.Red:
                    return new Color(255, 0, 0, alpha);
                default:
                    return new Color(128, 128, 0, alpha);
            }
        }
    }
}
