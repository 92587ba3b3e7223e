// Stand-ins for the YooAsset package and the AudioSystem namespace (not their code): a generated
// wrap imports both namespaces and uses nothing from them.
namespace YooAsset
{
    internal static class Namespace { }
}

namespace AudioSystem
{
    internal static class Namespace { }
}
