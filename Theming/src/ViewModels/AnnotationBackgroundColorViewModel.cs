/*
 * Lets the user choose which of the selected theme's color resources the annotation background tag
 * points to. It follows the theme picker's selected theme and rebuilds the combo box items from
 * the color label map, leaving out the Foreground label. It then reselects the item that the
 * existing tag references. Choosing an item replaces the tag in the theme. An edit to the theme's
 * resources triggers a rebuild and drops the tag if its resource is no longer listed. Dispose
 * releases the event subscriptions it holds on the picker and on the current theme.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Theming.Helper;
using Theming.Model;
using Theming.PickerControl;
using WPFCommonViewModel.ViewModel;

namespace Theming.ViewModels
{
    public class AnnotationBackgroundColorViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// The picker's SelectedItem and its Theme must be non-null here, because
        /// AssignSelectedTheme dereferences both.
        /// </summary>
        public AnnotationBackgroundColorViewModel(IThemeManagerThemePickerViewModel themeManagerThemePickerViewModel)
        {
            if (themeManagerThemePickerViewModel == null)
            {
                throw new ArgumentNullException(nameof(themeManagerThemePickerViewModel));
            }

            _themeManagerThemePickerViewModel = themeManagerThemePickerViewModel;
            _themeManagerThemePickerViewModel.SelectedThemeHasChanged += _themeManagerThemePickerViewModel_SelectedThemeHasChanged;

            AssignSelectedTheme();
            GenerateAnnotationColorBackgroundComboboxItems();
        }

        /// <summary>
        /// Rebuilds first, so the removal check below compares the tag against the refreshed list.
        /// For example, deleting the tagged color removes its item, and then the tag itself.
        /// </summary>
        private void _theme_ResourceModified(object sender, EventArgs e)
        {
            GenerateAnnotationColorBackgroundComboboxItems();
            RemoveTagIfNecessary();
        }

        /// <summary>
        /// Rebinds ResourceModified to the new theme before rebuilding, so the items and tag come
        /// from the newly selected theme.
        /// </summary>
        private void _themeManagerThemePickerViewModel_SelectedThemeHasChanged(object sender, SelectedThemeEventArgs e)
        {
            AssignSelectedTheme();
            GenerateAnnotationColorBackgroundComboboxItems();
        }

        public ObservableCollection<ResourceComboBoxItem<Color>> AvailableResources
        {
            get
            {
                return _availableResources;
            }
            set
            {
                SetProperty(ref _availableResources, value, nameof(AvailableResources));
            }
        }

        public ResourceComboBoxItem<Color> SelectedResource
        {
            get
            {
                return _selectedResource;
            }
            set
            {
                // Only acts on a real change to a non-null item. Setting null leaves the theme's
                // tag in place.
                var wasChanged = SetProperty(ref _selectedResource, value, nameof(SelectedResource));

                if (wasChanged && _selectedResource != null)
                {
                    // Skips the tag change when the tag already points at this resource. This is
                    // the case when SetSelectedResource restores the selection from the tag, so
                    // rebuilding does not remove and re-add the same tag.
                    if (_annotationBackgroundColorTag != null && _annotationBackgroundColorTag.ReferencedResource == _selectedResource.Resource)
                    {
                        return;
                    }

                    if (_annotationBackgroundColorTag != null)
                    {
                        _theme.RemoveTag(_annotationBackgroundColorTag);
                    }

                    // The old tag is removed before the new one is added, so the theme holds at
                    // most one tag from this view model.
                    _annotationBackgroundColorTag = _theme.AddTag(ResourceAndTagNames.AnnotationBackgroundColor, SelectedResource.Resource);
                }
            }
        }

        /// <summary>
        /// IsEnabled is computed, so PopulateAvailableResources raises its change notification by
        /// hand.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // The picker should only be enabled if there are some resources.
                return AvailableResources.Any();
            }
        }

        /// <summary>
        /// Order matters: the tag is read first and the list rebuilt second, so SetSelectedResource
        /// can match the tag against current items.
        /// </summary>
        private void GenerateAnnotationColorBackgroundComboboxItems()
        {
            AssignAnnotationBackgroundColorTag();
            PopulateAvailableResources();
            SetSelectedResource();
        }

        /// <summary>
        /// If GetTags returns null, the theme has no tag.
        /// </summary>
        private void AssignAnnotationBackgroundColorTag()
        {
            var tags = _theme.GetTags<Color>();

            if (tags != null)
            {
                // If several tags share the name, the first one is used; if none do, the field
                // becomes null.
                _annotationBackgroundColorTag = tags.FirstOrDefault(t => t.Tag == ResourceAndTagNames.AnnotationBackgroundColor);
            }
            else
            {
                _annotationBackgroundColorTag = null;
            }
        }

        private void AssignSelectedTheme()
        {
            if (_theme != null)
            {
                // Unsubscribes from the previous theme so that only the current theme's edits
                // drive rebuilds.
                _theme.ResourceModified -= _theme_ResourceModified;
            }

            _theme = _themeManagerThemePickerViewModel.SelectedItem.Theme;
            _theme.ResourceModified += _theme_ResourceModified;
        }

        private void PopulateAvailableResources()
        {
            // Clears the bound collection in place rather than replacing it, so bindings keep the
            // same instance. IsEnabled is notified on both exit paths because the list may now be
            // empty.
            AvailableResources.Clear();
            var colorResources = _theme.GetResources<Color>();

            if (colorResources == null)
            {
                OnPropertyChanged(nameof(IsEnabled));
                return;
            }

            // Walking the label map instead of the resources gives the map's order and its user
            // labels. Resources without a label never appear.
            foreach (var label in ThemeTagToUserLabelProvider.ThemeColorResourceTagToUserLabels)
            {
                // Adding these colors to the Annotation Palette causes issues with annotation badge visibility.
                if (label.Value == ThemeTagToUserLabelProvider.ThemeColorResourceTagToUserLabels[ResourceAndTagNames.Foreground])
                {
                    continue;
                }

                var colorResource = colorResources.FirstOrDefault(tc => tc.Name == label.Key);

                if (colorResource != null)
                {
                    var resourceComboBoxItem = new ResourceComboBoxItem<Color>
                    {
                        StringVal = label.Value,
                        Resource = colorResource
                    };

                    AvailableResources.Add(resourceComboBoxItem);
                }
            }

            OnPropertyChanged(nameof(IsEnabled));
        }

        private void SetSelectedResource()
        {
            // No items, no tag, or a tag without a resource gives no selection. Because the setter
            // ignores null, this never alters the tag.
            if (!AvailableResources.Any() || _annotationBackgroundColorTag == null || _annotationBackgroundColorTag.ReferencedResource == null)
            {
                SelectedResource = null;
                return;
            }

            // If the tag references a resource that is not listed (for example the Foreground
            // color), nothing is selected.
            var selectedResourceComboBoxItem = AvailableResources.FirstOrDefault(acr => acr.Resource == _annotationBackgroundColorTag.ReferencedResource);

            if (selectedResourceComboBoxItem != null)
            {
                SelectedResource = selectedResourceComboBoxItem;
                return;
            }

            SelectedResource = null;
        }

        private void RemoveTagIfNecessary()
        {
            // Removes the tag from the theme only when its referenced resource matches no listed
            // item.
            if (_annotationBackgroundColorTag != null && AvailableResources.FirstOrDefault(acr => acr.Resource == _annotationBackgroundColorTag.ReferencedResource) == null)
            {
                _theme.RemoveTag(_annotationBackgroundColorTag);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unsubscribes from both sources. _theme is always set by this point, because the
        /// constructor assigns it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _themeManagerThemePickerViewModel.SelectedThemeHasChanged -= _themeManagerThemePickerViewModel_SelectedThemeHasChanged;
                _theme.ResourceModified -= _theme_ResourceModified;
            }
        }

        private readonly IThemeManagerThemePickerViewModel _themeManagerThemePickerViewModel;
        private ObservableCollection<ResourceComboBoxItem<Color>> _availableResources = new ObservableCollection<ResourceComboBoxItem<Color>>();
        private IThemeTag<Color> _annotationBackgroundColorTag;
        private ITheme _theme;
        private ResourceComboBoxItem<Color> _selectedResource;
    }
}
