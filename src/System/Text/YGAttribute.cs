/*
 * Attribute with a single IsWrite flag that is true unless set otherwise where the attribute is
 * applied.
 */
using System;

namespace System.Text
{ 
    public class YGAttribute : Attribute
    {
        public bool IsWrite { get; set; } = true;

    }
}
