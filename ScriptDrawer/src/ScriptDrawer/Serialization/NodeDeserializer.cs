/*
 * Base for YamlDotNet node deserializers that handle exactly type T. Such a deserializer first
 * reads the node as TIntermediate through the nested deserializer, then converts it in the
 * abstract Deserialize. For any other expected type it returns false, so later deserializers in
 * the chain get the node.
 */
using System;
using YamlDotNet.Core;
using YamlDotNet.Serialization;

namespace ScriptDrawer.Serialization
{
    internal abstract class NodeDeserializer<T, TIntermediate> : INodeDeserializer
    {
        public bool Deserialize(IParser reader, Type expectedType, Func<IParser, Type, object> nestedObjectDeserializer, out object value)
        {
            value = null;
            if (expectedType != typeof(T))
                return false;

            value = Deserialize((TIntermediate)nestedObjectDeserializer(reader, typeof(TIntermediate)), nestedObjectDeserializer);
            return true;
        }

        protected abstract T Deserialize(TIntermediate intermediateValue, Func<IParser, Type, object> nestedObjectDeserializer);
    }
}
