/*
 * Holds one entry as plain data with no logic: string properties plus an object Value. Each is an
 * auto-property that starts as null until set.
 */
using System;

namespace WPFThemeStudio
{
    public class KeyData
    {
        public string Key { get; set; }
        public string Type { get; set; }
        public object Value { get; set; }
        public string PreviousKey { get; set; }
        public string PreviousValue { get; set; }
        public string Control { get; set; }
        public string Parent { get; set; }
        public string Category { get; set; }
        public string DisplayName { get; set; }
        public string Order { get; set; }
    }
}
