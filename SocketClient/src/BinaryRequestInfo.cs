/// <summary>
/// 二进制请求：命令名和包体
/// </summary>
public class BinaryRequestInfo
{
    public BinaryRequestInfo(string key, byte[] body)
    {
        this.Key = key;
        this.Body = body;
    }

    public string Key { get; private set; }

    public byte[] Body { get; private set; }
}
