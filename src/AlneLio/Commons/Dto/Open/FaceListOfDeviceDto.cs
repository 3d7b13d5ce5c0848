/*
 * Request and result of the face-list paging endpoint, plus the body of the face upload endpoint.
 * The result carries PageNum, PageSize, Total and Pages beside the current page's List.
 */
namespace AlneLio.Commons.Dto.Open
{
    /// <summary>
    /// 设备人脸分页请求，PageNo 从 1 开始
    /// </summary>
    public class FaceListOfDeviceDto
    {
        public int OrgId { get; set; }
        public int PageNo { get; set; }
        public int PageSize { get; set; }
    }

    /// <summary>
    /// 设备人脸分页结果
    /// </summary>
    public class FaceListOfDevicePageDto
    {
        public int Total { get; set; }
        public int PageNum { get; set; }
        public int PageSize { get; set; }
        public int Pages { get; set; }
        public List<DeviceUserFaceVo> List { get; set; }
    }

    /// <summary>
    /// 设备人脸
    /// </summary>
    public class DeviceUserFaceVo
    {
        public string FaceId { get; set; }
        public int FaceType { get; set; }
        public string FaceUrl { get; set; }
        public string PersonId { get; set; }
        /// <summary>
        /// UserId is an int, while PersonId and FaceId are strings; the three are separate
        /// identifiers.
        /// </summary>
        public int UserId { get; set; }
    }

    /// <summary>
    /// 上传学生人脸照片，PicUrlA 为 base64 编码的照片
    /// </summary>
    public class AddWeBankUserFaceDto
    {
        public int UserId { get; set; }
        /// <summary>
        /// Holds base64 image data, the input format that ALiYunOss.Upload takes.
        /// </summary>
        public string PicUrlA { get; set; }
    }
}
