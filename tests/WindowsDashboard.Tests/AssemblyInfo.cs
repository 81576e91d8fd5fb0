// The WMI and terminal-services stand-ins keep one static repository, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
