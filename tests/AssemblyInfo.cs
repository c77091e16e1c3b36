// Tests share static state (the engine stand-in's scene, PlayerPrefs, singletons): run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
