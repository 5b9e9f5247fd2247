using Xunit;

// The engine stand-in keeps one scene, one clock and one PlayerPrefs store, as a Unity player
// does, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
