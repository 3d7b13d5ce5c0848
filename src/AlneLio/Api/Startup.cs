/*
 * Wires up the API. It registers controllers, the MariaDB-backed SmartSportsContext, AutoMapper, a
 * singleton Redis cache and the two scoped services. At start-up it creates the database schema if
 * missing, copies the AliyunOss configuration section into the static ALiYunOss settings, and then
 * routes requests to controllers.
 */
using AlneLio.Api.Context;
using AlneLio.Api.Mapping;
using AlneLio.Api.Services.Impl;
using AlneLio.Api.Services.Interface;
using AlneLio.Api.Utilities;
using CSRedis;

namespace AlneLio.Api
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.AddControllers();
            var connectionString = Configuration.GetConnectionString("SmartSports");
            services.AddDbContext<SmartSportsContext>(options =>
                options.UseMySql(connectionString, new MariaDbServerVersion(new Version(10, 11))));
            services.AddAutoMapper(typeof(SmartSportsProfile));
            // One CSRedisClient is created eagerly from the "Redis" connection string and shared
            // by all requests through the singleton.
            services.AddSingleton<ICacheService>(new RedisCacheService(new CSRedisClient(Configuration.GetConnectionString("Redis"))));
            services.AddScoped<IDalbeNorService, DalbeNorService>();
            services.AddScoped<ILargeScreenService, LargeScreenService>();
        }

        public void Configure(IApplicationBuilder app)
        {
            // SmartSportsContext is scoped, so it is resolved inside a temporary scope and
            // disposed with it. EnsureCreated leaves a database that already has tables untouched,
            // so later model changes are not applied by this call.
            using (var scope = app.ApplicationServices.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<SmartSportsContext>().Database.EnsureCreated();
            }
            // These static settings must be in place before any request calls ALiYunOss.Upload;
            // setting them here, ahead of UseRouting, guarantees that.
            var oss = Configuration.GetSection("AliyunOss");
            ALiYunOss.Endpoint = oss["Endpoint"];
            ALiYunOss.AccessKeyId = oss["AccessKeyId"];
            ALiYunOss.AccessKeySecret = oss["AccessKeySecret"];
            ALiYunOss.BucketName = oss["BucketName"];

            app.UseRouting();
            app.UseEndpoints(endpoints => endpoints.MapControllers());
        }
    }
}
