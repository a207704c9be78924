/*
 * An exception type for LCD service errors. It offers the standard constructors: none, a message,
 * a message with an inner exception, and the protected serialization constructor.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Windows.Forms;


namespace BririRo.Plugins.LcdPlugin {
    class LcdServiceException : Exception {
        public LcdServiceException() { }
        public LcdServiceException(string description) : base(description) { }
        protected LcdServiceException(SerializationInfo s, StreamingContext sc) : base(s, sc) { }
        public LcdServiceException(string s, Exception e) : base(s, e) { }
    }
}
