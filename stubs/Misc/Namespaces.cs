// Stand-ins for the namespaces Particles and Tutorial that scripts import (from asset packs not
// here); the scripts use nothing in them, and a namespace needs a type to exist.
namespace Particles
{
    internal static class Placeholder { }
}

namespace Tutorial
{
    internal static class Placeholder { }
}
