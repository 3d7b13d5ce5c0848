namespace VOL.Entity.Enum
{
    /// <summary>
    /// 成绩数据来源
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Pad端录入：训练设备上传的成绩
        /// </summary>
        PadInput = 3,
    }
}
