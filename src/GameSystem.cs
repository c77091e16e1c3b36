// The namespaces that ShopData.cs imports. The file uses none of their types; each namespace holds
// only this marker so the using lines resolve.
namespace GameSystem.I18N
{
	internal static class NamespaceMarker
	{
	}
}

namespace GameSystem.Live
{
	internal static class NamespaceMarker
	{
	}
}
