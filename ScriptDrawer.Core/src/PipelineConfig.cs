using System.Collections.Immutable;
using System.Reflection;

namespace ScriptDrawer.Core;

public record PipelineConfig(
    Type Type,
    IReadOnlyDictionary<string, IReadOnlyList<object>> Matrix,
    object Configuration)
{
    public IEnumerable<(IReadOnlyList<int> MatrixIndices, object Pipeline)> BuildConfigs()
    {
        var indices = new int[Matrix.Count];
        var matrixPairs = Matrix.ToList();
        var propertyInfos = new PropertyInfo[Matrix.Count];
        for (var i = 0; i < Matrix.Count; ++i)
            propertyInfos[i] = Type.GetProperty(matrixPairs[i].Key);

        do
        {
            var pipeline = Build();
            for (var i = 0; i < indices.Length; ++i)
                propertyInfos[i].SetValue(pipeline, matrixPairs[i].Value[indices[i]]);

            // Snapshot, because TryIncrement keeps mutating the same array.
            yield return (indices.ToImmutableArray(), pipeline);
        } while (TryIncrement());

        // Odometer: index 0 turns fastest and carries on wrap; sizes 2 and 3 give six pipelines.
        // An empty matrix yields one.
        bool TryIncrement()
        {
            for (var i = 0; i < indices.Length; i++)
            {
                indices[i]++;
                if (indices[i] == matrixPairs[i].Value.Count) indices[i] = 0;
                else return true;
            }

            return false;
        }

        object Build()
        {
            var pipeline = Activator.CreateInstance(Type);
            // Configuration must be a Type instance; matrix values later override these copies.
            foreach (var property in Type.GetProperties())
                property.SetValue(pipeline, property.GetValue(Configuration));

            return pipeline;
        }
    }
}
