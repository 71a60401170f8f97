using System;
using System.IO;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The WinForms tests share one display and Mono's single message loop: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestFramework("ALVIRIO.Tests.TestRegistry", "ALVIRIO.Tests")]

namespace ALVIRIO.Tests
{
    /// <summary>
    /// xunit's framework with a registry of the tests' own: Mono reads MONO_REGISTRY_PATH at the first
    /// registry call, so pointing it at a new temporary folder here leaves the program's .registry untouched.
    /// </summary>
    public class TestRegistry : XunitTestFramework
    {
        public TestRegistry(IMessageSink messageSink) : base(messageSink)
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH",
                Path.Combine(Path.GetTempPath(), "alvirio-registry-" + Guid.NewGuid().ToString("N")));
        }
    }
}
