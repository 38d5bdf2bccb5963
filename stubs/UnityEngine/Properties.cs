// The start program and the tests drive the engine stand-in through its internal host members.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("start")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]
