/*
 * Registers the MSBuild and Telemetry testing-platform extensions by calling each
 * TestingPlatformBuilderHook.AddExtensions directly with the builder and args.
 * TestingPlatformEntryPoint calls it before building the app.
 */
using System.Diagnostics.CodeAnalysis;

using Microsoft.Testing.Extensions;
using Microsoft.Testing.Platform.Builder;

[ExcludeFromCodeCoverage]
internal static class SelfRegisteredExtensions
{
    public static void AddSelfRegisteredExtensions(this ITestApplicationBuilder builder, string[] args)
    {
#pragma warning disable TPEXP // Experimental API, for more info see: https://aka.ms/testingplatform/diagnostics
        // The return values are discarded, because only the registration on the builder is used.
        _ = Microsoft.Testing.Platform.MSBuild.TestingPlatformBuilderHook.AddExtensions(builder, args);
        _ = Microsoft.Testing.Extensions.Telemetry.TestingPlatformBuilderHook.AddExtensions(builder, args);
#pragma warning restore TPEXP // Experimental API, for more info see: https://aka.ms/testingplatform/diagnostics
    }
}
