/*
 * End-to-end checks of Program.Main. The bundled example is drawn with its logo served by a local
 * HTTP listener, and a script that does not compile must return 1 and write no output.
 */
using System.Net;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Xunit;

namespace ScriptDrawer.Tests;

public class ProgramTests
{
    [Fact]
    public async Task Main_DrawsEveryMatrixCombinationOfTheExample()
    {
        var example = Path.Combine(AppContext.BaseDirectory, "example");
        var output = Path.Combine(example, "out", "Banner");
        // Old output is deleted so the file count reflects only this run.
        if (Directory.Exists(output))
            Directory.Delete(output, true);
        var logo = File.ReadAllBytes(Path.Combine(example, "logo.png"));
        using var listener = new HttpListener { Prefixes = { "http://127.0.0.1:8765/" } };
        listener.Start();
        // Answers every request with the logo bytes, which is how the example's logo URL is
        // resolved.
        _ = Task.Run(async () =>
        {
            while (true)
            {
                var context = await listener.GetContextAsync();
                await context.Response.OutputStream.WriteAsync(logo);
                context.Response.Close();
            }
        });

        Assert.Equal(0, await Program.Main([example]));

        // Expects one PNG for each of the six matrix combinations.
        Assert.Equal(6, Directory.GetFiles(output, "*.png", SearchOption.AllDirectories).Length);
        using var banner = Image.Load<Rgba32>(Path.Combine(output, "1-2", "banner.png"));
        // Banner resizes to the Width and Height configured for the 1-2 combination.
        Assert.Equal((96, 64), (banner.Width, banner.Height));
        // Banner draws the logo with its top-left corner at (4, 4), so that pixel must match the
        // logo's first pixel.
        Assert.Equal(Image.Load<Rgba32>(logo)[0, 0], banner[4, 4]);
    }

    [Fact]
    public async Task Main_ReturnsOneAndDrawsNothingWhenAScriptDoesNotCompile()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(folder, "Broken.cs"), "class Broken {");

        Assert.Equal(1, await Program.Main([folder]));
        // Compilation fails before any pipeline runs, so no out folder is created.
        Assert.False(Directory.Exists(Path.Combine(folder, "out")));
    }
}
