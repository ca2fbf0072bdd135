// Stand-in for the Nice Vibrations haptics library (namespace MoreMountains.NiceVibrations): the
// scripts import the namespace but call nothing in it, so it holds only this placeholder.
namespace MoreMountains.NiceVibrations
{
    internal static class Placeholder { }
}
