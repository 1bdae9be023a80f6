using Xunit;

// The program keeps its session in static fields (clsHelper), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
