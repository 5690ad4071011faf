/*
 * Defers reading a text file from a stored path until ResolveAsync, which returns its whole
 * contents as one string per call.
 */
using ScriptDrawer.Shared;

namespace ScriptDrawer.Core.Refs;

public class StringFileRef : IRef<string>
{
    public string FilePath { get; }

    public StringFileRef(string filePath)
    {
        FilePath = filePath;
    }

    public Task<string> ResolveAsync(CancellationToken cancellationToken)
        => File.ReadAllTextAsync(FilePath, cancellationToken);
}
