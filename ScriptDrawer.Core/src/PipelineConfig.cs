/*
 * Expands a base configuration over a matrix of named property values, yielding one fresh copy per
 * combination along with the value indices chosen. Each copy gets every property from the base
 * object by reflection, then each matrix key's property is overwritten.
 */
using System.Collections.Immutable;
using System.Reflection;

namespace ScriptDrawer.Core;

public record PipelineConfig(
    Type Type,
    IReadOnlyDictionary<string, IReadOnlyList<object>> Matrix,
    object Configuration)
{
    public IEnumerable<(IReadOnlyList<int> MatrixIndices, object Configuration)> BuildConfigs()
    {
        var indices = new int[Matrix.Count];
        var matrixPairs = Matrix.ToList();
        // Every matrix key must name a property of Type.
        var propertyInfos = new PropertyInfo[Matrix.Count];
        for (var i = 0; i < Matrix.Count; ++i)
            propertyInfos[i] = Type.GetProperty(matrixPairs[i].Key);

        do
        {
            var configuration = Build();
            for (var i = 0; i < indices.Length; ++i)
                propertyInfos[i].SetValue(configuration, matrixPairs[i].Value[indices[i]]);

            // The indices are snapshotted because the array keeps changing after each yield.
            yield return (indices.ToImmutableArray(), configuration);
        } while (TryIncrement());

        // Odometer: index 0 turns fastest and carries on wrap; sizes 2 and 3 give six configurations.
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
            // Type needs a public parameterless constructor.
            var configuration = Activator.CreateInstance(Type);
            foreach (var property in Type.GetProperties())
                property.SetValue(configuration, property.GetValue(Configuration));

            return configuration;
        }
    }
}
