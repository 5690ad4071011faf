/*
 * Example pipeline that resolves its background and logo images and resizes the background to the
 * configured size. It then draws the logo at full opacity with its top-left corner at (4, 4).
 * Finally it publishes the result under the name read from the referenced text.
 */
using ScriptDrawer.Shared;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Processing;
using System.Threading;
using System.Threading.Tasks;

public class Banner : IPipeline<BannerConfiguration>
{
    public async Task ExecuteAsync(IPublisher publisher, BannerConfiguration configuration, CancellationToken cancellationToken)
    {
        using var image = await configuration.Background.ResolveAsync(cancellationToken);
        using var logo = await configuration.Logo.ResolveAsync(cancellationToken);
        image.Mutate(context => context.Resize(configuration.Width, configuration.Height).DrawImage(logo, new Point(4, 4), 1f));
        await publisher.PublishAsync(await configuration.Name.ResolveAsync(cancellationToken), image, cancellationToken);
    }
}
