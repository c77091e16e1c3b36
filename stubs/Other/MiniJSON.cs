// Stand-in for the MiniJSON namespace: imported by MotorcycleScene.cs, none of its members is called.
namespace MiniJSON
{
    // Real MiniJSON's one class; a namespace with no type does not exist for a using directive.
    public static class Json
    {
    }
}
