/*
 * Attribute holding one boolean, set by the constructor and writable afterwards.
 */
using System;

namespace BririRo.Common.Framework.Data
{
    class IsFlagAttribute : Attribute
    {
        public bool IsFlag { get; set; }

        public IsFlagAttribute(bool value)
        {
            IsFlag = value;
        }
    }
}
