/*
 * Starts the web host: it builds a generic host with default configuration, sets up Kestrel with a
 * request body limit and a fixed listening address, passes application setup to Startup and uses
 * Autofac as the dependency injection container, then blocks in Run until shutdown.
 */
using Autofac.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Hosting;

namespace AlneLio.Api
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var host = CreateHostBuilder(args).Build();

		   host.Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.ConfigureKestrel(serverOptions =>
                    {
                        // 10485760 is 10 × 1024 × 1024, so Kestrel rejects request bodies larger
                        // than 10 MiB.
                        serverOptions.Limits.MaxRequestBodySize = 10485760;

                    });
                    webBuilder.UseKestrel().UseUrls("http://*:9994");
                    webBuilder.UseIIS();
                    webBuilder.UseStartup<Startup>();
                })
                .UseServiceProviderFactory(new AutofacServiceProviderFactory());
    }
}
