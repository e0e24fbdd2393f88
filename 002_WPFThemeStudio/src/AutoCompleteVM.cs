/*
 * Supplies three fixed Employee records, each with a name and an email, as demo data for an
 * autocomplete preview. The list is created and filled once, in the constructor.
 */
using Syncfusion.Windows.Shared;
using System.Collections.Generic;

namespace WPFThemeStudio
{
    public class AutoCompleteVM : NotificationObject
    {
        private List<Employee> employees;
        public List<Employee> Employees
        {
            get { return employees; }
            set { employees = value; }
        }

        public AutoCompleteVM()
        {
            Employees = new List<Employee>();
            Employees.Add(new Employee { Name = "Lucas", Email = "lucas@company.example" });
            Employees.Add(new Employee { Name = "James", Email = "james@company.example" });
            Employees.Add(new Employee { Name = "Jacob", Email = "jacob@company.example" });
        }        
    }
}
