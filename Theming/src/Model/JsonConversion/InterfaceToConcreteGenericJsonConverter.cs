using System;
using Newtonsoft.Json;

namespace Theming.Model.JsonConversion
{
	/// <summary>
	/// Serializes an Interface that the serializer doesnt know using the concrete type that we want to use instead. 
	/// There are a number of generic cases that have a similar requirment to be serialized with a very specific concrete Generic type
	/// </summary>
	public class InterfaceToConcreteGenericJsonConverter : JsonConverter
	{
		/// <summary>
		/// Either an open generic definition to close with the target's own type arguments, or an
		/// already concrete type used as is.
		/// </summary>
		readonly Type _genericTypeDefinition;

		public InterfaceToConcreteGenericJsonConverter( Type genericTypeDefinition )
		{
			if(genericTypeDefinition == null) throw new ArgumentNullException();

			this._genericTypeDefinition = genericTypeDefinition;
		}

		/// <summary>
		/// Never called: the converter is attached only through attributes, and Json.NET does not
		/// ask CanConvert for those.
		/// </summary>
		public override bool CanConvert( Type objectType )
		{
			throw new NotImplementedException();
		}

		private Type MakeGenericType( Type objectType )
		{
			//if we're not supposed to fix up a generic definiton, just return it directly
			if( !_genericTypeDefinition.IsGenericTypeDefinition ) return _genericTypeDefinition;

			try
			{
				// For example, IThemeSettings<Color> with ThemeSettings<> becomes
				// ThemeSettings<Color>; the argument count must match.
				var args = objectType.GetGenericArguments();

				return _genericTypeDefinition.MakeGenericType( args );
			}
			catch( Exception ex )
			{
				throw new JsonSerializationException( string.Format( ErrorStrings.SerializationGenericTypeUnknown, _genericTypeDefinition,
					objectType ), ex );
			}
		}

		public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer )
		{
			return serializer.Deserialize( reader, MakeGenericType( objectType ) );
		}

		/// <summary>
		/// Returning false makes Json.NET write the runtime object with its normal serializer, so
		/// WriteJson is never reached.
		/// </summary>
		public override bool CanWrite
		{
			get { return false; }
		}

		public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer )
		{
			throw new NotImplementedException();
		}
	}
}
