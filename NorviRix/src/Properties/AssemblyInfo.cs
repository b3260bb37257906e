using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DriverUI.Tests")]
