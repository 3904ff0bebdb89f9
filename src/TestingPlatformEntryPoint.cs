/*
 * Creates a test application builder from args, registers the extensions, builds the app and
 * returns the RunAsync result as the process exit code.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

using Microsoft.Testing.Extensions;
using Microsoft.Testing.Platform.Builder;

[ExcludeFromCodeCoverage]
internal sealed class TestingPlatformEntryPoint
{
    public static async Task<int> Main(string[] args)
    {
        // To avoid AOT issues, don't call builder.AddXYZ methods, call XYZBuilderHook.AddExtensions instead
        ITestApplicationBuilder builder = await TestApplication.CreateBuilderAsync(args);
        // This must run before BuildAsync so the extensions are part of the built app.
        builder.AddSelfRegisteredExtensions(args);

        using ITestApplication app = await builder.BuildAsync();
        return await app.RunAsync();
    }
}
