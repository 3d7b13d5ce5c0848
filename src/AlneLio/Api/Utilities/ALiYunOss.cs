/*
 * Static holder for object-storage settings, plus a helper that decodes a base64 image and stores
 * it under a .jpg key in the configured bucket.
 */
using Aliyun.OSS;

namespace AlneLio.Api.Utilities
{
    /// <summary>
    /// 阿里云 OSS 上传，配置由 Startup 从 "AliyunOss" 节读取
    /// </summary>
    public static class ALiYunOss
    {
        public static string Endpoint { get; set; }
        public static string AccessKeyId { get; set; }
        public static string AccessKeySecret { get; set; }
        public static string BucketName { get; set; }

        /// <summary>
        /// 上传 base64 编码的图片为 {folder}{fileName}.jpg，返回对象地址
        /// </summary>
        public static string Upload(string picture, string folder, string fileName, bool compress)
        {
            // Example: folder "face/" and fileName "12" give the key "face/12.jpg". The folder
            // must supply its own trailing slash.
            var key = $"{folder}{fileName}.jpg";
            // Input that is not valid base64 throws FormatException before any upload is
            // attempted.
            using var stream = new MemoryStream(Convert.FromBase64String(picture));
            new OssClient(Endpoint, AccessKeyId, AccessKeySecret).PutObject(BucketName, key, stream);
            return $"https://{BucketName}.{Endpoint}/{key}";
        }
    }
}
