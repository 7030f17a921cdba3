// Stand-in for the maker's MobiSystems.Modules library: the suite's modules, as the launcher names them.
namespace MobiSystems.Modules
{
    public enum Modules
    {
        Word,
        Excel,
        Power_Point,
        PDF,
        Outlook,
        Drive
    }
}
