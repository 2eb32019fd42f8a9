/*
 * Json.NET converter that writes a value as the JSON string returned by its ToString(). Because
 * CanRead is false, Json.NET never calls ReadJson and reads such values with its default handling.
 */
using System;
using Newtonsoft.Json;

namespace Theming.Model.JsonConversion
{
	public class ToStringJsonSerializerConverter : JsonConverter
	{
		public override bool CanConvert( Type objectType )
		{
			return true;
		}

		public override bool CanRead
		{
			get { return false; }
		}

		public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer )
		{
			throw new NotImplementedException();
		}

		public override bool CanWrite
		{
			get { return true; }
		}

		public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer )
		{
			writer.WriteValue( value.ToString() );
		}
	}
}
