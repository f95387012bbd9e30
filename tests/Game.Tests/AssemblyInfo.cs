// Engine and framework state (objects, tasks, time, the API transport) is static and shared, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
