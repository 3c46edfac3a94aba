using System;
using System.IO;

namespace SocketClient
{
    /// <summary>
    /// 传输中的文件，按10240字节分块
    /// </summary>
    public class FileEntity
    {
        public const int BlockSize = 10240;

        public string FileId { get; set; }
        /// <summary>
        /// 接收方保存的目录
        /// </summary>
        public string FileDirectory { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public string FileMd5Hash { get; set; }
        public FileState FileState { get; set; }
        /// <summary>
        /// 发送方的文件路径
        /// </summary>
        public string FilePath { get; set; }
        public ArraySegmentList<byte> FileData { get; set; }
        /// <summary>
        /// 当前块的序号
        /// </summary>
        public int Index { get; set; }
        public long FileSize { get; set; }
        /// <summary>
        /// 总块数
        /// </summary>
        public int Total { get; set; }

        private string SavePath
        {
            get { return Path.Combine(FileDirectory ?? "", FileName); }
        }

        /// <summary>
        /// 接收方目录里已有同样内容的文件时为Exists
        /// </summary>
        public FileState GetFileState()
        {
            if (File.Exists(SavePath) && string.Equals(SocketUtil.GetMD5HashFromFile(SavePath), FileMd5Hash, StringComparison.OrdinalIgnoreCase))
            {
                return FileState.Exists;
            }
            return FileState.UnExists;
        }

        /// <summary>
        /// 读出第Index块
        /// </summary>
        public byte[] GetData()
        {
            using (FileStream stream = File.OpenRead(FilePath))
            {
                stream.Position = (long)Index * BlockSize;
                byte[] data = new byte[Math.Max(0, Math.Min(BlockSize, stream.Length - stream.Position))];
                int read = 0;
                while (read < data.Length)
                {
                    read += stream.Read(data, read, data.Length - read);
                }
                return data;
            }
        }

        /// <summary>
        /// 收到一块；最后一块到达时整个文件写到接收目录
        /// </summary>
        public void AppendData(byte[] data, bool isLast)
        {
            FileData.AddSegment(data, 0, data.Length);
            if (isLast)
            {
                if (!string.IsNullOrEmpty(FileDirectory))
                {
                    Directory.CreateDirectory(FileDirectory);
                }
                File.WriteAllBytes(SavePath, FileData.ToArrayData());
            }
        }
    }
}
