using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Theming.PickerControl;

namespace Theming.Model
{
    /// <summary>
    ///     Interface to represent a theme made of resources and <see cref="IThemeTag{T}" /> tags.
    /// </summary>
    public interface ITheme
    {
        /// <summary>
        /// The name of the theme.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        ///     Gets or sets an identifier used to uniquely identify a Theme Object.
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        ///     Gets or sets a version indicating what version this theme object is up.
        /// </summary>
        Version ThemeVersion { get; set; }

        /// <summary>
        ///     Gets all <see cref="IThemeResource{T}" /> matching the desired type.
        /// </summary>
        /// <returns> An ICollection of all matching resources. </returns>
        ICollection<IThemeResource<T>> GetResources<T>();

        /// <summary>
        ///     Adds a resource with the given name to the appropriate Collection of the corresponding type.
        /// </summary>
        /// <typeparam name="T"> The Generic Type of the resource.</typeparam>
        /// <param name="resource"> The resource to add, which because it is a interface pointer to IThemeResource, should be assignment compatible. </param>
        /// <param name="name"> The string name of the resource, which is the identifier for the resource in the theme.</param>
        /// <returns>The resource.</returns>
        /// <exception cref="ArgumentException"> Resource with matching name already exists.</exception>
        IThemeResource<T> AddResource<T>(T resource, string name);

        /// <summary>
        ///     Removes the given resource from the Resource collection matching its type. All Tags connected to this resource are
        ///     automatically removed as well.
        /// </summary>
        /// <param name="resource">The theme resource to remove.</param>
        /// <exception cref="ArgumentException"> No resource with matching name found. </exception>
        void RemoveResource<T>(IThemeResource<T> resource);

        /// <summary>
        ///     Updates an existing resource with the data from the resource passed in. Name is required so that the resource can
        ///     be queried for and found.
        /// </summary>
        /// <typeparam name="T"> The Generic Type of the resource.</typeparam>
        /// <param name="resource">The new value that we should update the existing resource with.</param>
        /// <param name="name">The resource name that is used to query for the matching resource.</param>
        /// <returns>The updated resource.</returns>
        /// <exception cref="ArgumentException"> Resource with matching name does not exist.</exception>
        IThemeResource<T> UpdateResource<T>(T resource, string name);

        /// <summary>
        ///     Gets all <see cref="IThemeTag{T}" /> matching the desired type.
        /// </summary>
        /// <returns>An ICollection of all matching tags.</returns>
        ICollection<IThemeTag<T>> GetTags<T>();

        /// <summary>
        ///     Adds the given tag and the resource it corresponds to to the Theme. If the resource is not already in the Theme,
        ///     then it's also added.
        /// </summary>
        /// <typeparam name="T"> The Generic Type of the tag and resource.</typeparam>
        /// <param name="tag">The string name of the tag.</param>
        /// <param name="resource"> The resource that is associated with the tag.</param>
        /// <returns>The newly created tag.</returns>
        /// <exception cref="ArgumentException"> The tag already exists in the collection. </exception>
        IThemeTag<T> AddTag<T>(string tag, IThemeResource<T> resource);

        /// <summary>
        ///     Removes a tag from the list.
        /// </summary>
        /// <typeparam name="T"> The Generic Type of the tag.</typeparam>
        /// <param name="tag"> The tag that is to be removed.</param>
        void RemoveTag<T>(IThemeTag<T> tag);

        /// <summary>
        ///     Fired when a Theme is modified by changing, adding, or altering a resource or tag.
        /// </summary>
        event EventHandler ResourceModified;
    }

    /// <summary>
    /// Abstract factory that creates themes.
    /// </summary>
    public interface IThemeFactory
    {
        /// <summary>
        /// Creates a theme with the supplied name, and all resources and tags with default values.
        /// </summary>
        /// <param name="name">The name of the theme to create.</param>
        /// <returns>A new theme with all resources and tags with default values.</returns>
        ITheme CreateTheme(string name);

        /// <summary>
        /// Creates the default theme.
        /// </summary>
        /// <returns>Default theme all resources and tags with default values.</returns>
        ITheme CreateDefaultTheme();

        /// <summary>
        /// Creates the random theme.
        /// </summary>
        /// <returns>A theme with all resources and tags which have random values.</returns>
        ITheme CreateRandomTheme(string name);
    }

    /// <summary>
    /// <see cref="IThemeInternal" />
    /// </summary>
    internal interface IThemeInternal : ITheme
    {
        /// <summary>
        /// Gets a list of <see cref="IThemeSettings"/>.
        /// </summary>
        ICollection<IThemeSettings> ThemeSettings { get; }
    }

    /// <summary>
    /// Non-generic base of <see cref="IThemeResource{T}" />.
    /// </summary>
    public interface IThemeResource
    {
    }

    /// <summary>
    /// Non-generic base of <see cref="IThemeSettings{T}" />, so settings of every type share one list.
    /// </summary>
    public interface IThemeSettings
    {
    }

    /// <summary>
    /// Interface to represent a generic ThemeResource, to be stored on the Theme.
    /// </summary>
    /// <typeparam name="T"> The generic type of the specified <see cref="ThemeResource{T}" />. </typeparam>
    public interface IThemeResource<T> : IThemeResource
    {
        /// <summary>
        /// Gets the name of the resource, which is unique within the ThemeResource type dictionary.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets or sets the value of the resource.
        /// </summary>
        T Value { get; set; }

        /// <summary>
        /// Gets the associated ThemeTags of type {T} connected to this resource.
        /// </summary>
        ICollection<IThemeTag<T>> AssociatedTags { get; }
    }

    /// <summary>
    /// IThemeSettings interface that contains List objects for resources and tags.
    /// </summary>
    /// <typeparam name="T"> The generic type of the <see cref="ThemeResource{T}"/> and <see cref="ThemeTag{T}"/>.</typeparam>
    internal interface IThemeSettings<T> : IThemeSettings
    {
        /// <summary>
        /// Gets an ICollection of <see cref="IThemeResource{T}" /> (List or ObservableCollection).
        /// </summary>
        ICollection<IThemeResource<T>> Resources { get; }

        /// <summary>
        /// Gets a List of <see cref="IThemeTag{T}"/>.
        /// </summary>
        ICollection<IThemeTagInternal<T>> Tags { get; }
    }

    /// <summary>
    /// Interface to represent a Theme Tag within the theme.
    /// </summary>
    internal interface IThemeTagInternal<T> : IThemeTag<T>
    {
        /// <summary>
        /// Gets the name of the resource associated with this tag. Provided for serialization.
        /// </summary>
        string AssociatedResource { get; }
    }

    /// <summary>
    /// Interface which represents a Theme Tag.
    /// </summary>
    /// <typeparam name="T"> Generic type which denotes the type of resource it refers to.</typeparam>
    public interface IThemeTag<T>
    {
        /// <summary>
        /// Gets or sets the tag of the ThemeTag.
        /// </summary>
        string Tag { get; set; }

        /// <summary>
        /// Gets or sets the resource associated with the tag.
        /// </summary>
        IThemeResource<T> ReferencedResource { get; set; }
    }
}
