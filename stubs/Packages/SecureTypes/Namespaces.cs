// Stand-in for the anti-cheat package's namespaces FentaZa and VoihtuO0oO00O0oOoo0O0oo: game files import them,
// nothing is used from them; a namespace of another assembly exists only through a type in it.
namespace FentaZa
{
	internal class NamespaceAnchor { }
}

namespace VoihtuO0oO00O0oOoo0O0oo
{
	internal class NamespaceAnchor { }
}
