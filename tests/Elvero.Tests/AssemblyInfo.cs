using Xunit;

// The program's settings, licence hub and configuration are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
