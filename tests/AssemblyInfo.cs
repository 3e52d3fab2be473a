// The engine's state is global: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
