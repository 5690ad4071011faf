/*
 * Declares a sealed, member-less attribute that can mark classes, structs, enums, interfaces,
 * delegates and methods.
 */
using ScriptDrawer.Core.Refs;
using System;
using YamlDotNet.Core;

namespace ScriptDrawer.Serialization.Deserializers
{
    internal class ImageFileRefDeserializer : NodeDeserializer<ImageFileRef, string>
    {
        protected override ImageFileRef Deserialize(string intermediateValue, Func<IParser, Type, object> nestedObjectDeserializer) =>
            new(intermediateValue);
    }
}
