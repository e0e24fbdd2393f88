/*
 * Holds a country's name and code as plain auto-properties, unnotified.
 */
namespace WPFThemeStudio
{
    public class Country
    {
        public string Name
        {
            get; 
            set;

        }
        public string Code
        {
            get;
            set;

        }
    }
}
