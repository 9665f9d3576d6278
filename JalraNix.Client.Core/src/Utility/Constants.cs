/*
 * Fixed values shared across the client: a date-time format, the settings database, log and
 * default person image file names, and a backslash separator.
 */
namespace JalraNix.Client.Core.Utility
{
    public class Constants
    {
        public const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public const string SETTINGS_FILE = "AppSettings.db";

        public const string LOG_FILE = "CaldaVo.log";
        
        public const char AuthorSeparator = '\\';
        
        public const string Default_Person_Image = "Person.jpg";

    }
}
