/*
 * Compiles every .cs file in the folder passed as the first argument into an in-memory assembly,
 * then runs each compiled type that implements IPipeline<T>. Each such type reads <TypeName>.yml,
 * which supplies a base configuration and per-property value lists. PipelineConfig expands these
 * into one configuration per combination. Each combination runs on a fresh pipeline instance that
 * writes to its own output folder. The method returns 1 after printing diagnostics if compilation
 * fails, otherwise 0.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using ScriptDrawer.Core;
using ScriptDrawer.Core.Refs;
using ScriptDrawer.Serialization.Deserializers;
using ScriptDrawer.Shared;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using YamlDotNet.Core;
using YamlDotNet.Core.Events;
using YamlDotNet.Serialization;

namespace ScriptDrawer
{
    internal class Program
    {
        public static async Task<int> Main(string[] args)
        {
            // The .cs files, the .yml files and the out folder are all resolved against this
            // folder. This changes the current directory for the whole process and requires at
            // least one argument.
            Directory.SetCurrentDirectory(args[0]);
            // Scripts are compiled against every assembly in the runtime's trusted platform list.
            var references = ((string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")).Split(Path.PathSeparator)
                .Select(path => MetadataReference.CreateFromFile(path));
            using var assemblyStream = new MemoryStream();
            var result = CSharpCompilation.Create(
                "Pipelines",
                Directory.GetFiles(".", "*.cs").Select(path => CSharpSyntaxTree.ParseText(File.ReadAllText(path), path: path)),
                references,
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary)).Emit(assemblyStream);
            // On any compile error nothing is loaded or drawn, so no out folder is created.
            if (!result.Success)
            {
                foreach (var diagnostic in result.Diagnostics)
                    Console.Error.WriteLine(diagnostic);
                return 1;
            }

            var deserializer = new DeserializerBuilder()
                .WithNodeDeserializer(new ImageFileRefDeserializer())
                .WithNodeDeserializer(new ImageUrlRefDeserializer())
                .WithNodeDeserializer(new StringFileRefDeserializer())
                .Build();
            foreach (var type in Assembly.Load(assemblyStream.ToArray()).GetTypes())
            {
                // A type that implements no IPipeline<> is skipped. One that implements it for two
                // configuration types makes GetInterface throw AmbiguousMatchException.
                var pipelineInterface = type.GetInterface(typeof(IPipeline<>).FullName);
                if (pipelineInterface == null)
                    continue;

                var configurationType = pipelineInterface.GetGenericArguments()[0];
                // Stays null if the YAML file has no Configuration key.
                object configuration = null;
                var matrix = new Dictionary<string, IReadOnlyList<object>>();
                // The YAML file is named after the type's simple name, and a missing file throws.
                var parser = new Parser(new StringReader(File.ReadAllText(type.Name + ".yml")));
                parser.Consume<StreamStart>();
                parser.Consume<DocumentStart>();
                parser.Consume<MappingStart>();
                // Top-level keys are read in order. The key Configuration is deserialized as the
                // configuration type. Any other key, whatever its name, must hold a mapping from
                // property names to value lists.
                while (!parser.TryConsume<MappingEnd>(out _))
                {
                    if (parser.Consume<Scalar>().Value == nameof(PipelineConfig.Configuration))
                    {
                        configuration = deserializer.Deserialize(parser, configurationType);
                        continue;
                    }

                    parser.Consume<MappingStart>();
                    while (!parser.TryConsume<MappingEnd>(out _))
                    {
                        var propertyName = parser.Consume<Scalar>().Value;
                        // The list's element type is the property's own type, so a Width entry
                        // becomes List<int>. A property name that the configuration type lacks
                        // makes GetProperty return null and fails here.
                        var values = deserializer.Deserialize(parser, typeof(List<>).MakeGenericType(configurationType.GetProperty(propertyName).PropertyType));
                        // If the same property appears in two matrix blocks, the later list
                        // replaces the earlier one.
                        matrix[propertyName] = ((IList)values).Cast<object>().ToList();
                    }
                }

                foreach (var (matrixIndices, pipelineConfiguration) in new PipelineConfig(configurationType, matrix, configuration).BuildConfigs())
                {
                    // Each combination gets its own instance, so no field state carries over
                    // between runs. The type needs a public parameterless constructor.
                    var pipeline = (IPipeline)Activator.CreateInstance(type);
                    // Matrix indices (1, 2) write into out/<TypeName>/1-2.
                    var publisher = new FilePublisher(Path.Combine("out", type.Name, string.Join('-', matrixIndices)));
                    // Combinations run one after another, and nothing cancels them.
                    await new PipelineInstance(pipeline, pipelineConfiguration).ExecuteAsync(publisher, CancellationToken.None);
                }
            }

            return 0;
        }
    }
}
