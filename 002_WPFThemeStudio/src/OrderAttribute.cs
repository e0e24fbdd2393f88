using System;

namespace WPFThemeStudio
{
    /// <summary>
    /// Represents the attribute to indicate the property display order
    /// </summary>
    public class OrderAttribute : Attribute
    {
        /// <summary>
        /// Gets or Sets the value of the Order
        /// </summary>
        public virtual string Order { get; set; }
    }

}
