// Stand-in for the CnControls input package: the scripts import its namespace and use nothing from it.
namespace CnControls
{
    internal static class NamespacePlaceholder { }
}
