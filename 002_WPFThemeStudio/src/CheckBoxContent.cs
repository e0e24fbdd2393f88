using System.ComponentModel;

namespace WPFThemeStudio
{
    /// <summary>
    /// Represents the WPF Theme Studio CheckBoxContent class to dispaly name of chart type
    /// </summary>
    public class CheckBoxContent : INotifyPropertyChanged
    {
        private string control1 = null;
        private string control2 = null;
        private string control3 = null;
        private string control4 = null;
        private bool isControl1Checked;
        private bool isControl2Checked;
        private bool isControl3Checked;
        private bool isControl4Checked;

        #region Properties
        /// <summary>
        /// Gets or sets the Control1
        /// </summary>
        public string Control1
        {
            get { return control1; }
            set
            {
                control1 = value;
                OnPropertyChanged("Control1");
            }
        }
        /// <summary>
        /// Gets or sets the Control2
        /// </summary>
        public string Control2
        {
            get { return control2; }
            set
            {
                control2 = value;
                OnPropertyChanged("Control2");
            }
        }
        /// <summary>
        /// Gets or sets the Control3
        /// </summary>
        public string Control3
        {
            get { return control3; }
            set
            {
                control3 = value;
                OnPropertyChanged("Control3");
            }
        }
        /// <summary>
        /// Gets or sets the Control4
        /// </summary>
        public string Control4
        {
            get { return control4; }
            set
            {
                control4 = value;
                OnPropertyChanged("Control4");
            }
        }
        /// <summary>
        /// Gets or sets the IsControl1Checked
        /// </summary>
        public bool IsControl1Checked
        {
            get { return isControl1Checked; }
            set
            {
                isControl1Checked = value;
                OnPropertyChanged("IsControl1Checked");
            }
        }
        /// <summary>
        /// Gets or sets the IsControl2Checked
        /// </summary>
        public bool IsControl2Checked
        {
            get { return isControl2Checked; }
            set
            {
                isControl2Checked = value;
                OnPropertyChanged("IsControl2Checked");
            }
        }
        /// <summary>
        /// Gets or sets the IsControl3Checked
        /// </summary>
        public bool IsControl3Checked
        {
            get { return isControl3Checked; }
            set
            {
                isControl3Checked = value;
                OnPropertyChanged("IsControl3Checked");
            }
        }
        /// <summary>
        /// Gets or sets the IsControl4Checked
        /// </summary>
        public bool IsControl4Checked
        {
            get { return isControl4Checked; }
            set
            {
                isControl4Checked = value;
                OnPropertyChanged("IsControl4Checked");
            }
        }
        #endregion
        #region property changed interface implemetation
        /// <summary>
        /// checking properties against property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Occuring when properties are changed
        /// </summary>
        /// <param name="names">names</param>
        public void OnPropertyChanged(string names)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(names));
            }
        }
        #endregion

    }
}
