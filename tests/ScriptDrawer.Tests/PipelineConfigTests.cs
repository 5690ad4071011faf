/*
 * Checks how PipelineConfig expands a matrix into configurations: one per combination, each a copy
 * of the base with the matrix values applied.
 */
using ScriptDrawer.Core;
using Xunit;

namespace ScriptDrawer.Tests;

public class PipelineConfigTests
{
    public class Sample
    {
        public int A { get; set; }
        public string B { get; set; }
        public string C { get; set; }
    }

    [Fact]
    public void BuildConfigs_TurnsIndexZeroFastestOverCopiesOfTheConfiguration()
    {
        var configuration = new Sample { A = 9, B = "b", C = "c" };
        var matrix = new Dictionary<string, IReadOnlyList<object>> { ["A"] = [1, 2], ["B"] = ["x", "y", "z"] };

        var configs = new PipelineConfig(typeof(Sample), matrix, configuration).BuildConfigs().ToList();

        // A has 2 values and B has 3, and index 0 changes fastest. That gives (0,0), (1,0), (0,1)
        // and so on, for 6 configurations.
        Assert.Equal([(0, 0), (1, 0), (0, 1), (1, 1), (0, 2), (1, 2)], configs.Select(c => (c.MatrixIndices[0], c.MatrixIndices[1])));
        Assert.All(configs, c =>
        {
            var sample = Assert.IsType<Sample>(c.Configuration);
            Assert.NotSame(configuration, sample);
            // C is not in the matrix, so it keeps the base value "c".
            Assert.Equal((matrix["A"][c.MatrixIndices[0]], matrix["B"][c.MatrixIndices[1]], "c"), (sample.A, sample.B, sample.C));
        });
        // An empty matrix still yields exactly one configuration.
        Assert.Single(new PipelineConfig(typeof(Sample), new Dictionary<string, IReadOnlyList<object>>(), configuration).BuildConfigs());
    }
}
