namespace PlPlacer.Common
{
    // The roles ResourceFileSystem declares. No code of the tree uses it through them, so they
    // carry no members (a caller that needs one adds it from ResourceFileSystem's public members).
    public interface IResourceFileReader { }

    public interface IResourceFileWriter { }

    public interface IZipFileReader { }

    public interface IZipFileWriter { }
}
