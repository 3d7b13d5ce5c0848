// Stand-in for Aliyun's OSS SDK (Aliyun.OSS), which the package registry here does not serve and
// whose server can't be reached: it keeps each object's bytes under the system temp folder, in
// oss/{bucket}/{key}, so that what was uploaded can be read back.
namespace Aliyun.OSS
{
    public class OssClient
    {
        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
        }

        public void PutObject(string bucketName, string key, Stream content)
        {
            var path = Path.Combine(Path.GetTempPath(), "oss", bucketName, key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using var file = File.Create(path);
            content.CopyTo(file);
        }
    }
}
