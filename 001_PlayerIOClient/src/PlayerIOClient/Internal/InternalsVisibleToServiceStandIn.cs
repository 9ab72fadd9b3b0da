using System.Runtime.CompilerServices;

//The game service stand-in (stubs/PlayerIOService) reads and writes the API channel's messages with the client's own classes
[assembly: InternalsVisibleTo("PlayerIOServiceStandIn")]
