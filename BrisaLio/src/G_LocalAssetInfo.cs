/// <summary>
/// Holds a local asset's name, size and two folder paths, each given a trailing '/' so file names
/// append directly.
/// </summary>
public class G_LocalAssetInfo
{
    public string fileName;
    public string infilePath;
    public string outfilePath;
    public int size;

    public G_LocalAssetInfo(string fileName, string infilePath, string outfilePath, int size)
    {
        this.fileName = fileName;
        this.infilePath = infilePath + "/";
        this.outfilePath = outfilePath + "/";
        this.size = size;
    }
}
