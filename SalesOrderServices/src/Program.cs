/*
 * Starts the ASP.NET Core web app that serves the attribute-routed controllers.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace SalesOrderServices
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddControllers();
            var app = builder.Build();
            // The controllers added as services are only reachable once they are mapped here.
            app.MapControllers();
            app.Run();
        }
    }
}
