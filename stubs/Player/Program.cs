// Stand-in for the Unity player (see README). Placeholder until its issue lands.
namespace FENVALIX.Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            System.Console.WriteLine("Player: not ready yet");
            return 0;
        }
    }
}
