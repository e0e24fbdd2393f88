/*
 * One row of job openings as GameCollect fills it: a job and its company, then five more jobs under the suffixes 1
 * to 5, every value as text.
 */
namespace WPFThemeStudio
{
    public class GameData
    {
        public string JobID { get; set; }
        public string CompanyName { get; set; }
        public string CompanyID { get; set; }
        public string JD { get; set; }
        public string Vacancy { get; set; }
        public string Date { get; set; }
        public string CN { get; set; }
        public string Intr { get; set; }
        public string JobID1 { get; set; }
        public string CompanyName1 { get; set; }
        public string CompanyID1 { get; set; }
        public string JD1 { get; set; }
        public string Vacancy1 { get; set; }
        public string Date1 { get; set; }
        public string CN1 { get; set; }
        public string Intr1 { get; set; }
        public string JobID2 { get; set; }
        public string CompanyName2 { get; set; }
        public string CompanyID2 { get; set; }
        public string JD2 { get; set; }
        public string Vacancy2 { get; set; }
        public string Date2 { get; set; }
        public string CN2 { get; set; }
        public string Intr2 { get; set; }
        public string JobID3 { get; set; }
        public string CompanyName3 { get; set; }
        public string CompanyID3 { get; set; }
        public string JD3 { get; set; }
        public string Vacancy3 { get; set; }
        public string Date3 { get; set; }
        public string CN3 { get; set; }
        public string Intr3 { get; set; }
        public string JobID4 { get; set; }
        public string CompanyName4 { get; set; }
        public string CompanyID4 { get; set; }
        public string JD4 { get; set; }
        public string Vacancy4 { get; set; }
        public string Date4 { get; set; }
        public string CN4 { get; set; }
        public string Intr4 { get; set; }
        public string JobID5 { get; set; }
        public string CompanyName5 { get; set; }
        public string CompanyID5 { get; set; }
        public string JD5 { get; set; }
        public string Vacancy5 { get; set; }
        public string Date5 { get; set; }
        public string CN5 { get; set; }
        public string Intr5 { get; set; }
    }
}
