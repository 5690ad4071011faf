/*
 * Defers loading an ImageSharp image from a stored file path until ResolveAsync, which reads and
 * decodes the file anew per call.
 */
using SixLabors.ImageSharp;
using ScriptDrawer.Shared;

namespace ScriptDrawer.Core.Refs;

public class ImageFileRef : IRef<Image>
{
    public string FilePath { get; }

    public ImageFileRef(string filePath)
    {
        FilePath = filePath;
    }

    public Task<Image> ResolveAsync(CancellationToken cancellationToken)
        => Image.LoadAsync(FilePath, cancellationToken);
}
