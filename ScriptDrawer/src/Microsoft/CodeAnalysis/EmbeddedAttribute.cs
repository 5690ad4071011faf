using System;

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Kept in the Microsoft.CodeAnalysis namespace so its full name matches the compiler's
    /// attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Method)]
    sealed class EmbeddedAttribute : Attribute
    {
    }
}
