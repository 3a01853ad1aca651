// The engine stand-in, like the engine, runs on one thread: tests that make objects or run frames
// must not run at the same time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
