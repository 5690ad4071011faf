/*
 * Declares the sink that receives each finished image under a name.
 */
using SixLabors.ImageSharp;

namespace ScriptDrawer.Shared;

public interface IPublisher
{
    Task PublishAsync(string name, Image image, CancellationToken cancellationToken);
}
