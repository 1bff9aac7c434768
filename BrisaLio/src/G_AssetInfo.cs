
/// <summary>
/// One asset pack to download: its file name, the folder it unpacks to (relative to the asset
/// root), its byte size and md5 as listed, and the prompts shown while downloading and unpacking.
/// </summary>
public class G_AssetInfo
{
    public string fileName;
    public string decompressPath;
    public long size;
    public string md5;
    public string downloadPrompt;
    public string decompressPrompt;

    public G_AssetInfo(string fileName, string decompressPath, long size, string md5, string downloadPrompt, string decompressPrompt)
    {
        this.fileName = fileName;
        this.decompressPath = decompressPath;
        this.size = size;
        this.md5 = md5;
        this.downloadPrompt = downloadPrompt;
        this.decompressPrompt = decompressPrompt;
    }
}
