using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Elvero.Tests")]
