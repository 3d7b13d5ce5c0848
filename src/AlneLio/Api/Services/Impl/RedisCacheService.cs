/*
 * ICacheService backed by CSRedis. Strings are stored as-is and objects go through Newtonsoft
 * JSON, so AddObject and Get<T> must be used as a pair with a compatible type.
 */
using AlneLio.Api.Services.Interface;
using CSRedis;
using Newtonsoft.Json;

namespace AlneLio.Api.Services.Impl
{
    /// <summary>
    /// Redis 缓存：对象以 JSON 存储，expireSeconds 为 -1 时不过期
    /// </summary>
    public class RedisCacheService : ICacheService
    {
        private readonly CSRedisClient _client;

        public RedisCacheService(CSRedisClient client)
        {
            _client = client;
        }

        public string Get(string key)
        {
            return _client.Get(key);
        }

        public T Get<T>(string key) where T : class
        {
            var value = _client.Get(key);
            // A missing key yields null from the client, which returns null without deserializing;
            // a stored JSON null also comes back as null.
            return value == null ? null : JsonConvert.DeserializeObject<T>(value);
        }

        public bool Add(string key, string value, int expireSeconds, bool isSliding)
        {
            // The expiry is passed to SET in seconds, and the returned bool is the client's
            // success flag for that SET.
            return _client.Set(key, value, expireSeconds);
        }

        public bool AddObject(string key, object value, int expireSeconds, bool isSliding)
        {
            return Add(key, JsonConvert.SerializeObject(value), expireSeconds, isSliding);
        }
    }
}
