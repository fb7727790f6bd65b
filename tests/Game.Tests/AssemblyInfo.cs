using Xunit;

// The game keeps its singletons and the stand-in engine its scene in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
