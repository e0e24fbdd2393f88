/*
 * Holds culture and validation-mode settings that masked edit controls can bind to. Setting either
 * property raises a change notification through the base class, so bound controls pick up the new
 * value.
 */
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Controls.Input;
using System.Globalization;
using System.Windows;

namespace WPFThemeStudio
{
    public class MaskedEditProperties : NotificationObject
    {


        /// <summary>
        /// Starts as US English, whatever the machine culture is.
        /// </summary>
        CultureInfo culture = new CultureInfo("en-US");

        public CultureInfo Culture
        {
            get { return culture; }
            set
            {
                culture = value;
                RaisePropertyChanged("Culture");
            }
        }

        InputValidationMode validationMode;

        public InputValidationMode ValidationMode
        {
            get { return validationMode; }
            set
            {
                validationMode = value;
                // The name passed must match the property name exactly, or bound controls won't
                // refresh.
                RaisePropertyChanged("ValidationMode");
            }
        }

    }
}
