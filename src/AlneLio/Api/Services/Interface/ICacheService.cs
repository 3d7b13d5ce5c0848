namespace AlneLio.Api.Services.Interface
{
    /// <summary>
    /// 缓存：expireSeconds 为 -1 时不过期
    /// </summary>
    public interface ICacheService
    {
        string Get(string key);

        /// <summary>
        /// 读取对象，键不存在时返回 null
        /// </summary>
        T Get<T>(string key) where T : class;

        bool Add(string key, string value, int expireSeconds, bool isSliding);

        bool AddObject(string key, object value, int expireSeconds, bool isSliding);
    }
}
