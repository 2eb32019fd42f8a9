/*
 * Holds a theme's identity (id, version and per-culture names) and three typed settings
 * collections, which Json.NET writes under short property names. After construction or
 * deserialization, AddKnownSettingsToThemeSettingsList must run so the generic resource and tag
 * methods can find the collection whose element type matches T. Resource and tag changes run under
 * one lock, and only resource changes raise ResourceModified. Name reads and writes use a separate
 * lock and key the name dictionary by the current UI culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Theming.Model.JsonConversion;
using System.Windows.Media;

namespace Theming.Model
{
	public class Theme : IThemeInternal
	{
		/// <summary>
		/// Guards _themeSettings and every resource and tag change. GetThemeSettingCollection takes
		/// it again inside callers that already hold it, which Monitor allows on the same thread.
		/// </summary>
		private readonly object _settingsSyncObject = new object();
		/// <summary>
		/// Starts empty and only grows by appending. Calling AddKnownSettingsToThemeSettingsList
		/// again adds each collection again; lookups take the first match.
		/// </summary>
		private ICollection<IThemeSettings> _themeSettings = new List<IThemeSettings>();

		/// <summary>
		/// Maps culture names such as "en-US" to display names; the Name property reads and writes
		/// through it.
		/// </summary>
		[JsonProperty(PropertyName = jsonName)]
		internal Dictionary<string, string> NameDictionary { get; set; }

		[JsonProperty(PropertyName = jsonId)]
		public Guid Id { get; set; }

		[JsonProperty(PropertyName = jsonVersion)]
		[JsonConverter(typeof(VersionConverter))]
		public Version ThemeVersion { get; set; }

		/// <summary>
		/// The extra attribute argument goes to the converter's constructor, which closes the open
		/// ThemeSettings&lt;&gt; with the property's type argument, so IThemeSettings&lt;Color&gt;
		/// is read as ThemeSettings&lt;Color&gt;.
		/// </summary>
		[JsonProperty(PropertyName = jsonColorSettings)]
		[JsonConverter(typeof(InterfaceToConcreteGenericJsonConverter), typeof(ThemeSettings<>))]
		internal IThemeSettings<Color> ColorSettings { get; set; }

		[JsonProperty(PropertyName = jsonFontSettings)]
		[JsonConverter(typeof(InterfaceToConcreteGenericJsonConverter), typeof(ThemeSettings<>))]
		internal IThemeSettings<ThemeTextAttributeList> FontSettings { get; set; }

		[JsonProperty(PropertyName = jsonMediaSettings)]
		[JsonConverter(typeof(InterfaceToConcreteGenericJsonConverter), typeof(ThemeSettings<>))]
		internal IThemeSettings<MediaSource> MediaSettings { get; set; }

		/// <summary>
		/// Must run after the three settings properties are set; until then every typed lookup
		/// returns null and the resource and tag methods throw ArgumentException.
		/// </summary>
		internal void AddKnownSettingsToThemeSettingsList()
		{
			lock( _settingsSyncObject )
			{
				ThemeSettings.Add( ColorSettings );
				ThemeSettings.Add( FontSettings );
				ThemeSettings.Add( MediaSettings );
			}
		}

		/// <summary>
		/// when reading from JSON, we must explicitly add our known settings
		/// </summary>
		[JsonIgnore]
		public ICollection<IThemeSettings> ThemeSettings
		{
			get { return _themeSettings; }
		}

		/// <summary>
		/// Picks the collection by element type. For example, with T = Color only ColorSettings
		/// matches OfType&lt;IThemeSettings&lt;Color&gt;&gt;; any other T gives null.
		/// </summary>
		private IThemeSettings<T> GetThemeSettingCollection<T>()
		{
			lock( _settingsSyncObject )
			{
				return _themeSettings.OfType<IThemeSettings<T>>().FirstOrDefault();
			}
		}

		public ICollection<IThemeResource<T>> GetResources<T>()
		{
			lock( _settingsSyncObject )
			{
				IThemeSettings<T> themeSettingsCollection = GetThemeSettingCollection<T>();

				if( themeSettingsCollection == null )
				{
					throw new ArgumentException( ErrorStrings.RequestingInvalidType );
				}

				// Returns a new list, so adding to or removing from the result does not change the
				// theme.
				return themeSettingsCollection.Resources.OfType<IThemeResource<T>>().ToList();
			}
		}

		public event EventHandler ResourceModified;

		/// <summary>
		/// Throws on a null value, an unregistered T, or a name already used in that collection.
		/// Names compare ordinally and case-sensitively, so "Foreground" and "foreground" can both
		/// exist.
		/// </summary>
		public IThemeResource<T> AddResource<T>(T resource, string name)
		{
			lock (_settingsSyncObject)
			{
				if (resource == null)
				{
					throw new ArgumentNullException(nameof(resource));
				}

				IThemeSettings<T> themeSettingsCollection = GetThemeSettingCollection<T>();

				if (themeSettingsCollection == null)
				{
					throw new ArgumentException(ErrorStrings.UnsupportedTypeMessage);
				}

				if (themeSettingsCollection.Resources.Any(r => string.Equals(r.Name, name)))
				{
					throw new ArgumentException(ErrorStrings.DuplicateResourceNameMessage);
				}

				// The new resource gets its parent collection here; AssociatedTags needs it.
				ThemeResource<T> newResource = new ThemeResource<T>(themeSettingsCollection, name, resource);
				themeSettingsCollection.Resources.Add(newResource);

				// Raised while the lock is still held, so handlers run on the calling thread
				// inside the lock.
				ResourceModified?.Invoke(this, EventArgs.Empty);
				return newResource;
			}
		}

		/// <summary>
		/// Changes the value in place and keeps the same object and name, so tags that point at
		/// that name still resolve.
		/// </summary>
		public IThemeResource<T> UpdateResource<T>(T resource, string name)
		{
			lock (_settingsSyncObject)
			{
				IThemeSettings<T> themeSettingsCollection = GetThemeSettingCollection<T>();

				if (themeSettingsCollection == null)
				{
					throw new ArgumentException(ErrorStrings.UnsupportedTypeMessage);
				}

				IThemeResource<T> existingResource = themeSettingsCollection.Resources.FirstOrDefault(r => string.Equals(r.Name, name));

				if (existingResource == null)
				{
					throw new ArgumentException(ErrorStrings.ResourceDoesntExistErrorMessage);
				}

				existingResource.Value = resource;

				ResourceModified?.Invoke(this, EventArgs.Empty);
				return existingResource;
			}
		}

		/// <summary>
		/// A null resource is ignored. Tags that name a removed resource stay, and their
		/// ReferencedResource then returns null.
		/// </summary>
		public void RemoveResource<T>(IThemeResource<T> resource)
		{
			lock (_settingsSyncObject)
			{
				if (resource == null)
				{
					return;
				}

				IThemeSettings<T> themeSettingsCollection = GetThemeSettingCollection<T>();

				if (themeSettingsCollection == null)
				{
					throw new ArgumentException(ErrorStrings.UnsupportedTypeMessage);
				}

				themeSettingsCollection.Resources.Remove(resource);
				ResourceModified?.Invoke(this, EventArgs.Empty);
			}
		}

		public ICollection<IThemeTag<T>> GetTags<T>()
		{
			lock( _settingsSyncObject )
			{
				IThemeSettings<T> themeSettingsCollection = GetThemeSettingCollection<T>();

				if( themeSettingsCollection == null )
				{
					throw new ArgumentException( ErrorStrings.RequestingInvalidType );
				}

				return themeSettingsCollection.Tags.OfType<IThemeTag<T>>().ToList();
			}
		}

		/// <summary>
		/// Create an associated tag where the value is held as a resource.  The tag name is used as a search mechanism to lookup the resrouce from the theme.
		/// </summary>
		public IThemeTag<T> AddTag<T>(string tag, IThemeResource<T> resource)
		{
			lock( _settingsSyncObject )
			{
				if( resource == null )
				{
					throw new ArgumentNullException(nameof(resource));
				}

				if( string.IsNullOrEmpty( tag ) )
				{
					throw new ArgumentNullException(nameof(tag));
				}

				IThemeSettings<T> themeSettingsCollection = GetThemeSettingCollection<T>();

				if( themeSettingsCollection == null )
				{
					throw new ArgumentException( ErrorStrings.UnsupportedTypeMessage );
				}

				// Tag names must be unique within one collection, compared ordinally; the same tag
				// may exist under another element type.
				if( !themeSettingsCollection.Tags.Where( x => string.Equals( x.Tag, tag ) ).Any() )
				{
					// The cast gives null for IThemeResource<T> implementations other than
					// ThemeResource<T>, and the ThemeTag constructor then throws
					// ArgumentNullException.
					ThemeTag<T> themeTag = new ThemeTag<T>( themeSettingsCollection, tag, resource as ThemeResource<T> );
					themeSettingsCollection.Tags.Add( themeTag );
					return themeTag;
				}

				throw new ArgumentException( ErrorStrings.TagAlreadyExists );
			}
		}

		public void RemoveTag<T>(IThemeTag<T> tag)
		{
			lock (_settingsSyncObject)
			{
				if (tag == null)
				{
					return;
				}

				IThemeSettings<T> themeSettingsCollection = GetThemeSettingCollection<T>();

				if (themeSettingsCollection == null)
				{
					throw new ArgumentException(ErrorStrings.UnsupportedTypeMessage);
				}

				// Tags that are not IThemeTagInternal<T> cast to null and are left in place.
				// Unlike RemoveResource, this raises no event.
				themeSettingsCollection.Tags.Remove(tag as IThemeTagInternal<T>);
			}
		}

		/// <summary>
		/// Json.NET uses this constructor and sets properties afterwards; the settings list stays
		/// empty until AddKnownSettingsToThemeSettingsList runs.
		/// </summary>
		[JsonConstructor]
		internal Theme()
		{
		}

		/// <summary>
		/// The version must pass Version.TryParse. For example, "1.2.0" parses, but "1" fails
		/// because at least major and minor are needed, and ArgumentException is thrown.
		/// </summary>
		private Theme(Guid id, string version)
		{
			if( string.IsNullOrEmpty( version ) )
			{
				throw new ArgumentNullException( jsonVersion );
			}

			this.Id = id;

			Version themeVersion;
			if( Version.TryParse( version, out themeVersion ) )
			{
				this.ThemeVersion = themeVersion;
			}
			else
			{
				throw new ArgumentException( ErrorStrings.VersionFailedToParse );
			}
		}

		/// <summary>
		/// Keeps the caller's dictionary object itself, so later changes to it show through Name.
		/// </summary>
		internal Theme( Guid id, string version, Dictionary<string, string> nameDictionary )
			: this( id, version )
		{
			if( nameDictionary == null )
			{
				throw new ArgumentNullException( nameof( nameDictionary ) );
			}

			if( !nameDictionary.Any() )
			{
				throw new ArgumentException( ErrorStrings.NameDictionaryEmpty );
			}

			this.NameDictionary = nameDictionary;
		}

		/// <summary>
		/// Starts a fresh dictionary; the Name setter then stores the name under the current UI
		/// culture.
		/// </summary>
		internal Theme( Guid id, string version, string name )
			: this( id, version )
		{
			if( string.IsNullOrEmpty( name ) )
			{
				throw new ArgumentNullException( jsonName );
			}

			this.NameDictionary = new Dictionary<string, string>();

			this.Name = name;
		}

		[JsonIgnore]
		public string Name
		{
			get
			{
				lock( _nameSyncObject )
				{
					string name;

					// The key is the calling thread's CurrentUICulture.Name, so one theme can show
					// different names on threads with different cultures.
					this.NameDictionary.TryGetValue( System.Threading.Thread.CurrentThread.CurrentUICulture.Name, out name );

					// With no entry for this culture, falls back to the first stored entry; an
					// empty dictionary makes First throw InvalidOperationException.
					if( name == null )
					{
						// try and get a backup name
						name = this.NameDictionary.First().Value;
					}

					return name;
				}
			}

			set
			{
				lock( _nameSyncObject )
				{
					if( string.IsNullOrEmpty( value ) )
					{
						throw new ArgumentException( ErrorStrings.NullOrEmptyNameSet );
					}

					// Setting a name drops the names for all other cultures and leaves a single
					// entry.
					this.NameDictionary.Clear();
					this.NameDictionary[ System.Threading.Thread.CurrentThread.CurrentUICulture.Name ] = value;
				}
			}
		}

		/// <summary>
		/// Kept separate from _settingsSyncObject, so name access never waits on resource or tag
		/// work.
		/// </summary>
		private readonly object _nameSyncObject = new object();
		/// <summary>
		/// JSON property names used by the attributes above; they also serve as parameter names in
		/// argument exceptions.
		/// </summary>
		private const string jsonName = "name";
		private const string jsonId = "id";
		private const string jsonVersion = "version";
		private const string jsonColorSettings = "colorSettings";
		private const string jsonFontSettings = "fontSettings";
		private const string jsonMediaSettings = "mediaSettings";
	}
}
