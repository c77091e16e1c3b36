// Stand-in for the Il2CppDummyDll attributes an IL2CPP dumper writes (metadata token and address notes); they carry no behaviour.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class TokenAttribute : Attribute
    {
        public string Token { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class AddressAttribute : Attribute
    {
        public string RVA { get; set; }
        public string Offset { get; set; }
        public string VA { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class FieldOffsetAttribute : Attribute
    {
        public string Offset { get; set; }
    }
}
