/*
 * Builds a StringFileRef for the YAML deserializer by passing the string intermediate value from
 * the NodeDeserializer base to its constructor.
 */
using ScriptDrawer.Core.Refs;
using System;
using YamlDotNet.Core;

namespace ScriptDrawer.Serialization.Deserializers
{
    internal class StringFileRefDeserializer : NodeDeserializer<StringFileRef, string>
    {
        protected override StringFileRef Deserialize(string intermediateValue, Func<IParser, Type, object> nestedObjectDeserializer) =>
            new(intermediateValue);
    }
}
