/*
 * Declares a reference whose value is produced asynchronously when requested.
 */
namespace ScriptDrawer.Shared;

public interface IRef<T>
{
    Task<T> ResolveAsync(CancellationToken cancellationToken);
}
