/*
 * Exception type with the four usual constructors, including the serialization constructor that
 * matches its [Serializable] attribute.
 */
using System;
using System.Runtime.Serialization;

namespace Theming.PickerControl
{
    [Serializable]
    public class ThemePickerWithoutVMContainerException : Exception
    {
        public ThemePickerWithoutVMContainerException() {}
        public ThemePickerWithoutVMContainerException( string message ) : base( message ) {}
        public ThemePickerWithoutVMContainerException( string message, Exception innerException ) : base( message, innerException ) {}
        protected ThemePickerWithoutVMContainerException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}

        /// <summary>
        /// Returns the message joined directly to the stack trace, with no separator, type name or
        /// inner exception.
        /// </summary>
        public override string ToString()
        {
            return this.Message + this.StackTrace;
        }
    }
}
