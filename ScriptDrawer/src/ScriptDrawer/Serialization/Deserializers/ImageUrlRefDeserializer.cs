/*
 * Builds an ImageUrlRef for the YAML deserializer by passing the Uri intermediate value from the
 * NodeDeserializer base to its constructor.
 */
using ScriptDrawer.Core.Refs;
using System;
using YamlDotNet.Core;

namespace ScriptDrawer.Serialization.Deserializers
{
    internal class ImageUrlRefDeserializer : NodeDeserializer<ImageUrlRef, Uri>
    {
        protected override ImageUrlRef Deserialize(Uri intermediateValue, Func<IParser, Type, object> nestedObjectDeserializer) =>
            new(intermediateValue);
    }
}
