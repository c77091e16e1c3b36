// Stand-in for the MiniJSON namespace: imported by MotorcycleScene.cs, none of its members is called.
namespace MiniJSON
{
    public static class Json
    {
    }
}
