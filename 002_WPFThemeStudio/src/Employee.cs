/*
 * Holds one employee's name and email as plain settable text.
 */
namespace WPFThemeStudio
{
    public class Employee
    {
        public string Name { get; set; }
        public string Email { get; set; }

    }
}
