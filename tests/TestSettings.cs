using Xunit;

// The WinForms tests share one display and Mono's single message loop: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
