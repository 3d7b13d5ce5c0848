/*
 * Has the same four members as XW_Device, so the AutoMapper map copies every column by name.
 */
namespace AlneLio.Commons.Dto.Open
{
    /// <summary>
    /// 设备信息：设备据此得知所属学校（OrgId）
    /// </summary>
    public class DeviceInfoDto
    {
        public int Id { get; set; }
        public string DeviceSerial { get; set; }
        public string DeviceName { get; set; }
        public int OrgId { get; set; }
    }
}
