/*
 * Downloads an image from a stored URL when resolved, decoding the response stream with
 * ImageSharp.
 */
using SixLabors.ImageSharp;
using ScriptDrawer.Shared;

namespace ScriptDrawer.Core.Refs;

public class ImageUrlRef : IRef<Image>
{
    public Uri Url { get; }

    public ImageUrlRef(Uri url)
    {
        Url = url;
    }

    public async Task<Image> ResolveAsync(CancellationToken cancellationToken)
    {
        // A fresh client per call, disposed when the method returns.
        using var client = new HttpClient();
        // Tags requests with a product name and the two-part assembly version; a null version
        // sends the name alone.
        client.DefaultRequestHeaders.UserAgent.Add(
            new System.Net.Http.Headers.ProductInfoHeaderValue(
                "ScriptDrawer",
                typeof(ImageUrlRef).Assembly.GetName().Version?.ToString(2)));
        
        await using var stream = await client.GetStreamAsync(Url, cancellationToken);
        return await Image.LoadAsync(stream, cancellationToken);
    }
}
