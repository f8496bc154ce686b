// Stand-in for the licence dongle library (DogDll): no dongle is present, so every check refuses.
namespace DogDll
{
    public static class DogClass
    {
        public static bool TestDogEx(ref string scheme) { return false; }
        public static bool CheckNt112(ref string scheme) { return false; }
        public static bool TestDog(ref string scheme) { return false; }
    }
}
