/*
 * Publishes each image as a PNG named after it inside one folder. It creates the folder first if
 * needed, then prints the written path to standard output.
 */
using ScriptDrawer.Shared;
using SixLabors.ImageSharp;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace ScriptDrawer
{
    internal class FilePublisher(string folderPath) : IPublisher
    {
        public async Task PublishAsync(string name, Image image, CancellationToken cancellationToken)
        {
            Directory.CreateDirectory(folderPath);
            var path = Path.Combine(folderPath, name + ".png");
            await image.SaveAsPngAsync(path, cancellationToken);
            Console.WriteLine(path);
        }
    }
}
