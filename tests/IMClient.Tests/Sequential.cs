using Xunit;

// Id's counter, the current folder and the updater's static cancel flag are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
