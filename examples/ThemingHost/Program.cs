/*
 * Hosts the theming plug-in in one WPF window as the editor would. MEF composes the IFeature
 * exports of the assembly holding ThemingFeature, and each feature is initialized with a provider
 * over the host services before IsEnabled and GetModules are read. The modules are placed by the
 * interface they implement: menu entries, a Fonts menu kept in step with its collection, palettes
 * that share one picked-color label, and panel children behind the ApplyThemes switch.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using EditorHost;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia;
using ObsaDex.ExtensibilityFramework.Camtasia.DataTypes;
using WPFCommonControls.Interfaces;
using WPFCommonViewModel;

namespace ThemingHost
{
    /// <summary>
    /// Does the editor's part for the theming plug-in: finds its features through MEF, initializes
    /// them with the host's services and shows their modules in one window.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WPF builds its application and windows only on a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            var application = new Application();
            var mainWindow = new Window { Title = "Theming host", Width = 900, Height = 600 };
            application.MainWindow = mainWindow;

            // The same switch service goes to each FeatureSwitchableBorder below, so the plug-in
            // and the borders read the same switches.
            var featureSwitchAppContext = new FeatureSwitchAppContext();
            // Each service is passed once; a feature that asks GetContext for a type gets the
            // first of these that implements it.
            var appContextProvider = new AppContextProvider(featureSwitchAppContext, new FeatureFileStorageAppContext(),
                new ConfigAppContext(), new DialogAppContext(), new AnalyticsAppContext(), new HelpAppContext(),
                new ThemeAppContext(), new AvailableFontContext());

            var container = new CompositionContainer(new AssemblyCatalog(typeof(Theming.ThemingFeature).Assembly));
            var features = container.GetExportedValues<IFeature>().ToList();
            using (new DisposableOverrideCursor(Cursors.Wait))
            {
                foreach (var feature in features)
                {
                    feature.Initialize(appContextProvider);
                }
            }
            // Disabled features contribute no modules. ToList calls GetModules once per enabled
            // feature, and the type filters below all work on that one list.
            var modules = features.Where(feature => feature.IsEnabled).SelectMany(feature => feature.GetModules()).ToList();

            var menu = new Menu();
            foreach (var menuItemModule in modules.OfType<IExtensionMenuItemModule>())
            {
                menu.Items.Add(new MenuItem { Header = menuItemModule.Text, Command = menuItemModule.Command });
            }
            foreach (var fontsModule in modules.OfType<IFontFamilyCollectionModule>())
            {
                var fontsMenu = new MenuItem { Header = "Fonts" };
                menu.Items.Add(fontsMenu);
                // Each fonts module gets its own menu. The handler empties and refills the menu so
                // that it mirrors SubCollection after every change, and the direct call below
                // fills it the first time.
                EventHandler fillFontsMenu = (_, __) =>
                {
                    fontsMenu.Items.Clear();
                    foreach (var item in fontsModule.SubCollection)
                    {
                        fontsMenu.Items.Add(ToMenuEntry(item));
                    }
                };
                fontsModule.CollectionChanged += fillFontsMenu;
                fillFontsMenu(null, EventArgs.Empty);
            }

            // One label is shared by all palettes, so it shows whichever pick came last.
            var pickedColor = new TextBlock { Text = "Picked color: none" };
            var palettes = new StackPanel { Children = { pickedColor } };
            foreach (var paletteModule in modules.OfType<IColorPaletteModule>())
            {
                var palette = paletteModule.GetPalette();
                // Palettes that are not an IColorSelector are still shown, but their picks leave
                // the label unchanged.
                if (palette is IColorSelector colorSelector)
                {
                    colorSelector.SelectColorCommand = new ShowColorCommand(pickedColor);
                }
                palettes.Children.Add(palette);
            }

            var propertiesPanel = new StackPanel { Children = { new TextBlock { Text = "Properties" } } };
            foreach (var panelChildModule in modules.OfType<IPanelChildModule>())
            {
                propertiesPanel.Children.Add(new FeatureSwitchableBorder
                {
                    FeatureName = Theming.FeatureNames.ApplyThemes,
                    EnabledUIElement = panelChildModule.GetFrameworkElement(),
                    FeatureSwitchAppContext = featureSwitchAppContext
                });
            }

            // Because it is added first, the menu spans the whole top edge; the palettes, added
            // last, fill the space that is left.
            var layout = new DockPanel();
            DockPanel.SetDock(menu, Dock.Top);
            DockPanel.SetDock(propertiesPanel, Dock.Right);
            layout.Children.Add(menu);
            layout.Children.Add(propertiesPanel);
            layout.Children.Add(palettes);
            mainWindow.Content = layout;
            application.Run(mainWindow);
        }

        /// <summary>
        /// Headers are shown disabled, text as is where asked (underscores too), with submenus.
        /// </summary>
        private static Control ToMenuEntry(HeaderSeparatorCollectionItem item)
        {
            if (item.IsSeparator)
            {
                return new Separator();
            }

            // WPF reads a single underscore in a header as an access-key mark, so doubling it
            // gives a literal one: "Dark_Blue" becomes "Dark__Blue" and shows as Dark_Blue.
            var menuItem = new MenuItem
            {
                Header = item.ShouldEscapeUnderscores ? item.StringVal.Replace("_", "__") : item.StringVal,
                Command = item.Command,
                IsEnabled = item.IsEnabled && !item.IsHeader
            };
            foreach (var subItem in item.SubcollectionItems)
            {
                menuItem.Items.Add(ToMenuEntry(subItem));
            }
            return menuItem;
        }

        /// <summary>
        /// Shows the color that a palette picks.
        /// </summary>
        private class ShowColorCommand : ICommand
        {
            private readonly TextBlock _pickedColor;

            public ShowColorCommand(TextBlock pickedColor)
            {
                _pickedColor = pickedColor;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter)
            {
                // The palette must pass a Color; anything else throws InvalidCastException here.
                // For opaque red the label reads "#FFFF0000".
                var color = (Color)parameter;
                _pickedColor.Text = "Picked color: " + color;
                _pickedColor.Background = new SolidColorBrush(color);
            }
        }
    }
}
