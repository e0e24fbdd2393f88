/*
 * Holds the brushes of a color theme as change-notifying properties and keeps a set of derived
 * brushes in step with the brushes they come from. The constructor builds every default from a hex
 * string, converting each System.Drawing color into a WPF Color, and the static constructor stores
 * one such instance in Instance. Most properties carry Category, DisplayName and Order attributes;
 * the six derived ones carry none. The setters for BackgroundBrush, ActiveBackgroundBrush,
 * ContentBackgroundBrush and ContentForegroundBrush recompute their derived brushes through
 * ThemeHelper before raising their own change, so listeners are told about the derived brushes
 * first.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace WPFThemeStudio
{
    /// <summary>
    /// Represents the WPF Theme Studio Common Keys properties
    /// </summary>
    public class CommonKeys : INotifyPropertyChanged
    {
        /// <summary>
        /// Creates an instance with the default theme colors.
        /// </summary>
        #region Initialization
        public CommonKeys()
        {
            // Each default color goes through the same conversion: ColorTranslator.FromHtml parses
            // the hex text into a System.Drawing.Color, and its A, R, G and B bytes are copied
            // into a WPF Color. For "#179bd7", used further down, that gives A=255, R=23, G=155,
            // B=215, because a six-digit code is read as fully opaque.
            System.Drawing.Color bc = System.Drawing.ColorTranslator.FromHtml("#ececec");
            LinearGradientBrush back = new LinearGradientBrush();
            // Both stops use the same color at offsets 0 and 1, so the gradient paints one flat
            // color. The brush is still a LinearGradientBrush, which is why BackgroundBrush and
            // the header, hover and active backgrounds are typed Brush rather than
            // SolidColorBrush.
            GradientStop st1 = new GradientStop { Color = System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B), Offset = 0.0 };
            GradientStop st2 = new GradientStop { Color = System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B), Offset = 1 };
            back.GradientStops.Add(st1);
            back.GradientStops.Add(st2);
            // Assigning through the property runs its setter, which derives LightBackgroundBrush
            // at once. LightBackgroundBrush has not been assigned yet and is still null when it is
            // passed to ThemeHelper.GetSolidColor here. It is recomputed near the end of this
            // constructor with an explicit brush.
            BackgroundBrush = back;
            // bc is reused for every color, so each FromHtml call must come directly before the
            // line that reads it; moving a line apart from its FromHtml call makes it read the
            // previous color.
            bc = System.Drawing.ColorTranslator.FromHtml("#c8c8c8");
            // Border, font and icon colors are single-color SolidColorBrush values with no
            // gradient and no derived brushes.
            BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#333333");
            ForegroundBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#686969");
            GlyphBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#ffffff");
            // A new brush and new stops are created instead of editing back, st1 and st2, because
            // BackgroundBrush still refers to those objects and changing them would change its
            // color as well.
            back = new LinearGradientBrush();
            st1 = new GradientStop { Color = System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B), Offset = 0.0 };
            st2 = new GradientStop { Color = System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B), Offset = 1 };
            back.GradientStops.Add(st1);
            back.GradientStops.Add(st2);
            HeaderBackgroundBrush = back;
            bc = System.Drawing.ColorTranslator.FromHtml("#c8c8c8");
            HeaderBorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#282827");
            HeaderForegroundBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#686969");
            HeaderGlyphBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#d1eaf5");
            back = new LinearGradientBrush();
            st1 = new GradientStop { Color = System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B), Offset = 0.0 };
            st2 = new GradientStop { Color = System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B), Offset = 1 };
            back.GradientStops.Add(st1);
            back.GradientStops.Add(st2);
            // The hover background follows the same flat two-stop pattern, built from new objects
            // so the header background keeps its own stops.
            HoverBackgroundBrush = back;
            bc = System.Drawing.ColorTranslator.FromHtml("#179bd7");
            HoverBorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#282827");
            HoverForegroundBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#282827");
            HoverGlyphBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#179bd7");
            back = new LinearGradientBrush();
            st1 = new GradientStop { Color = System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B), Offset = 0.0 };
            st2 = new GradientStop { Color = System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B), Offset = 1 };
            back.GradientStops.Add(st1);
            back.GradientStops.Add(st2);
            // ActiveBackgroundBrush's setter derives SelectionInActiveBrush, ActiveLightBackground
            // and ActiveDarkBackground from this brush and passes each one's current value, and
            // all three are still null at this point. The three are assigned again below with
            // explicit brushes.
            ActiveBackgroundBrush = back;
            bc = System.Drawing.ColorTranslator.FromHtml("#c8c8c8");
            ActiveBorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#ffffff");
            ActiveForegroundBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#ffffff");
            ActiveGlyphBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#ffffff");
            // Setting ContentBackgroundBrush also derives ContentAlternativeBackground through its
            // setter.
            ContentBackgroundBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#c8c8c8");
            ContentBorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#333333");
            ContentForegroundBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            // ContentForegroundBrush's setter has already derived this from the same color at
            // level 2, so this line passes the same input to GetColorVariants a second time.
            ContentSelectionBrush = ThemeHelper.GetColorVariants(ContentForegroundBrush.Color, 2);
            bc = System.Drawing.ColorTranslator.FromHtml("#179bd7");
            // GetSolidColor receives the active background brush plus a solid brush built from the
            // same hex color as that background's stops. Its result goes to GetColorVariants with
            // level 2.
            SelectionInActiveBrush = ThemeHelper.GetColorVariants(ThemeHelper.GetSolidColor(ActiveBackgroundBrush, new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B))), 2);
            bc = System.Drawing.ColorTranslator.FromHtml("#ff0000");
            ErrorBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            // ContentBackgroundBrush's setter has already derived this value from the same color
            // and level.
            ContentAlternativeBackground = ThemeHelper.GetColorVariants(ContentBackgroundBrush.Color, 2);
            bc = System.Drawing.ColorTranslator.FromHtml("#179bd7");
            // Same inputs and level as SelectionInActiveBrush, so the two start out derived from
            // identical arguments.
            ActiveLightBackground = ThemeHelper.GetColorVariants(ThemeHelper.GetSolidColor(ActiveBackgroundBrush, new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B))), 2);
            bc = System.Drawing.ColorTranslator.FromHtml("#179bd7");
            // Differs from ActiveLightBackground only in its level argument, 5 instead of 2.
            ActiveDarkBackground = ThemeHelper.GetColorVariants(ThemeHelper.GetSolidColor(ActiveBackgroundBrush, new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B))),5);
            bc = System.Drawing.ColorTranslator.FromHtml("#333333");
            TickColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#61a301");
            // The three range colors are plain solid brushes. No setter derives anything from
            // them, so changing one affects no other property.
            RangeColor1 = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#f2e606");
            RangeColor2 = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#ff0000");
            RangeColor3 = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
            bc = System.Drawing.ColorTranslator.FromHtml("#ececec");
            // Recomputes LightBackgroundBrush with a solid brush of the background's hex color as
            // the second argument, replacing the value derived when BackgroundBrush was first set.
            // The level is passed by name, with value 1.
            LightBackgroundBrush= ThemeHelper.GetColorVariants(ThemeHelper.GetSolidColor(BackgroundBrush, new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B))),level:1);
            bc = System.Drawing.ColorTranslator.FromHtml("#ffffff");
            // Assigned last, and no other property reads it.
            WindowBackgroundBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(bc.A, bc.R, bc.G, bc.B));
        }


        /// <summary>
        /// Gets or Sets the instance property
        /// </summary>
        public static CommonKeys Instance { get; set; }


        /// <summary>
        /// Represents static constructor
        /// </summary>
        static CommonKeys()
        {
            // Runs once, before Instance or any other static member of CommonKeys is first used,
            // so Instance starts with the defaults above. Instance has a public setter, and
            // replacing it raises no PropertyChanged: that event belongs to each instance, and the
            // static property never calls OnPropertyChanged.
            Instance = new CommonKeys();
        }
        #endregion


        #region Properties
        /// <summary>
        /// Backing field for the page color. It is typed SolidColorBrush, so a gradient brush
        /// cannot be assigned to it.
        /// </summary>
        private SolidColorBrush windowBackgroundBrush;


        /// <summary>
        /// Gets or Sets the WindowBackgroundBrush property
        /// </summary>
        [Category("Default")]
        [DisplayName("Page Color")]
        [Order(Order="6")]
        public SolidColorBrush WindowBackgroundBrush
        {
            get
            {
                return this.windowBackgroundBrush;
            }
            set
            {
                // Setters in this class store the value with no equality check, so assigning the
                // same brush again still raises PropertyChanged.
                this.windowBackgroundBrush = value;
                OnPropertyChanged("WindowBackgroundBrush");
            }
        }


         /// <summary>
         /// Typed Brush so that it can hold the flat LinearGradientBrush built by the constructor,
         /// or any other kind of brush.
         /// </summary>
         private Brush _backgroundbrush;


        /// <summary>
        /// Gets or Sets the BackgroundBrush property
        /// </summary>
        [Category("Default")]
        [DisplayName("Background Color")]
        [Order(Order = "1")]
        public Brush BackgroundBrush
        {
            get { return _backgroundbrush; }
            set
            {
                // The field is stored first because the next line reads BackgroundBrush through
                // the getter. With the two lines swapped, LightBackgroundBrush would be derived
                // from the old brush.
                _backgroundbrush = value;
                // The current LightBackgroundBrush is passed to GetSolidColor as its second
                // argument, and the result goes to GetColorVariants at level 1. Assigning through
                // the property raises LightBackgroundBrush's change before BackgroundBrush's own.
                this.LightBackgroundBrush = ThemeHelper.GetColorVariants(ThemeHelper.GetSolidColor(BackgroundBrush, LightBackgroundBrush),level:1);
                OnPropertyChanged("BackgroundBrush");
            }
        }


        private SolidColorBrush _borderbrush;


        /// <summary>
        /// Gets or Sets the BorderBrush property
        /// </summary>
        [Category("Default")]
        [DisplayName("Border Color")]
        [Order(Order = "2")]
        public SolidColorBrush BorderBrush
        {
            get { return _borderbrush; }
            set
            {
                _borderbrush = value;
                OnPropertyChanged("BorderBrush");
            }
        }


        private SolidColorBrush _foregroundbrush;


        /// <summary>
        /// Gets or Sets the ForegroundBrush property
        /// </summary>
        [Category("Default")]
        [DisplayName("Font Color")]
        [Order(Order = "3")]
        public SolidColorBrush ForegroundBrush
        {
            get { return _foregroundbrush; }
            set
            {
                _foregroundbrush = value;
                OnPropertyChanged("ForegroundBrush");
            }
        }


        private SolidColorBrush _glyphbrush;


        /// <summary>
        /// Gets or Sets the GlyphBrush property
        /// </summary>
        [Category("Default")]
        [DisplayName("Icon Color")]
        [Order(Order = "4")]
        public SolidColorBrush GlyphBrush
        {
            get { return _glyphbrush; }
            set
            {
                _glyphbrush = value;
                OnPropertyChanged("GlyphBrush");
            }
        }


        /// <summary>
        /// The header, hover and active background fields are typed Brush like _backgroundbrush. Of
        /// the three, only the active one has derived brushes.
        /// </summary>
        private Brush _headerbackgroundbrush;


        /// <summary>
        /// Gets or Sets the HeaderBackgroundBrush property
        /// </summary>
        [Category("Header")]
        [DisplayName("Background Color")]
        [Order(Order = "1")]
        public Brush HeaderBackgroundBrush
        {
            get { return _headerbackgroundbrush; }
            set
            {
                _headerbackgroundbrush = value;
                OnPropertyChanged("HeaderBackgroundBrush");
            }
        }


        private SolidColorBrush _headerborderbrush;


        /// <summary>
        /// Gets or Sets the HeaderBorderBrush property
        /// </summary>
        [Category("Header")]
        [DisplayName("Border Color")]
        [Order(Order = "2")]
        public SolidColorBrush HeaderBorderBrush
        {
            get { return _headerborderbrush; }
            set
            {
                _headerborderbrush = value;
                OnPropertyChanged("HeaderBorderBrush");
            }
        }


        private SolidColorBrush _headerforegroundbrush;


        /// <summary>
        /// Gets or Sets the HeaderForegroundBrush property
        /// </summary>
        [Category("Header")]
        [DisplayName("Font Color")]
        [Order(Order = "3")]
        public SolidColorBrush HeaderForegroundBrush
        {
            get { return _headerforegroundbrush; }
            set
            {
                _headerforegroundbrush = value;
                OnPropertyChanged("HeaderForegroundBrush");
            }
        }


        private SolidColorBrush _headerglyphbrush;


        /// <summary>
        /// Gets or Sets the HeaderGlyphBrush property
        /// </summary>
        [Category("Header")]
        [DisplayName("Icon Color")]
        [Order(Order = "4")]
        public SolidColorBrush HeaderGlyphBrush
        {
            get { return _headerglyphbrush; }
            set
            {
                _headerglyphbrush = value;
                OnPropertyChanged("HeaderGlyphBrush");
            }
        }


        private Brush _hoverbackgroundbrush;


        /// <summary>
        /// Gets or Sets the HoverBackgroundBrush property
        /// </summary>
        [Category("Hover")]
        [DisplayName("Background Color")]
        [Order(Order = "1")]
        public Brush HoverBackgroundBrush
        {
            get { return _hoverbackgroundbrush; }
            set
            {
                _hoverbackgroundbrush = value;
                OnPropertyChanged("HoverBackgroundBrush");
            }
        }


        private SolidColorBrush _hoverborderbrush;


        /// <summary>
        /// Gets or Sets the HoverBorderBrush property
        /// </summary>
        [Category("Hover")]
        [DisplayName("Border Color")]
        [Order(Order = "2")]
        public SolidColorBrush HoverBorderBrush
        {
            get { return _hoverborderbrush; }
            set
            {
                _hoverborderbrush = value;
                OnPropertyChanged("HoverBorderBrush");
            }
        }


        private SolidColorBrush _hoverforegroundbrush;


        /// <summary>
        /// Gets or Sets the HoverForegroundBrush property
        /// </summary>
        [Category("Hover")]
        [DisplayName("Font Color")]
        [Order(Order = "3")]
        public SolidColorBrush HoverForegroundBrush
        {
            get { return _hoverforegroundbrush; }
            set
            {
                _hoverforegroundbrush = value;
                OnPropertyChanged("HoverForegroundBrush");
            }
        }


        private SolidColorBrush _hoverglyphbrush;


        /// <summary>
        /// Gets or Sets the HoverGlyphBrush property
        /// </summary>
        [Category("Hover")]
        [DisplayName("Icon Color")]
        [Order(Order = "4")]
        public SolidColorBrush HoverGlyphBrush
        {
            get { return _hoverglyphbrush; }
            set
            {
                _hoverglyphbrush = value;
                OnPropertyChanged("HoverGlyphBrush");
            }
        }


        /// <summary>
        /// Typed Brush. Its setter is the only one in this class that updates three other
        /// properties.
        /// </summary>
        private Brush _activebackgroundbrush;


        /// <summary>
        /// Gets or Sets the ActiveBackgroundBrush property
        /// </summary>
        [Category("Active")]
        [DisplayName("Background Color")]
        [Order(Order = "1")]
        public Brush ActiveBackgroundBrush
        {
            get { return _activebackgroundbrush; }
            set
            {
                // Stored before the derivations below, because all three read
                // ActiveBackgroundBrush through the getter.
                _activebackgroundbrush = value;
                // Each derived brush passes its own current value to GetSolidColor as the second
                // argument, so its previous value is an input to its new one.
                SelectionInActiveBrush = ThemeHelper.GetColorVariants(ThemeHelper.GetSolidColor(ActiveBackgroundBrush, SelectionInActiveBrush), 2);
                ActiveLightBackground = ThemeHelper.GetColorVariants(ThemeHelper.GetSolidColor(ActiveBackgroundBrush, ActiveLightBackground), 2); 
                // Differs from ActiveLightBackground only in level 5 instead of 2. Listeners
                // receive the three derived notifications in this order, followed by
                // ActiveBackgroundBrush's.
                ActiveDarkBackground = ThemeHelper.GetColorVariants(ThemeHelper.GetSolidColor(ActiveBackgroundBrush, ActiveDarkBackground), 5);
                OnPropertyChanged("ActiveBackgroundBrush");
            }
        }


        private SolidColorBrush _activeborderbrush;


        /// <summary>
        /// Gets or Sets the ActiveBorderBrush property
        /// </summary>
        [Category("Active")]
        [DisplayName("Border Color")]
        [Order(Order = "2")]
        public SolidColorBrush ActiveBorderBrush
        {
            get { return _activeborderbrush; }
            set
            {
                _activeborderbrush = value;
                OnPropertyChanged("ActiveBorderBrush");
            }
        }


        private SolidColorBrush _activeforegroundbrush;


        /// <summary>
        /// Gets or Sets the ActiveForegroundBrush property
        /// </summary>
        [Category("Active")]
        [DisplayName("Font Color")]
        [Order(Order = "3")]
        public SolidColorBrush ActiveForegroundBrush
        {
            get { return _activeforegroundbrush; }
            set
            {
                _activeforegroundbrush = value;
                OnPropertyChanged("ActiveForegroundBrush");
            }
        }


        private SolidColorBrush _activeglyphbrush;


        /// <summary>
        /// Gets or Sets the ActiveGlyphBrush property
        /// </summary>
        [Category("Active")]
        [DisplayName("Icon Color")]
        [Order(Order = "4")]
        public SolidColorBrush ActiveGlyphBrush
        {
            get { return _activeglyphbrush; }
            set
            {
                _activeglyphbrush = value;
                OnPropertyChanged("ActiveGlyphBrush");
            }
        }


        /// <summary>
        /// Typed SolidColorBrush, unlike the default, header, hover and active backgrounds. Its
        /// setter depends on that type by reading .Color.
        /// </summary>
        private SolidColorBrush _contentbackgroundbrush;


        /// <summary>
        /// Gets or Sets the ContentBackgroundBrush property
        /// </summary>
        [Category("Content")]
        [DisplayName("Background Color")]
        [Order(Order = "1")]
        public SolidColorBrush ContentBackgroundBrush
        {
            get { return _contentbackgroundbrush; }
            set
            {
                // ContentBackgroundBrush.Color is read on the next line. Assigning null therefore
                // leaves null in the field and then throws NullReferenceException before any
                // notification is raised.
                _contentbackgroundbrush = value;
                // GetColorVariants is given the Color directly, with no GetSolidColor step,
                // because this property is already a SolidColorBrush; the level is 2.
                ContentAlternativeBackground = ThemeHelper.GetColorVariants(ContentBackgroundBrush.Color, 2);
                OnPropertyChanged("ContentBackgroundBrush");
            }
        }


        private SolidColorBrush _contentborderbrush;


        /// <summary>
        /// Gets or Sets the ContentBorderBrush property
        /// </summary>
        [Category("Content")]
        [DisplayName("Border Color")]
        [Order(Order = "2")]
        public SolidColorBrush ContentBorderBrush
        {
            get { return _contentborderbrush; }
            set
            {
                _contentborderbrush = value;
                OnPropertyChanged("ContentBorderBrush");
            }
        }


        private SolidColorBrush _contentforegroundbrush;


        /// <summary>
        /// Gets or Sets the ContentForegroundBrush property
        /// </summary>
        [Category("Content")]
        [DisplayName("Font Color")]
        [Order(Order = "3")]
        public SolidColorBrush ContentForegroundBrush
        {
            get { return _contentforegroundbrush; }
            set
            {
                _contentforegroundbrush = value;
                // Follows the same pattern as ContentBackgroundBrush. .Color is read here, so null
                // throws after the field is set. ContentSelectionBrush's change is raised before
                // ContentForegroundBrush's.
                ContentSelectionBrush = ThemeHelper.GetColorVariants(ContentForegroundBrush.Color, 2);
                OnPropertyChanged("ContentForegroundBrush");
            }
        }


        /// <summary>
        /// Derived from ContentForegroundBrush. It has no Category, DisplayName or Order
        /// attributes, unlike the attributed brushes.
        /// </summary>
        private SolidColorBrush _contentselectionbrush;


        /// <summary>
        /// Gets or Sets the ContentSelectionBrush property
        /// </summary>
        public SolidColorBrush ContentSelectionBrush
        {
            get { return _contentselectionbrush; }
            set
            {
                _contentselectionbrush = value;
                OnPropertyChanged("ContentSelectionBrush");
            }
        }


        /// <summary>
        /// Derived from ActiveBackgroundBrush at level 2 and reassigned whenever that property is
        /// set. A value set here directly is replaced on the next active background change, though
        /// it is still passed into that recalculation.
        /// </summary>
        private SolidColorBrush _selectioninactivebrush;


        /// <summary>
        /// Gets or Sets the SelectionInActiveBrush property
        /// </summary>
        public SolidColorBrush SelectionInActiveBrush
        {
            get { return _selectioninactivebrush; }
            set
            {
                _selectioninactivebrush = value;
                OnPropertyChanged("SelectionInActiveBrush");
            }
        }


        /// <summary>
        /// In the Default category with Order "5", placing it between GlyphBrush ("4") and
        /// WindowBackgroundBrush ("6").
        /// </summary>
        private SolidColorBrush _errorbrush;


        /// <summary>
        /// Gets or Sets the ErrorBrush property
        /// </summary>
        [Category("Default")]
        [DisplayName("Error ")]
        [Order(Order = "5")]
        public SolidColorBrush ErrorBrush
        {
            get { return _errorbrush; }
            set
            {
                _errorbrush = value;
                OnPropertyChanged("ErrorBrush");
            }
        }


        /// <summary>
        /// Reassigned from ContentBackgroundBrush's color at level 2 each time that brush is set.
        /// </summary>
        private SolidColorBrush _contentalternativebackground;


        /// <summary>
        /// Gets or Sets the ContentAlternativeBackground property
        /// </summary>
        public SolidColorBrush ContentAlternativeBackground
        {
            get { return _contentalternativebackground; }
            set
            {
                _contentalternativebackground = value;
                OnPropertyChanged("ContentAlternativeBackground");
            }
        }


        /// <summary>
        /// This field and _activedarkbackground are both recomputed on every ActiveBackgroundBrush
        /// assignment.
        /// </summary>
        private SolidColorBrush _activelightbackground;


        /// <summary>
        /// Gets or Sets the ActiveLightBackground property
        /// </summary>
        public SolidColorBrush ActiveLightBackground
        {
            get { return _activelightbackground; }
            set
            {
                _activelightbackground = value;
                OnPropertyChanged("ActiveLightBackground");
            }
        }


        private SolidColorBrush _activedarkbackground;


        /// <summary>
        /// Gets or Sets the ActiveDarkBackground property
        /// </summary>
        public SolidColorBrush ActiveDarkBackground
        {
            get { return _activedarkbackground; }
            set
            {
                _activedarkbackground = value;
                OnPropertyChanged("ActiveDarkBackground");
            }
        }


        /// <summary>
        /// Tick and range brushes have their own categories, Ticks and Range, and each category
        /// numbers its Order values from "1".
        /// </summary>
        private SolidColorBrush _tickcolor;


        /// <summary>
        /// Gets or Sets the TickColor property
        /// </summary>
        [Category("Ticks")]
        [DisplayName("Tick Color")]
        [Order(Order = "1")]
        public SolidColorBrush TickColor
        {
            get { return _tickcolor; }
            set
            {
                _tickcolor = value;
                OnPropertyChanged("TickColor");
            }
        }


        private SolidColorBrush _rangecolor1;


        /// <summary>
        /// Gets or Sets the RangeColor1 property
        /// </summary>
        [Category("Range")]
        [DisplayName("Color1")]
        [Order(Order = "1")]
        public SolidColorBrush RangeColor1
        {
            get { return _rangecolor1; }
            set
            {
                _rangecolor1 = value;
                OnPropertyChanged("RangeColor1");
            }
        }


        private SolidColorBrush _rangecolor2;


        /// <summary>
        /// Gets or Sets the RangeColor2 property
        /// </summary>
        [Category("Range")]
        [DisplayName("Color2")]
        [Order(Order = "2")]
        public SolidColorBrush RangeColor2
        {
            get { return _rangecolor2; }
            set
            {
                _rangecolor2 = value;
                OnPropertyChanged("RangeColor2");
            }
        }


        private SolidColorBrush _rangecolor3;


        /// <summary>
        /// Gets or Sets the RangeColor3 property
        /// </summary>
        [Category("Range")]
        [DisplayName("Color3")]
        [Order(Order = "3")]
        public SolidColorBrush RangeColor3
        {
            get { return _rangecolor3; }
            set
            {
                _rangecolor3 = value;
                OnPropertyChanged("RangeColor3");
            }
        }


        /// <summary>
        /// Reassigned from BackgroundBrush at level 1 whenever BackgroundBrush is set, and its
        /// current value is passed into that recalculation.
        /// </summary>
        private SolidColorBrush _lightbackgroundbrush;


        /// <summary>
        /// Gets or Sets the LightBackgroundBrush property
        /// </summary>
        public SolidColorBrush LightBackgroundBrush
        {
            get { return _lightbackgroundbrush; }
            set
            {
                _lightbackgroundbrush = value;
                OnPropertyChanged("LightBackgroundBrush");
            }
        }


        #endregion


        #region Methods

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires when a property value has been changed.
        /// </summary>
        /// <param name="propertyinfo">The dependency property information</param>
        public virtual void OnPropertyChanged(string propertyinfo)
        {
            // When there are no subscribers the event field is null and nothing is raised.
            if (PropertyChanged != null)
            {
                // Each setter passes its own property name exactly, and bindings refresh only for
                // the property whose name matches that string. The method is public and virtual,
                // so callers can raise a notification directly and a subclass can override how it
                // is raised.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyinfo));
            }
        }
        #endregion

        #endregion


    }
}
