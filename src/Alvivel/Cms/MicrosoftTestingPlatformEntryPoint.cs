/*
 * Starts the test host by building a Microsoft Testing Platform application from the command-line
 * arguments, adding its self-registered extensions and running it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Microsoft.Testing.Platform.Builder;

#pragma warning disable CS1591

namespace Alvivel.Cms
{
    [ExcludeFromCodeCoverage]
    internal sealed class MicrosoftTestingPlatformEntryPoint
    {
        public static async Task<int> Main(string[] args)
        {
            // For more details on the Microsoft Testing Platform builder, see: https://aka.ms/mtp-builder-docs
            ITestApplicationBuilder builder = await TestApplication.CreateBuilderAsync(args);

            // Extensions have to be added before BuildAsync, since building produces the
            // application that runs.
            builder.AddSelfRegisteredExtensions(args);

            using ITestApplication app = await builder.BuildAsync();
            // The integer result becomes the process exit code.
            return await app.RunAsync();
        }
    }
}
