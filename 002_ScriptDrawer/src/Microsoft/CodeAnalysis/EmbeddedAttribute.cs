using System;

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Kept in the Microsoft.CodeAnalysis namespace so its full name matches the compiler's
    /// attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    sealed class EmbeddedAttribute : Attribute
    {
    }
}
