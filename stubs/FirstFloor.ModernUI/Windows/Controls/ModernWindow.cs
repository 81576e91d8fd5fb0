// Stand-in for ModernUI.WPF (see AssemblyInfo.cs).
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FirstFloor.ModernUI.Presentation;

namespace FirstFloor.ModernUI.Windows.Controls
{
    /// <summary>
    /// A window with a menu of link groups above a frame that shows the page of
    /// ContentSource; a link sets ContentSource to its Source. Its template is the style keyed by
    /// this type in Assets/ModernUI.xaml, where the window's own Content lies over menu and frame.
    /// </summary>
    public class ModernWindow : Window
    {
        public static readonly RoutedUICommand NavigateLink = new RoutedUICommand("Navigate", nameof(NavigateLink), typeof(ModernWindow));

        public static readonly DependencyProperty MenuLinkGroupsProperty =
            DependencyProperty.Register(nameof(MenuLinkGroups), typeof(LinkGroupCollection), typeof(ModernWindow));

        public static readonly DependencyProperty ContentSourceProperty =
            DependencyProperty.Register(nameof(ContentSource), typeof(Uri), typeof(ModernWindow),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ModernWindow)d).LoadContentSource()));

        public static readonly DependencyProperty ContentLoaderProperty =
            DependencyProperty.Register(nameof(ContentLoader), typeof(IContentLoader), typeof(ModernWindow), new PropertyMetadata(new DefaultContentLoader()));

        private ContentControl _frame;

        public ModernWindow()
        {
            SetResourceReference(StyleProperty, typeof(ModernWindow));
            CommandBindings.Add(new CommandBinding(NavigateLink, (s, e) => SetCurrentValue(ContentSourceProperty, e.Parameter as Uri)));
        }

        public LinkGroupCollection MenuLinkGroups
        {
            get => (LinkGroupCollection)GetValue(MenuLinkGroupsProperty);
            set => SetValue(MenuLinkGroupsProperty, value);
        }

        public Uri ContentSource
        {
            get => (Uri)GetValue(ContentSourceProperty);
            set => SetValue(ContentSourceProperty, value);
        }

        public IContentLoader ContentLoader
        {
            get => (IContentLoader)GetValue(ContentLoaderProperty);
            set => SetValue(ContentLoaderProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _frame = GetTemplateChild("PART_Frame") as ContentControl;
            LoadContentSource();
        }

        /// <summary>
        /// A page that fails to load shows its error text instead. Only the page of the latest
        /// ContentSource is shown.
        /// </summary>
        private async void LoadContentSource()
        {
            if (_frame == null) return;

            var source = ContentSource;
            object page;
            try
            {
                page = source == null ? null : await ContentLoader.LoadContentAsync(source, CancellationToken.None);
            }
            catch (Exception e)
            {
                page = e.Message;
            }
            if (Equals(source, ContentSource)) _frame.Content = page;
        }
    }
}
