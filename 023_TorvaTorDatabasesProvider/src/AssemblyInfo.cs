using System.Runtime.CompilerServices;

// The tests read the tables through the engine to check what the providers wrote.
[assembly: InternalsVisibleTo("Elvero.Tests")]
