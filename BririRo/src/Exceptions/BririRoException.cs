/*
 * An exception type used only inside this assembly that adds no members of its own. Its four
 * constructors pass a message, an inner exception or serialization data straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace BririRo.Exceptions
{
    internal class BririRoException : Exception
    {
        #region Construction
        internal BririRoException()
            : base()
        {
        }

        internal BririRoException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Lets the type be rebuilt from SerializationInfo data by passing it to the base Exception
        /// constructor.
        /// </summary>
        internal BririRoException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        internal BririRoException(string message, Exception inner)
            : base(message, inner)
        {
        }
        #endregion
    }
}
