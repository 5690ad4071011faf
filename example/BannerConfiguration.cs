/*
 * Configuration for Banner. Any of these properties can be given a value list in the YAML matrix.
 */
using ScriptDrawer.Core.Refs;

public class BannerConfiguration
{
    public ImageFileRef Background { get; set; }
    public ImageUrlRef Logo { get; set; }
    public StringFileRef Name { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
}
