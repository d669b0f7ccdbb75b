// The tests (tests/GALNOTIA.Tests) drive the program's internal classes directly.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GALNOTIA.Tests")]
