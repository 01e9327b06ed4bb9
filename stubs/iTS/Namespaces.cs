// Stand-in for the namespaces TSMC, iTSMain, Commons and MonoHelperClasses, which src/ imports without using anything from them.
namespace TSMC
{
    internal class Placeholder
    {
    }
}

namespace iTSMain
{
    internal class Placeholder
    {
    }
}

namespace Commons
{
    internal class Placeholder
    {
    }
}

namespace MonoHelperClasses
{
    internal class Placeholder
    {
    }
}
