using Xunit;

// Mono's WinForms is not thread-safe: the test classes that build controls run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
